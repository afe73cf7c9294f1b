/*
 * Saves a torch's hours duration and timer under a prefix, and loads them only when the duration
 * key exists.
 */
using UnityEngine;

public class TorchSavable : Savable {

	public override void Save(string prefix)
	{
		base.Save (prefix);
		var torch = objToSave.GetComponent<Torch> ();
		PlayerPrefs.SetFloat (prefix + "hoursDuration", torch.hoursDuration);
		torch.torchTimer.Save (prefix + "timer");
	}

	public override void Load(string prefix)
	{
		base.Load (prefix);
		if (PlayerPrefs.HasKey(prefix + "hoursDuration"))
		{
			var torch = objToSave.GetComponent<Torch> ();
			// The value is written as a float and read back cast to int, so a stored 5.7 loads as
			// 5.
			torch.hoursDuration = (int)PlayerPrefs.GetFloat (prefix + "hoursDuration");
			torch.torchTimer.Load (prefix + "timer");
		}
	}

	public override void DeleteSave(string prefix)
	{
		base.DeleteSave (prefix);
		var torch = objToSave.GetComponent<Torch> ();
		PlayerPrefs.DeleteKey (prefix + "hoursDuration");
		torch.torchTimer.DeleteSave (prefix + "timer");
	}
}
