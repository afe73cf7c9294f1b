/*
 * Persists the grid's global offset through SaveFlags under saveKey plus "x" and "y". It registers
 * with SaveMaster in Awake, and the prefix arguments are not used.
 */
using UnityEngine;


[RequireComponent(typeof(GridController))]
public class SaveGridControllerOffset : MonoBehaviour, ISavable {
	private GridController _gc;
	public string saveKey = "GridControllerPos";


	void Awake()
	{
		_gc = GetComponent<GridController>();
		SaveMaster.RegisterSavable(this);
	}

	void Start()
	{
		this.AssertNotNull(_gc);
		this.AssertNotNull(SaveFlags.instance);
	}

	public void OnSave(string prefix)
	{
		SaveFlags.instance.SaveInt(saveKey + "x", _gc.globalOffsetX);
		SaveFlags.instance.SaveInt(saveKey + "y", _gc.globalOffsetY);
	}

	public void OnLoad(string prefix)
	{
		int savedOffset;
		// A missing key leaves that axis at its current value.
		if(SaveFlags.instance.GetInt(saveKey + "x", out savedOffset))
		{
			_gc.globalOffsetX = savedOffset;
		}
		if(SaveFlags.instance.GetInt(saveKey + "y", out savedOffset))
		{
			_gc.globalOffsetY = savedOffset;
		}
	}

	public void OnDeleteSave(string prefix)
	{
		SaveFlags.instance.RemoveInt(saveKey + "x");
		SaveFlags.instance.RemoveInt(saveKey + "y");
	}
}
