using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// Crafting: the recipes, the components container and the craft button. The CraftingButton opens the
    /// crafting window: its own view of the pack (CraftPackSlot0..., along y = 300), the components put in
    /// (ComponentSlot0..., y = 400) and the recipes they make (RecipeSlot0..., y = 500). While it is open a
    /// click on a pack slot puts the item into the components container (CraftingComponentItemContainer),
    /// a click on a component slot takes it back. A click on a recipe opens its inspection window, whose
    /// CraftButton crafts it from the components into the pack. CloseCraftingButton hands back what is left.
    /// </summary>
    public static class GameCrafting {
        public const int FlintID = 300;
        public const int StickID = 301;
        public const int KnifeID = 302;
        public const int FineKnifeID = 303;

        public static void Build() {
            var holder = GameScene.prefabs;
            // Flint is the blade (power 2), the stick the handle (power 1): together power 3, enough for the
            // fine knife.
            var flint = Component(holder, "Flint", FlintID, "Blade", 2);
            var stick = Component(holder, "Stick", StickID, "Handle", 1);
            var knife = GameItems.NewItem(holder, "Knife", KnifeID).gameObject;
            // The fine knife is held in the right hand like the sword: equipped, its affix applies.
            var fineKnife = GameItems.Handheld(holder, "Fine Knife", FineKnifeID).gameObject;
            fineKnife.AddComponent<PlayerStatAffix>().statChanges = new[] { new UnitStatValue(UnitStat.Strength, 5) };

            // A new game starts with a flint and a stick in the pack.
            var kit = new GameObject("CraftingKit");
            kit.transform.SetParent(GameScene.player.transform, false);
            kit.AddComponent<AddInitialItemsToInventory>();
            Object.Instantiate(flint).transform.SetParent(kit.transform, false);
            Object.Instantiate(stick).transform.SetParent(kit.transform, false);

            var book = new GameObject("RecipeBook").AddComponent<RecipeBook>();
            Recipe(book.transform, knife, fineKnife);

            BuildWindow(GameScene.player.GetComponentInChildren<Inventory>(), book);
        }

        /// <summary>
        /// The knife: a blade and a handle. The crafting tree gives the fine knife (with its strength
        /// affix) at power 3 or more, the plain knife below that.
        /// </summary>
        static void Recipe(Transform book, GameObject knife, GameObject fineKnife) {
            var go = new GameObject("KnifeRecipe");
            go.transform.SetParent(book, false);
            var recipe = go.AddComponent<CraftingRecipe>();
            recipe.title = "Knife";
            recipe.description = "A blade bound to a handle.";
            recipe.icon = new Texture2D(1, 1) { name = recipe.title };
            recipe.itemsToConsume = new List<CraftingItem>();
            recipe.recipeComponents.Add(new CraftingRecipeComponent { stringTags = new List<string> { "Blade" } });
            recipe.recipeComponents.Add(new CraftingRecipeComponent { stringTags = new List<string> { "Handle" } });
            Result(go.transform, "KnifeResult", knife, 0);
            Result(go.transform, "FineKnifeResult", fineKnife, 3);
        }

        static void Result(Transform recipe, string name, GameObject prefab, int minimumPower) {
            var go = new GameObject(name);
            go.transform.SetParent(recipe, false);
            var result = go.AddComponent<RecipeResult>();
            result.itemPrefab = prefab;
            result.additionalItemPrefabs = new GameObject[0];
            result.minimumPower = new CraftingPower { power = minimumPower };
        }

        static void BuildWindow(Inventory inventory, RecipeBook book) {
            var pack = inventory.inactiveItemContainer;
            var canvasGO = new GameObject("CraftingCanvas");
            canvasGO.AddComponent<Canvas>();
            canvasGO.AddComponent<GraphicRaycaster>();
            var open = SceneUI.ButtonObject("CraftingButton", canvasGO.transform, "Craft");
            var windowGO = SceneUI.Window("CraftingWindow", canvasGO.transform, false);
            var window = windowGO.GetComponent<UIElement>();

            var componentsGO = new GameObject("CraftingComponents");
            componentsGO.transform.SetParent(windowGO.transform, false);
            var components = componentsGO.AddComponent<CraftingComponentItemContainer>();
            components.SavePrefixTag = "CraftingComponents";
            components.transferContainer = pack;

            var packUI = Slots<ItemSlotUI, ItemContainerUI>("CraftPackUI", windowGO.transform, "CraftPackSlot", 10, 300);
            packUI.initialItemContainer = pack;
            var componentsUI = Slots<ItemSlotUI, ItemContainerUI>("ComponentsUI", windowGO.transform, "ComponentSlot", 4, 400);
            componentsUI.initialItemContainer = components;
            var recipes = Slots<CraftingSlotUI, CraftingWindowUI>("RecipeList", windowGO.transform, "RecipeSlot", 4, 500);
            recipes.recipeBook = book;
            recipes.craftingComponentUI = componentsUI;
            recipes.inventoryItemContainer = pack;

            var descriptionGO = SceneUI.Window("RecipeDescription", windowGO.transform, false);
            var description = descriptionGO.AddComponent<ItemDescriptionUI>();
            description.iconRawImage = new GameObject("RecipeDescriptionIcon").AddComponent<RawImage>();
            description.iconRawImage.transform.SetParent(descriptionGO.transform, false);
            description.titleText = SceneUI.Label("RecipeTitle", descriptionGO.transform, string.Empty);
            description.descriptionText = SceneUI.Label("RecipeDescriptionText", descriptionGO.transform, string.Empty);

            var inspectGO = SceneUI.Window("RecipeInspection", windowGO.transform, false);
            var inspect = inspectGO.AddComponent<CraftingRecipeInspectionWindow>();
            inspect.countScript = inspectGO.AddComponent<Count>();
            inspect.countText = SceneUI.Label("CraftCount", inspectGO.transform, string.Empty);
            inspect.IconImage = new GameObject("RecipeIcon").AddComponent<RawImage>();
            inspect.IconImage.transform.SetParent(inspectGO.transform, false);
            inspect.craftButton = SceneUI.ButtonObject("CraftButton", inspectGO.transform, "Craft");
            inspect.craftButtonText = inspect.craftButton.GetComponentInChildren<Text>();
            var progress = new GameObject("CraftProgress");
            progress.transform.SetParent(inspectGO.transform, false);
            inspect.progressBarImage = progress.AddComponent<Image>();
            inspect.craftingComponentUI = componentsUI;
            inspect.inventoryItemContainer = components;
            inspect.resultsItemContainer = pack;
            recipes.craftingInspectionWindow = inspect;

            // Opening sends the pack's clicks into the components container; closing hands back what is left.
            open.onClick.AddListener(window.Show);
            open.onClick.AddListener(() => inventory.SetTempTransferContainer(components));
            var close = SceneUI.ButtonObject("CloseCraftingButton", windowGO.transform, "Close");
            close.onClick.AddListener(() => components.TransferAll());
            close.onClick.AddListener(() => inventory.SetTempTransferContainer(null));
            close.onClick.AddListener(inspect.Hide);
            close.onClick.AddListener(window.Hide);
        }

        /// <summary>A row of slots 60 wide from x = 100 every 70, at height y.</summary>
        public static TGroup Slots<TSlot, TGroup>(string name, Transform parent, string slotName, int count, float y)
            where TSlot : SlotUI where TGroup : SlotUIGroup {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            var group = go.AddComponent<TGroup>();
            group.slots = new SlotUI[count];
            for (int i = 0; i < count; i++) {
                var slot = new GameObject(slotName + i);
                slot.transform.SetParent(go.transform, false);
                var rect = slot.AddComponent<RectTransform>();
                rect.sizeDelta = new Vector2(60, 60);
                rect.anchoredPosition = new Vector2(100 + 70 * i, y);
                slot.AddComponent<Image>();
                var slotUI = slot.AddComponent<TSlot>();
                var image = new GameObject(slotName + i + "Icon");
                image.transform.SetParent(slot.transform, false);
                slotUI.rawImageScript = image.AddComponent<RawImage>();
                var itemSlot = slotUI as ItemSlotUI;
                if (itemSlot != null) {
                    itemSlot.stackSizeText = SceneUI.Label(slotName + i + "Count", slot.transform, string.Empty);
                }
                group.slots[i] = slotUI;
            }
            return group;
        }

        static GameObject Component(Transform holder, string name, int id, string tag, int power) {
            var item = GameItems.NewItem(holder, name, id);
            var crafting = item.gameObject.AddComponent<CraftingItem>();
            crafting.componentTags.stringTags.Add(tag);
            crafting.craftingPowers.Add(new CraftingPower { power = power });
            return item.gameObject;
        }
    }
}
