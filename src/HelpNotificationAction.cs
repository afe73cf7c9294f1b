/*
 * Acts as an action that shows the help notification for the named entry, delayed when delay is
 * positive and shown immediately otherwise.
 */
using UnityEngine;

public class HelpNotificationAction : MonoBehaviour, IAction {
	public string helpEntryTitle;
	public float delay;
	public void DoAction(object o){
		if(delay>0){
			HelpSystemUI.instance.ShowHelpNotificationForEntry(helpEntryTitle, delay);
		}
		else{
			HelpSystemUI.instance.ShowHelpNotificationForEntry(helpEntryTitle);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
}
