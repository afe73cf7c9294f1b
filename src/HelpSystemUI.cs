/*
 * Drives the help window and help notifications. Start builds one list row per HelpSystem entry
 * from a prefab, and selecting a row or showing a notification fills the title and body text. A
 * notification appears only when notifications are not muted and, unless forced, when its title
 * has not been seen. The title is only queued at that point and is marked seen when
 * ProcessMarkSeenQueue runs, so a notification that is never opened can appear again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using System.Collections;

public class HelpSystemUI : MonoBehaviour {
	public HelpSystem helpSystem;
	public GameObject topicEntryPrefab;
	public RectTransform topicEntryParent;
	public Text titleTextUI;
	public Text bodyTextUI;

	public UIElement helpNotificationUI;
	public Text helpNotificationUISubjectText;

	public static HelpSystemUI instance;

	/// <summary>
	/// Holds at most one pending title; a newer notification overwrites an earlier one that has not
	/// been processed yet.
	/// </summary>
	private string _markSeenOnNextOpen;

	public HelpSystemEntryUI lastSelectedEntry;

	public bool muteNotifications;
	public bool alwaysShowNotifications;

	/// <summary>
	/// Falls back to the first row when nothing has been selected; with no rows, the selection is
	/// left as it is.
	/// </summary>
	public void SetSelectionToRecentlyViewedEntry(){
		if (lastSelectedEntry) {
			EventSystem.current.SetSelectedGameObject(lastSelectedEntry.gameObject);
		} else if (topicEntryParent.childCount > 0) {
			EventSystem.current.SetSelectedGameObject(topicEntryParent.GetChild(0).gameObject);
		}
	}

	public void ProcessMarkSeenQueue(){
		if(!string.IsNullOrEmpty(_markSeenOnNextOpen)){
			helpSystem.SetHelpEntrySeen(_markSeenOnNextOpen);
			_markSeenOnNextOpen=string.Empty;
		}
	}
	
	
	public void ShowHelpNotificationForEntry(string title){
		HelpSystemEntry entry = helpSystem.GetEntryByTitle(title);
		if(entry!=null){
			ShowHelpNotificationForEntry(entry);
		}
		else{
			Debug.LogError("No help entry with title " + title, this);
		}
	}
	
	public void ShowHelpNotificationForEntry(HelpSystemEntry entry){
		if(!muteNotifications){
			if(alwaysShowNotifications || !helpSystem.HasHelpEntryNotificationBeenSeen(entry.title)){
				
				_markSeenOnNextOpen = entry.title;
				
				helpNotificationUISubjectText.text = entry.title;
				ShowContentForEntry(entry);
				helpNotificationUI.Show();
			}
		}
	}

	/// <summary>
	/// The entry is looked up now but shown only after waitTime seconds, and it then goes through
	/// the same mute and seen checks.
	/// </summary>
	public void ShowHelpNotificationForEntry(string title, float waitTime){
		HelpSystemEntry entry = helpSystem.GetEntryByTitle(title);
		StartCoroutine(WaitCoroutine(waitTime, entry));
	}

	public void Refresh(){
		Clear();
		
		foreach(HelpSystemEntry entry in helpSystem.entries){
			AddEntryUI(entry);
		}		
	}

	private void AddEntryUI(HelpSystemEntry entry){
		GameObject entryGameObject = Instantiate(topicEntryPrefab);
		HelpSystemEntryUI entryUI = entryGameObject.GetComponent<HelpSystemEntryUI>();
		entryUI.entry = entry;
		entryGameObject.transform.SetParent(topicEntryParent, false);
	}
	
	public void ShowContentForEntry(HelpSystemEntry entry){
		titleTextUI.text = entry.title;
		bodyTextUI.text = entry.body;
	}

	// Use this for initialization
	void Start () {
		Refresh();
	}
	
	private void Clear(){
		ClearContent();
		ClearTopics();
	}

	private void ClearTopics(){
		// The children are collected into an array first so that destroying them does not disturb
		// the enumeration.
		GameObject[] childrenToDestroy = topicEntryParent.transform.GetChildren().Select((Transform childTransform) => childTransform.gameObject).ToArray();
		for(int i=0; i < childrenToDestroy.Length; i++){
			Destroy(childrenToDestroy[i]);
		}
		
		// The remembered row is about to be destroyed, so the reference to it is dropped.
		lastSelectedEntry = null;
	}
	
	private void ClearContent(){
		titleTextUI.text = string.Empty;
		bodyTextUI.text = string.Empty;
	}

	private IEnumerator WaitCoroutine(float waitTime, HelpSystemEntry entry){
		yield return new WaitForSeconds(waitTime);
		
		ShowHelpNotificationForEntry(entry);
	}

	void Awake () {
		instance = this;
	}
}
