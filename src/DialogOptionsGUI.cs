/*
 * Builds a list of clickable dialog option buttons by cloning a template into a panel, one per
 * option that is enabled and passes its conditions. The first added button gets event-system
 * selection whenever the panel is shown. Hiding destroys every button and returns to the main NPC
 * dialog panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

[RequireComponent(typeof(CanvasGroup))]
public class DialogOptionsGUI : UIElement {
	public RectTransform dialogOptionsPanel;
	public GameObject dialogOptionTemplate;
	List<GameObject> _addedButtons = new List<GameObject>();

    public void SetOption(DialogOption option)
    {
        // Options that are disabled or fail CheckConditions are skipped silently.
        if (option.isActiveAndEnabled && option.CheckConditions())
        {
            AddButton(option);
        }
    }

	public void AddButton(DialogOption option) {
		if (option != null) {
			// The clone is activated explicitly, so the template itself can stay inactive in the
			// scene.
			GameObject buttonObject = (GameObject)Instantiate(dialogOptionTemplate);
			buttonObject.SetActive(true);
			_addedButtons.Add(buttonObject);
			buttonObject.transform.SetParent(dialogOptionsPanel, false);
			// Clicking the button calls the option's own OptionClicked handler.
			buttonObject.GetComponent<Button>().onClick.AddListener(option.OptionClicked);
			buttonObject.GetComponentInChildren<Text>().text = option.text;
			// Selection is only set while shown; OnShow covers buttons added while hidden.
			if (_addedButtons.Count > 0 && shownState == true) {
				GameObject firstButtonObject = _addedButtons[0];
				EventSystem.current.SetSelectedGameObject(firstButtonObject);
			}
		}
	}

	public void ClearButtons() {
		GameObject[] arrayOfButtons = _addedButtons.ToArray();
		foreach (GameObject buttonObject in arrayOfButtons) {
			Destroy(buttonObject);
		}
		// Emptying the list lets the next set of options start fresh at index zero.
		_addedButtons.Clear();
	}
	
	protected override void OnHide() {
		base.OnHide();
		ClearButtons();
		NPCDialogGUI.instance.ShowMainPanel();
	}
	
	protected override void OnShow() {
		base.OnShow();
		if (_addedButtons.Count > 0) {
			GameObject firstButtonObject = _addedButtons[0];
			EventSystem.current.SetSelectedGameObject(firstButtonObject);
		}
	}
}
