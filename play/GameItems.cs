using UnityEngine;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// The items the player collects, holds, uses and eats, and the inventory windows.
    /// </summary>
    public static class GameItems {
        public const int BerriesID = 101;
        public const int SwordID = 102;
        public const int TonicID = 103;

        /// <summary>The item prefabs, under the scene's prefab holder.</summary>
        public static GameObject berriesPrefab;
        public static GameObject swordPrefab;
        public static GameObject tonicPrefab;

        public static void Build() {
            new GameObject("ItemMaster").AddComponent<ItemMaster>().rarityColors = new ItemRarityColor[0];
            new GameObject("ItemUIMaster").AddComponent<ItemUIMaster>();
            new GameObject("HotkeyMaster").AddComponent<HotkeyMaster>();
            if (Object.FindObjectOfType<MouseMaster>() == null) {
                new GameObject("MouseMaster").AddComponent<MouseMaster>();
            }

            berriesPrefab = Berries(GameScene.prefabs);
            swordPrefab = Sword(GameScene.prefabs);
            tonicPrefab = Tonic(GameScene.prefabs);
            var table = new GameObject("ItemReferenceTable").AddComponent<PrefabRefTable>();
            table.prefabs2 = new[] { berriesPrefab, swordPrefab, tonicPrefab };
            var saveMaster = Object.FindObjectOfType<SaveMaster>();
            if (saveMaster.itemReferenceTable == null) {
                saveMaster.itemReferenceTable = table;
            }

            var player = GameScene.player;
            // The hand plays the swing clips the held items start.
            player.GetComponent<Player>().hand.gameObject.AddComponent<Animation>();
            player.AddComponent<PlayerWorldInteraction>().interactDistance = 3f;

            var inventory = BuildInventory(player.transform);
            BuildWindows(inventory);

            // A new game starts with a sword and a tonic in the pack; the kit is carried by the player.
            var initial = new GameObject("InitialItems");
            initial.transform.SetParent(player.transform, false);
            initial.AddComponent<AddInitialItemsToInventory>();
            Object.Instantiate(swordPrefab).transform.SetParent(initial.transform, false);
            Object.Instantiate(tonicPrefab).transform.SetParent(initial.transform, false);

            // Berries on a shelf at eye height by the dock's left side, a few steps left of the player, one
            // behind the other.
            Pickup("BerriesPickup", new Vector3(-24.5f, 2.8f, -6.5f));
            Pickup("BerriesPickup2", new Vector3(-24.5f, 2.8f, -5.5f));

            // A practice target for the sword, further along the dock's left side.
            var dummy = new GameObject("TrainingDummy");
            dummy.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            dummy.transform.position = new Vector3(-27f, 2.5f, -6.8f);
            dummy.AddComponent<BoxCollider>().size = new Vector3(0.6f, 2f, 0.6f);
            var stats = dummy.AddComponent<UnitStats>();
            stats.initialStats = new[] {
                new UnitStatValue(UnitStat.MaxHealth, 100),
                new UnitStatValue(UnitStat.Health, 100),
            };
            dummy.AddComponent<GameUnit>().unitStats = stats;
        }

        /// <summary>
        /// The inventory lives on the player: the pack (inactive items) and the equipped items.
        /// </summary>
        static Inventory BuildInventory(Transform player) {
            var go = new GameObject("Inventory");
            go.transform.SetParent(player, false);
            var inventory = go.AddComponent<Inventory>();
            var pack = new GameObject("Pack");
            pack.transform.SetParent(go.transform, false);
            var inactive = pack.AddComponent<InactiveItemsContainer>();
            inactive.SavePrefixTag = "InventoryPack";
            var equippedGO = new GameObject("Equipped");
            equippedGO.transform.SetParent(go.transform, false);
            var active = equippedGO.AddComponent<ActiveItemsContainer>();
            active.SavePrefixTag = "InventoryEquipped";
            active.transferContainer = inactive;
            inventory.inactiveItemContainer = inactive;
            inventory.activeItemContainer = active;
            inventory.inactiveContainers = new ItemContainer[] { inactive };
            return inventory;
        }

        /// <summary>
        /// The inventory window on its own canvas, where the mouse reaches it: the pack's slots
        /// (InventorySlot0... along y = 100) and the equipped slots (EquippedSlot0... along y = 200), each
        /// 60 wide from x = 100 every 70. A click uses the item, a right click inspects it; the inspection
        /// window can destroy it.
        /// </summary>
        static void BuildWindows(Inventory inventory) {
            // The game's UI input module, so the mouse's buttons reach the slots under it.
            var eventSystem = Object.FindObjectOfType<UnityEngine.EventSystems.EventSystem>();
            if (eventSystem.GetComponent<UnityEngine.EventSystems.BaseInputModule>() == null) {
                eventSystem.gameObject.AddComponent<SaltInputModule>();
            }
            var canvasGO = new GameObject("InventoryCanvas");
            canvasGO.AddComponent<Canvas>();
            canvasGO.AddComponent<GraphicRaycaster>();
            var window = SceneUI.Panel("InventoryWindow", canvasGO.transform, true);
            window.AddComponent<InventoryUI>().initialState = true;
            var packUI = ContainerUI("PackUI", window.transform, "InventorySlot", 6, 100);
            packUI.initialItemContainer = inventory.inactiveItemContainer;
            var equippedUI = ContainerUI("EquippedUI", window.transform, "EquippedSlot", 2, 200);
            equippedUI.initialItemContainer = inventory.activeItemContainer;

            var inspectGO = SceneUI.Window("ItemInspection", canvasGO.transform, false);
            var inspect = inspectGO.AddComponent<ItemInspectionWindow>();
            var icon = new GameObject("InspectIcon");
            icon.transform.SetParent(inspectGO.transform, false);
            inspect.iconRawImage = icon.AddComponent<RawImage>();
            inspect.itemNameText = SceneUI.Label("InspectName", inspectGO.transform, string.Empty);
            inspect.itemDescriptionText = SceneUI.Label("InspectDescription", inspectGO.transform, string.Empty);
            inspect.containerUIs = new[] { packUI, equippedUI };
            var destroy = SceneUI.ButtonObject("DestroyItemButton", inspectGO.transform, "Destroy");
            destroy.onClick.AddListener(inspect.DestroyItem);
        }

        /// <summary>
        /// A row of item slots (slotName0, slotName1...) at height y that shows one container.
        /// </summary>
        public static ItemContainerUI ContainerUI(string name, Transform parent, string slotName, int count, float y) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            var ui = go.AddComponent<ItemContainerUI>();
            ui.slots = new SlotUI[count];
            for (int i = 0; i < count; i++) {
                var slot = new GameObject(slotName + i);
                slot.transform.SetParent(go.transform, false);
                var rect = slot.AddComponent<RectTransform>();
                rect.sizeDelta = new Vector2(60, 60);
                rect.anchoredPosition = new Vector2(100 + 70 * i, y);
                slot.AddComponent<Image>();
                var slotUI = slot.AddComponent<ItemSlotUI>();
                var image = new GameObject(slotName + i + "Icon");
                image.transform.SetParent(slot.transform, false);
                slotUI.rawImageScript = image.AddComponent<RawImage>();
                slotUI.stackSizeText = SceneUI.Label(slotName + i + "Count", slot.transform, string.Empty);
                ui.slots[i] = slotUI;
            }
            return ui;
        }

        /// <summary>
        /// A plain item prefab under the holder: its title is its name, with a blank icon.
        /// </summary>
        public static Item NewItem(Transform holder, string name, int id) {
            var go = new GameObject(name);
            go.transform.SetParent(holder, false);
            var item = go.AddComponent<Item>();
            item.id = id;
            item.title = name;
            item.flareText = string.Empty;
            item.icon = new Texture2D(1, 1);
            item.childSaveData = new GameObject[0];
            return item;
        }

        /// <summary>Food: a stack of berries, each eaten for 10 food.</summary>
        static GameObject Berries(Transform holder) {
            var item = NewItem(holder, "Berries", BerriesID);
            item.maxStackSize = 20;
            item.hasClickEffect = true;
            item.gameObject.AddComponent<StaminaOnClick>().normalStamina = 10;
            return item.gameObject;
        }

        /// <summary>
        /// An item held in the right hand, with its model (name + "Model") under it.
        /// </summary>
        static HandheldItem Handheld(Transform holder, string name, int id) {
            var item = NewItem(holder, name, id);
            item.canActivate = true;
            item.tags.Add(ItemTag.MainHand);
            var handheld = item.gameObject.AddComponent<HandheldItem>();
            handheld.handType = HandType.RightHand;
            handheld.audioSources = new AudioSource[0];
            handheld.localHandPosition = new Vector3(0.3f, -0.3f, 0.5f);
            var model = new GameObject(name + "Model");
            model.transform.SetParent(item.transform, false);
            handheld.model = model.transform;
            return handheld;
        }

        /// <summary>
        /// A melee weapon held in the right hand: its model swings on Fire1, and the blade's cast
        /// point hits what it passes through during the swing's damage period.
        /// </summary>
        static GameObject Sword(Transform holder) {
            var handheld = Handheld(holder, "Sword", SwordID);
            var item = handheld.GetComponent<Item>();
            var model = handheld.model.gameObject;
            var controller = model.AddComponent<HandheldActionController>();
            controller.handType = HandType.RightHand;
            controller.handheldItem = handheld;

            var swingGO = new GameObject("Swing");
            swingGO.transform.SetParent(model.transform, false);
            var swing = swingGO.AddComponent<HandheldSwingAnimation>();
            swing.clip = SwingClip();
            swing.staminaCost = 10;
            swing.hitMessage = new HitMessage();
            swing.hitMessage.components.Add(new HitMessageComponent(HitMessageTag.Slash, 20));
            controller.action1Swing = swing;

            var blade = new GameObject("BladeTip");
            blade.transform.SetParent(model.transform, false);
            blade.transform.localPosition = new Vector3(0, 0, 0.8f);
            blade.AddComponent<CastCollider>();
            return item.gameObject;
        }

        /// <summary>
        /// A drink held in the right hand: on Fire1 the hand lifts it to the lips, its effect (10
        /// strength for a minute) passes to the player, and the emptied bottle is gone.
        /// </summary>
        static GameObject Tonic(Transform holder) {
            var handheld = Handheld(holder, "Tonic", TonicID);
            var item = handheld.GetComponent<Item>();
            var model = handheld.model.gameObject;
            var drink = model.AddComponent<HandheldDrinkable>();
            drink.handType = HandType.RightHand;
            drink.handheldItem = handheld;
            drink.DrinkLocation = new Vector3(0, -0.1f, 0.2f);
            drink.DrinkRotation = new Vector3(-60, 0, 0);
            var buff = model.AddComponent<BuffStats>();
            buff.duration = 60;
            buff.tickLength = 1;
            buff.statBuffs = new[] { new UnitStatValue(UnitStat.Strength, 10) };
            return item.gameObject;
        }

        /// <summary>
        /// The swing: the hand sweeps from right to left across the view, and can hit in the middle of it.
        /// </summary>
        static AnimationClip SwingClip() {
            var clip = new AnimationClip { name = "SwordSwing", length = 0.5f };
            clip.SetCurve("", typeof(Transform), "localPosition.x", new AnimationCurve(new Keyframe(0, 0.6f), new Keyframe(0.5f, -0.6f)));
            clip.SetCurve("", typeof(Transform), "localPosition.y", new AnimationCurve(new Keyframe(0, -0.3f), new Keyframe(0.5f, -0.3f)));
            clip.SetCurve("", typeof(Transform), "localPosition.z", new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(0.5f, 0.5f)));
            clip.AddEvent(new AnimationEvent { time = 0.1f, functionName = "StartDamagePeriod" });
            clip.AddEvent(new AnimationEvent { time = 0.45f, functionName = "EndDamagePeriod" });
            return clip;
        }

        static void Pickup(string name, Vector3 position) {
            var go = new GameObject(name);
            // Part of the world, so it moves with it when the world recentres.
            go.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            go.transform.position = position;
            go.AddComponent<BoxCollider>().size = new Vector3(1f, 0.5f, 0.5f);
            go.AddComponent<WorldInteractable>();
            go.AddComponent<GiveItemOnInteract>().itemPrefab = berriesPrefab;
        }
    }
}
