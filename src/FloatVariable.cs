using UnityEngine;

/// <summary>
/// Plain holder for a float value on a GameObject.
/// </summary>
public class FloatVariable : MonoBehaviour
{
	public float value;
}
