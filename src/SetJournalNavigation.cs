/*
 * Rewires explicit UI navigation for the selectables along the top of the left journal page after
 * each journal UI refresh. It waits until the end of the frame so the rebuilt page contents exist.
 * It then links each top selectable left and right to its neighbours, with the turn-page buttons
 * at the ends, and down to the first item on the left page.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class SetJournalNavigation : MonoBehaviour 
{
	public PlayerJournalUI journalUI;

	public Selectable[] leftPageTop;
	public Selectable leftTurnPage;
	public Selectable rightTurnPage;

	void Start()
	{
		journalUI.updateEvent += OnJournalRefresh;
	}
	void OnJournalRefresh(Component c)
	{
		// Starts one coroutine per refresh, so several refreshes in one frame each redo the same
		// wiring.
		StartCoroutine(JournalRefresh());

	}

	IEnumerator JournalRefresh()
	{
		yield return new WaitForEndOfFrame();

		// if we have anything on this page, for example a next/previous page we need to connect up
		if(journalUI.leftPage.transform.childCount > 0)
		{
			// get the first thing on our page that can act as a selectable so we can set it a navigation to
			var firstPageSelectable = journalUI.leftPage.transform.GetChild(0).GetComponent<Selectable>();

			for(int i = 0; i < leftPageTop.Length; ++i)
			{
				var newNav = new Navigation();
				newNav.mode = Navigation.Mode.Explicit;

				newNav.selectOnDown = firstPageSelectable;
				// With three top selectables, index 0 goes left to leftTurnPage and right to index
				// 1, and index 2 goes right to rightTurnPage.
				newNav.selectOnLeft = i - 1 >= 0? leftPageTop[i - 1] : leftTurnPage;
				newNav.selectOnRight = i + 1 < leftPageTop.Length? leftPageTop[i + 1] : rightTurnPage;
				newNav.selectOnUp = null;

				leftPageTop[i].navigation = newNav;
			}
		}
	}
}
