/*
 * Shows the arrow count from the active inventory container as text, and refreshes it whenever
 * that container raises its update event. The panel is shown and hidden only through the
 * CanvasGroup alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowCountGUI : MonoBehaviour
{
    public static ArrowCountGUI instance;

    public Text arrowCountText;

    private CanvasGroup _canvasGroup;

    public void RefreshGUI()
    {
        // Refreshes are skipped while the alpha is zero, and ShowInterface only changes the alpha,
        // so the number can be stale until the next container update.
        if (canvasGroup.alpha > 0)
        {
            Item itemWithTag = Inventory.instance.activeItemContainer.GetItemWithTag(ItemTag.Arrow);
            int num = 0;
            // If there is no arrow-tagged item, the count shown is 0.
            if(itemWithTag)
            {
                num = itemWithTag.stackSize;
            }
            SetArrowNumber(num);
        }
    }

    public void ShowInterface()
	{
        canvasGroup.alpha = 1;
	}

    public void HideInterface()
    {
        canvasGroup.alpha = 0;
    }

    private void Awake()
    {
        instance = this;
    }

	private void Start()
	{
        Inventory.instance.activeItemContainer.updateContainerEvent += RefreshGUI;

        RefreshGUI();
	}

    private void SetArrowNumber(int number)
	{
        arrowCountText.text = number.ToString();
	}

	/// <summary>
	/// Fetches and caches the CanvasGroup on first use, so RefreshGUI and Show/Hide work no matter
	/// which of them runs first.
	/// </summary>
	public CanvasGroup canvasGroup
	{
		get
		{
            if (_canvasGroup == null)
            {
                _canvasGroup = GetComponent<CanvasGroup>();
            }
			return _canvasGroup;
		}
	}
}
