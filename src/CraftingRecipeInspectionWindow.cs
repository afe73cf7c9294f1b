/*
 * Inspection window for a crafting recipe. Showing it sets the recipe icon. The craft button
 * toggles a coroutine that fills a progress bar over the recipe's craft time and then crafts the
 * selected count. Components come from the icons in the craftingComponentUI slots. Both finishing
 * and cancelling reset the bar, run the stopped actions and hide the window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

public class CraftingRecipeInspectionWindow : CountSelectionInspectionUI
{
    public ItemContainer inventoryItemContainer;
    public ItemContainer resultsItemContainer;
	public RawImage IconImage;
    public Button craftButton;
    public Text craftButtonText;

    public Image progressBarImage;
    public SlotUIGroup craftingComponentUI;

    public GameObject craftStartedActions;
    public GameObject craftStoppedActions;
    public GameObject craftCompleteActions;

	private CraftingRecipe _recipe;
    /// <summary>
    /// Backing field for crafting; write it through the property so the button label stays in sync.
    /// </summary>
    private bool _crafting;

	protected override void Start()
	{
        base.Start();
		craftButton.onClick.AddListener(OnCraftButtonClicked);
	}

    protected override void OnShow(object data)
	{
        base.OnShow(data);

		_recipe = data as CraftingRecipe;
        if(_recipe)
		{
			ItemDescriptionUI.instance.SetIcon(_recipe, this);
			if(IconImage)
			{
				IconImage.texture = _recipe.icon;
			}
		}
	}

	protected override void OnHide()
	{
        base.OnHide();

        // Hiding cancels a running craft; the coroutine sees false on its next frame and leaves
        // its loop.
        crafting = false;
		ItemDescriptionUI.instance.RemoveIcon(this);
	}

    private void OnCraftButtonClicked()
    {
        // A click while crafting cancels: the coroutine notices on its next frame, clears the bar
        // and hides the window.
        if(crafting)
        {
            crafting = false;
        }
        else
        {
            crafting = true;
            StartCoroutine(CraftingCoroutine());
        }
    }

    private List<CraftingItem> GetCraftingItemsFromSlots()
    {
        List<CraftingItem> components = new List<CraftingItem>();
        if (craftingComponentUI != null)
        {
            // Keeps only slot icons that are Items carrying a CraftingItem component; empty slots
            // and other icon types are dropped.
            components.AddRange(craftingComponentUI.slots.Select((n) => n.icon as Item).Where((m) => m != null).Select((o) => o.GetComponent<CraftingItem>()).Where((p) => p != null));
        }
        return components;
    }

	private IEnumerator CraftingCoroutine()
	{
        if (craftStartedActions)
        {
            craftStartedActions.RunActions();
        }

        float craftTime = _recipe.craftTime;
        float progress = 0;
        while(crafting)
        {
            // Progress advances by frame time over craft time; for example, a 2-second recipe at
            // 0.5 s per frame reaches 1 after four frames.
            progress += Time.deltaTime / craftTime;
            progressBarImage.fillAmount = progress;
            if(progress >= 1)
            {
                // Crafts countScript.val times and rebuilds the component list before each Craft
                // call.
                for (int i = 0; i < countScript.val; i++)
                {
                    _recipe.Craft(GetCraftingItemsFromSlots(), inventoryItemContainer, resultsItemContainer);
                }
                crafting = false;

                if (craftCompleteActions != null)
                {
                    craftCompleteActions.RunActions();
                }
                break;
            }
            yield return null;
        }
        // Reached both on completion and on cancel, so the stopped actions run in either case.
        progressBarImage.fillAmount = 0;

        if (craftStoppedActions)
        {
            craftStoppedActions.RunActions();
        }

        Hide();
	}

    /// <summary>
    /// Setting this also relabels the button: "Cancel" while crafting, "Craft" otherwise.
    /// </summary>
    public bool crafting
    {
        get
        {
            return _crafting;
        }
        set
        {
            _crafting = value;
            craftButtonText.text = value ? "Cancel" : "Craft";
        }
    }
}
