/*
 * Holds the help entries found under this object and tracks which entry titles have already had
 * their notification seen. The seen titles live in one list stored in WorldState under a fixed
 * key, so they are kept with that world state. Each query fetches that list, or creates and stores
 * an empty one first.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpSystem : MonoBehaviour {
	public static HelpSystem instance;

	private HelpSystemEntry[] _entries;

	private readonly string ENTRY_SEEN_LIST_KEY = "HelpSystemSeenEntryList";

	/// <summary>
	/// The children are gathered on first access and then cached, so entries added later are not
	/// picked up.
	/// </summary>
	public HelpSystemEntry[] entries{
		get{
			if(_entries==null){
				_entries = GetComponentsInChildren<HelpSystemEntry>();
			}
			return _entries;
		}
	}

	// Use this for initialization
	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Returns the first entry whose title matches exactly, or null when none does.
	/// </summary>
	public HelpSystemEntry GetEntryByTitle(string title){
		for(int i=0;i<entries.Length;i++){
			if(entries[i].title==title){
				return entries[i];
			}
		}

		return null;
	}
	
	public bool HasHelpEntryNotificationBeenSeen(string entryTitle){
		List<string> seenEntryList = GetSeenEntryList();
		return seenEntryList.Contains(entryTitle);
	}
	
	public void SetHelpEntrySeen(string entryTitle){
		// Adding does not check for duplicates, so a title can appear more than once; Remove then
		// takes out only one copy.
		GetSeenEntryList().Add(entryTitle);
	}

	public void ClearEntrySeenFlags(){
		GetSeenEntryList().Clear();
	}
	
	public void ClearEntrySeenFlag(string entryTitle){
		GetSeenEntryList().Remove(entryTitle);
	}
	
	private List<string> GetSeenEntryList(){
		List<string> seenEntryList = WorldState.instance.GetObject(ENTRY_SEEN_LIST_KEY) as List<string>;
		if(seenEntryList==null){
			seenEntryList = new List<string>();
			WorldState.instance.SetObject(ENTRY_SEEN_LIST_KEY, seenEntryList);
		}

		return seenEntryList;
	}
}
