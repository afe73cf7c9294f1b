using UnityEngine;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// A merchant to buy from and sell to, and the trade window.
    /// </summary>
    public static class GameTrade {
        public const int BreadID = 400;
        public const int FishID = 401;

        /// <summary>The stall's slots, one for each place in his stock: his two wares and all a full pack could sell him.</summary>
        public const int StallSlots = 2 + GameItems.PackSlots;

        public static void Build() {
            var canvas = GameScene.canvas.transform;
            // Money is the stackable gold item (id 58) that Inventory.money counts.
            var gold = GameItems.goldPrefab;
            Inventory0().moneyPrefab = gold;
            var bread = Plain("Bread", BreadID, 20, 1);
            var fish = Plain("Salted Fish", FishID, 10, 1);

            // The merchant behind and to the left of the player's start, at the dock's back edge: his
            // wares (a stack of bread, sold for gold at its price, and salted fish, bartered a tonic
            // each), his words and his quest.
            var merchant = new GameObject("Merchant");
            merchant.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            merchant.transform.position = new Vector3(-21.5f, 2.5f, -9.6f);
            merchant.AddComponent<BoxCollider>().size = new Vector3(0.8f, 2f, 0.4f);
            merchant.AddComponent<WorldInteractable>();
            var wares = merchant.AddComponent<MerchantItemContainer>();
            wares.moneyPrefab = gold;
            merchant.AddComponent<ItemTradeChart>().initialEntries = new[] {
                new ItemTradeChartEntry { itemPrefab = fish, tradeItemPrefabs = new[] { new ItemCount(GameItems.tonicPrefab, 1) } },
            };
            wares.ForceAddItem(Stock(bread, 5));
            wares.ForceAddItem(Stock(fish, 3));
            merchant.AddComponent<Merchant>().itemContainers = new ItemContainer[] { wares };
            GameQuests.MerchantWord(merchant.transform);

            // The trade window: the merchant's slots (MerchantSlot0... along y = 300), a quest button
            // and a close button.
            var windowGO = SceneUI.Panel("MerchantWindow", canvas, false);
            var ui = windowGO.AddComponent<MerchantUI>();
            ui.merchantContainerUI = SlotsUI(windowGO.transform);
            ui.questButton = SceneUI.ButtonObject("MerchantQuestButton", windowGO.transform, "Talk");
            SceneUI.ButtonObject("MerchantCloseButton", windowGO.transform, "Close").onClick.AddListener(ui.Hide);

            // The buy/sell count dialog.
            var inspectGO = SceneUI.Window("MerchantInspection", canvas, false);
            var inspect = inspectGO.AddComponent<MerchantItemInspectionUI>();
            var icon = new GameObject("MerchantInspectIcon");
            icon.transform.SetParent(inspectGO.transform, false);
            inspect.iconRawImage = icon.AddComponent<RawImage>();
            inspect.itemNameText = SceneUI.Label("MerchantInspectName", inspectGO.transform, string.Empty);
            inspect.priceText = SceneUI.Label("MerchantInspectPrice", inspectGO.transform, string.Empty);
            inspect.countText = SceneUI.Label("MerchantInspectCount", inspectGO.transform, string.Empty);
            var count = inspectGO.AddComponent<Count>();
            inspect.countScript = count;
            SceneUI.ButtonObject("MerchantCountUp", inspectGO.transform, "+").onClick.AddListener(count.Increment);
            SceneUI.ButtonObject("MerchantCountDown", inspectGO.transform, "-").onClick.AddListener(count.Decrement);
            var submit = SceneUI.ButtonObject("MerchantSubmitButton", inspectGO.transform, string.Empty);
            inspect.buttonLabelText = submit.GetComponentInChildren<Text>();
            submit.onClick.AddListener(inspect.Submit);
            SceneUI.ButtonObject("MerchantInspectClose", inspectGO.transform, "Cancel").onClick.AddListener(inspect.Hide);

            // A crate of bread by his stall, further left of the player's start, bought whole for 1 gold
            // after a yes; the purchase marks it collected in the save, so it stays bought after a load.
            var crate = new GameObject("BreadCrate");
            crate.transform.SetParent(merchant.transform.parent, false);
            crate.transform.position = new Vector3(-22.4f, 2.5f, -9f);
            crate.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.6f);
            crate.AddComponent<WorldInteractable>();
            var buyable = crate.AddComponent<BuyableInteractable>();
            buyable.price = 1;
            crate.AddComponent<StaticCollectable>().saveKey = "BreadCrate";
            var bought = new GameObject("CrateBought");
            bought.transform.SetParent(crate.transform, false);
            bought.AddComponent<GivePlayerItemsAction>().items = new[] { new ItemCount(bread, 10) };
            var mark = bought.AddComponent<SendMessageToGameObject>();
            mark.targetGameObject = crate;
            mark.message = "MarkDestroyed";
            buyable.purchaseActions = bought;
        }

        static Item Stock(GameObject prefab, int count) {
            var item = Object.Instantiate(prefab).GetComponent<Item>();
            item.stackSize = count;
            return item;
        }

        static Inventory Inventory0() {
            return GameScene.player.GetComponentInChildren<Inventory>();
        }

        static GameObject Plain(string name, int id, int maxStack, int price) {
            var item = GameItems.NewItem(GameScene.prefabs, name, id);
            item.maxStackSize = maxStack;
            item.price = price;
            return item.gameObject;
        }

        static ItemContainerUI SlotsUI(Transform parent) {
            var go = new GameObject("MerchantSlots");
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            var ui = go.AddComponent<ItemContainerUI>();
            ui.slots = new SlotUI[StallSlots];
            for (int i = 0; i < ui.slots.Length; i++) {
                var slot = new GameObject("MerchantSlot" + i);
                slot.transform.SetParent(go.transform, false);
                var rect = slot.AddComponent<RectTransform>();
                rect.sizeDelta = new Vector2(60, 60);
                rect.anchoredPosition = new Vector2(100 + 70 * i, 300);
                slot.AddComponent<Image>();
                var slotUI = slot.AddComponent<ItemSlotUI>();
                var image = new GameObject("MerchantSlot" + i + "Icon");
                image.transform.SetParent(slot.transform, false);
                slotUI.rawImageScript = image.AddComponent<RawImage>();
                slotUI.stackSizeText = SceneUI.Label("MerchantSlot" + i + "Count", slot.transform, string.Empty);
                ui.slots[i] = slotUI;
            }
            return ui;
        }
    }
}
