/*
 * Shows the journal's current section as two pages, filling the left and right page views and then
 * raising updateEvent. It refreshes whenever the journal reports an update and whenever the
 * element is shown. It also moves UI navigation focus to the first child of the left page, else
 * the right page, else defaultSelection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class PlayerJournalUI : UIElement, IUpdateEvent
{
	[SerializeField] public GameObject elementPrefab;
	[SerializeField] public PlayerJournal playerJournal;
	[SerializeField] public JournalPageUI leftPage;
	[SerializeField] public JournalPageUI rightPage;
	[SerializeField] public GameObject defaultSelection;
	[SerializeField] public GameObject journalEntryAddedUI;
	[SerializeField] public Color linkColor = Color.yellow;
	public Color currentInkColor;
	public static PlayerJournalUI instance;
	public event System.Action<Component> updateEvent;
	
	public void AnimateAddEntryIcon()
	{
		journalEntryAddedUI.RunActions();
	}
	
	public void SetSelection()
	{
		if(leftPage.transform.childCount > 0)
		{
			EventSystem.current.SetSelectedGameObject(leftPage.transform.GetChild(0).gameObject);
		}
		else if(rightPage.transform.childCount > 0)
		{
			EventSystem.current.SetSelectedGameObject(rightPage.transform.GetChild(0).gameObject);
		}
		else
		{
			SetDefaultSelection();
		}
	}
	
	public void SetSelectionAtFrameEnd()
	{
		StartCoroutine(SetSelectionAtFrameEndCoroutine());
	}
	
	IEnumerator SetSelectionAtFrameEndCoroutine()
	{
		// Waiting until the end of the frame lets page children added earlier in the frame be
		// counted by SetSelection.
		yield return new WaitForEndOfFrame();
		SetSelection();
	}
	
	public void SetDefaultSelection()
	{
		EventSystem.current.SetSelectedGameObject(defaultSelection);
	}
	
	protected override void Awake()
	{
		base.Awake();
		// Each Awake overwrites the static instance, so it refers to whichever journal UI awoke
		// last.
		instance = this;
	}
	
	protected override void Start()
	{
		base.Start();
		playerJournal.journalUpdatedEvent += OnJournalUpdated;
	}
	
	public void Refresh()
	{
		// Refresh expects currentPages to hold at least two pages: index 0 fills the left page and
		// index 1 the right.
		var pages = playerJournal.currentSection.currentPages;
		leftPage.page = pages[0];
		rightPage.page = pages[1];
		
		if( this.updateEvent != null )
			this.updateEvent(this);
	}
	
	void OnJournalUpdated()
	{
		Refresh();
	}
	
	protected override void OnShow()
	{
		base.OnShow();
		Refresh();
	}
}
