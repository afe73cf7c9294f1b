using System;
using UnityEngine;

/// <summary>
/// A multiplier on a GameObject that effects and affixes scale their values by.
/// </summary>
public class Scalar : MonoBehaviour
{
	/// <summary>
	/// Gets the old value, then the new one, whenever scalar is set to a different value.
	/// </summary>
	public event Action<float, float> scalarChangedEvent;

	[SerializeField]
	float _scalar = 1f;

	public float scalar
	{
		get { return _scalar; }
		set
		{
			float oldVal = _scalar;
			_scalar = value;
			if(oldVal != value && scalarChangedEvent != null)
				scalarChangedEvent(oldVal, value);
		}
	}
}
