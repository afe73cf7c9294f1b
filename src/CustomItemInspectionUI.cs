/*
 * Shows a target UI element while the parent ItemInspectionWindow opens on an item whose MetaTag
 * contains itemTag, and hides it whenever that window closes.
 */
using UnityEngine;

public class CustomItemInspectionUI : MonoBehaviour
{
	private ItemInspectionWindow inspectionWindow;
    public UIElement targetUIElement;
    public string itemTag;

	private void Start()
	{
		inspectionWindow = GetComponentInParent<ItemInspectionWindow>();
		// Without a parent window it logs an error and never subscribes, so it stays inert.
		if (inspectionWindow == null)
		{
			Debug.LogError(name + " CustomItemInspectionUI requires an ItemInspectionWindow component in parents.");
			return;
		}
		inspectionWindow.ItemInspectionWindowStateChangedEvent += OnItemInspectionOpened;
	}

    private void OnItemInspectionOpened(bool newState, Item item)
	{
		if (newState == true)
		{
			if (item)
			{
				MetaTag metaTag = item.GetComponent<MetaTag>();
				// Items without a MetaTag, or without the tag, leave the element as it was.
				if (metaTag && metaTag.Contains(itemTag))
				{
                    targetUIElement.Show();
				}
			}
		}
		else
		{
            targetUIElement.Hide();
		}
    }
}
