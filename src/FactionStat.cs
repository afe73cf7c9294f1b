/*
 * Holds one faction value: a base clamped to between -1000 and 1000, multiplied by scalar and
 * shifted by additional, or replaced by mask when masked is set. For example, base 300, scalar 1.5
 * and additional 600 give 1050, which is returned as 1000.
 */
using UnityEngine;

[System.Serializable]
public class FactionStat : System.ICloneable
{
	public FactionStat()
	{
		scalar = 1;
	}

	public FactionType type;
	private int _baseValue = 0;
	public int additional = 0;
	public float scalar;
	public bool masked = false;
	public int mask = 0;
	private readonly int min = -1000;
	private readonly int max = 1000;

	public int baseValue {
		get {
			return _baseValue;
		}
		set {
			value = Mathf.Clamp (value, min, max);
			_baseValue = value;
				}
	}

	public int factionValue{
		get{ 
			if (masked) {
				return Mathf.Clamp (mask, min, max);
			}
			int value = Mathf.RoundToInt(baseValue * scalar + additional);

			return Mathf.Clamp(value, min, max);
		}
	}

	public object Clone()
	{
		FactionStat newStat = new FactionStat ();
		// Goes through the setter, so the clamp is applied again.
		newStat.baseValue = _baseValue;
		newStat.type = type;
		newStat.additional = additional;
		newStat.scalar = scalar;
		newStat.masked = masked;
		newStat.mask = mask;

		return newStat;
	}
}
