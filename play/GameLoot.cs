using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// Containers and bodies to loot, and the loot window.
    /// </summary>
    public static class GameLoot {
        public const int CoinsID = 350;
        public const int RopeID = 351;
        public const int GemID = 352;

        public static void Build() {
            var coins = LootItemPrefab("Coins", CoinsID, 50);
            var rope = LootItemPrefab("Rope", RopeID, 0);
            var gem = LootItemPrefab("Gem", GemID, 0);
            BuildWindow();

            // A sea chest at eye height by the dock's right edge, a long walk right of the player. Its loot
            // is rolled the first time it is opened: two draws weighted 3 to 1 between a few coins and a
            // rope, then one even draw between a gem and a rope, so it always holds two things or more.
            // It is kept as it was left: once opened it is never rolled again, and what is left in it is
            // saved.
            var chest = new GameObject("SeaChest");
            chest.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            chest.transform.position = new Vector3(-13f, 2.8f, -6.5f);
            chest.AddComponent<BoxCollider>().size = new Vector3(1f, 0.6f, 0.5f);
            chest.AddComponent<WorldInteractable>();
            chest.AddComponent<SavableItemContainer>().SavePrefixTag = "SeaChest";
            var lootable = chest.AddComponent<StaticLootableObject>();
            lootable.saveKey = "SeaChest";
            lootable.lootGroups = new List<LootGroup> {
                new LootGroup {
                    count = 2,
                    items = new List<LootItem> {
                        new LootItem { prefab = coins, chance = 3, minStackSize = 3, maxStackSize = 8 },
                        new LootItem { prefab = rope, chance = 1 },
                    },
                },
                new LootGroup {
                    items = new List<LootItem> {
                        new LootItem { prefab = gem, chance = 1 },
                        new LootItem { prefab = rope, chance = 1 },
                    },
                },
            };

            // A barrel on the dock's back edge behind the sea chest, a saved container filled with fixed
            // items (a rope and five coins) when a new game first loads, and kept as it was left: Interact
            // opens the loot window on them.
            var barrel = new GameObject("Barrel");
            barrel.transform.SetParent(chest.transform.parent, false);
            barrel.transform.position = new Vector3(-13f, 1.5f, -9.5f);
            barrel.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1f, 0.6f);
            barrel.AddComponent<WorldInteractable>();
            var stores = barrel.AddComponent<SavableItemContainer>();
            stores.SavePrefixTag = "Barrel";
            barrel.AddComponent<LootWindowOnInteract>();
            var fill = new GameObject("BarrelFill");
            fill.SetActive(false);
            fill.transform.SetParent(barrel.transform, false);
            // The items go in once the islands are in, after the barrel has loaded, so the barrel saves
            // them as they go in, as the pack saves its first items.
            fill.AddComponent<SparkActionOnIslandGenComplete>();
            var items = new GameObject("BarrelItems");
            items.SetActive(false);
            items.transform.SetParent(fill.transform, false);
            fill.AddComponent<ActivateGameObjectAction>().target = items;
            items.AddComponent<AddChildItemsToContainer>().ic = stores;
            Object.Instantiate(rope).transform.SetParent(items.transform, false);
            var purse = Object.Instantiate(coins);
            purse.GetComponent<Item>().stackSize = 5;
            purse.transform.SetParent(items.transform, false);
            Object.FindObjectOfType<SaveMaster>().newGameFirstLoadActions.AddComponent<ActivateGameObjectAction>().target = fill;
        }

        /// <summary>
        /// The loot window on its own canvas: the shown container's slots (LootSlot0... along y = 300, a
        /// click takes that item into the pack), the Loot All button and the close button.
        /// </summary>
        static void BuildWindow() {
            var canvasGO = new GameObject("LootCanvas");
            canvasGO.AddComponent<Canvas>();
            canvasGO.AddComponent<GraphicRaycaster>();
            var window = SceneUI.Panel("LootWindow", canvasGO.transform, false);
            var lootUI = window.AddComponent<LootUI>();
            lootUI.containerUI = GameItems.ContainerUI("LootContainerUI", window.transform, "LootSlot", 4, 300);

            var lootAll = SceneUI.ButtonObject("LootAllButton", window.transform, "Loot All");
            lootAll.gameObject.AddComponent<LootAllAction>();
            lootAll.onClick.AddListener(lootAll.gameObject.AddComponent<ActionSparker>().SparkAction);
            SceneUI.ButtonObject("LootCloseButton", window.transform, "Close").onClick.AddListener(lootUI.Hide);
        }

        static GameObject LootItemPrefab(string name, int id, int maxStack) {
            var item = GameItems.NewItem(GameScene.prefabs, name, id);
            item.maxStackSize = maxStack;
            return item.gameObject;
        }
    }
}
