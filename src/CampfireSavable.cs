/*
 * Saves and restores a campfire's hour duration and optional timer on top of the base class's
 * state, through an object dictionary or through PlayerPrefs keys built from a prefix. Each method
 * runs its base version first. A timer is restored by calling makeTimeLimited(true) before its
 * state is applied.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampfireSavable : RotPosSavable {

	private const string HOURS_DURATION_KEY = "CampfireData";
	private const string HAS_TIMER_KEY = "HasTimer";
	private const string TIMER_ELAPSED_KEY = "TimerElapsed";

	public Campfire campfire;

	public override object GetSaveData()
	{
		object newData = base.GetSaveData();
		// If the base data is not a dictionary this yields null, and null is returned; Add throws
		// if the base already used one of these keys.
		Dictionary<string, object> castedData = ParamToObjectDictionary(newData);
		if (castedData != null)
		{
			castedData.Add(HOURS_DURATION_KEY, campfire.hoursDuration);
			castedData.Add(HAS_TIMER_KEY, campfire.campfireTimer == null ? false : true);
			castedData.Add(TIMER_ELAPSED_KEY, campfire.campfireTimer == null ? null : campfire.campfireTimer.elapsedTime);
		}
		return castedData;
	}
		
	public override void LoadSaveData(object data)
	{
		base.LoadSaveData(data);

		var castedData = ParamToObjectDictionary(data);
		if (castedData != null)
		{
			object hoursData;
			// Entries that are missing or of the wrong type are skipped and the current values
			// kept.
			if (castedData.TryGetValue(HOURS_DURATION_KEY, out hoursData) && hoursData is int)
			{
				campfire.hoursDuration = (int)hoursData;
			}

			object hasTimerData;
			if (castedData.TryGetValue(HAS_TIMER_KEY, out hasTimerData) && hasTimerData is bool)
			{
				// A false flag leaves an existing timer in place.
				if ((bool)hasTimerData)
				{
					campfire.makeTimeLimited(true);
					object elapsedData;
					if (castedData.TryGetValue(TIMER_ELAPSED_KEY, out elapsedData) && elapsedData is TimeObject)
					{
						campfire.campfireTimer.elapsedTime = (TimeObject)elapsedData;
					}
				}
			}
		}
	}

	public override void Save(string prefix)
	{
		base.Save (prefix);
		var campfire = objToSave.GetComponent<Campfire> ();
		PlayerPrefs.SetInt (prefix + "hoursDuration", campfire.hoursDuration);

		if (campfire.campfireTimer != null)
		{
			PlayerPrefs.SetInt(prefix + "hasTimer", 1);
			campfire.campfireTimer.Save(prefix + "timer");
		}
		else
		{
			PlayerPrefs.SetInt(prefix + "hasTimer", 0);
		}
	}

	public override void Load(string prefix)
	{
		base.Load (prefix);
		if (PlayerPrefs.HasKey(prefix + "hoursDuration"))
		{
			var campfire = objToSave.GetComponent<Campfire>();
			campfire.hoursDuration = PlayerPrefs.GetInt(prefix + "hoursDuration");

			// A missing hasTimer key reads as 0, so no timer is created.
			if (PlayerPrefs.GetInt(prefix + "hasTimer") == 1)
			{
				campfire.makeTimeLimited(true);
				campfire.campfireTimer.Load(prefix+"timer");
			}
		}
	}

	public override void DeleteSave(string prefix)
	{
		base.DeleteSave (prefix);
		PlayerPrefs.DeleteKey (prefix + "hoursDuration");

		// Uses the campfire field, whereas Save and Load fetch the component from objToSave.
		if (campfire && campfire.campfireTimer)
		{
			campfire.campfireTimer.DeleteSave(prefix + "timer");
		}
	}
}
