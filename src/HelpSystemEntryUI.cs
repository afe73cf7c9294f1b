/*
 * One row in the help topic list. Setting its entry shows the entry's title, and selecting the row
 * shows its content and records the row as the last one selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpSystemEntryUI : MonoBehaviour {
	public Text titleUI;

	private HelpSystemUI _helpSystemUI;

	private HelpSystemEntry _entry;
	public HelpSystemEntry entry{
		get{
			return _entry;
		}
		set{
			_entry = value;
			if(_entry!=null){
				titleUI.text = _entry.title;
			} 
		}
	}

	public void ShowContentForEntry(){
		HelpSystemUI.instance.ShowContentForEntry(_entry);
		HelpSystemUI.instance.lastSelectedEntry = this;
	}

	void Reset(){
		if(titleUI==null){
			titleUI = GetComponent<Text>();
		}
	}
}
