/*
 * Carries the values AddSave writes into PlayerPrefs for a new slot.
 */
using UnityEngine;

public class NewSaveParams {

	public string name;
	public int seed;
	public string seedString;
	public bool hardcore;
	public int saveVersion;

	public NewSaveParams()
	{
		
	}
}
