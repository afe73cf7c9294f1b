/*
 * Keeps the journal's active section container and raises journalUpdatedEvent whenever the
 * container changes, its section changes, or a page turns. Swapping containers moves the
 * subscription to the new container's sectionUpdatedEvent, so only the active one can trigger
 * updates. instance is set in Awake, so the last journal to wake wins.
 */
using UnityEngine;

public class PlayerJournal : MonoBehaviour 
{
	public JournalSectionContainer initialSectionContainer;
	public System.Action journalUpdatedEvent;


	private JournalSectionContainer _sectionContainer;
	public static PlayerJournal instance;

	public JournalSectionContainer sectionContainer
	{
		get
		{
			return _sectionContainer;
		}
		set
		{
			// Assigning the same container does nothing; assigning null drops the subscription and
			// still raises an update.
			if( _sectionContainer != value)
			{
				if( _sectionContainer != null )
				{
					_sectionContainer.sectionUpdatedEvent -= SectionUpdatedEventHandler;
				}

				_sectionContainer = value;

				if( _sectionContainer != null )
				{
					_sectionContainer.sectionUpdatedEvent += SectionUpdatedEventHandler;
				}

				OnUpdateJournal();
			}
		}
	}

	public JournalSection currentSection
	{
		get
		{
			if(sectionContainer != null)
			{
				return sectionContainer.section;
			}

			return null;
		}
		set
		{
			// Null values are ignored, so the section cannot be cleared here; the container's own
			// setter sends the notification.
			if(sectionContainer != null && value != null)
			{
				sectionContainer.section = value;
			}
		}
	}

	public void DebugFunction()
	{
		// Clearing first makes the next assignment count as a change even when the initial
		// container is already active, so listeners hear two updates from the setter and then a
		// third.
		sectionContainer = null;
		sectionContainer = initialSectionContainer;

		if(journalUpdatedEvent != null)
		{
			journalUpdatedEvent();
		}
	}

	void Awake()
	{
		instance = this;
		if( initialSectionContainer != null)
		{
			sectionContainer = initialSectionContainer;
		}
	}
	public void TurnPage(int direction)
	{
		if(this.AssertNotNull(sectionContainer))
		{
			sectionContainer.TurnPage(direction);
			// Turning a page changes no section, so the journal is told here to show the new pages.
			OnUpdateJournal();
		}
	}

    public void PreviousSection()
    { 
        if (this.AssertNotNull(sectionContainer))
        {
            // No direct notification is needed here: reassigning the section raises
            // sectionUpdatedEvent, which reaches OnUpdateJournal through the handler.
            sectionContainer.PreviousSection();
        }
    }
    public void OnUpdateJournal()
	{
		if( journalUpdatedEvent != null)
		{
			journalUpdatedEvent();
		}
	}

	void SectionUpdatedEventHandler(JournalSectionContainer container)
	{
		OnUpdateJournal();
	}
}
