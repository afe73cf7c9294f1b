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
        public const int BowID = 104;
        public const int ArrowsID = 105;
        public const int ThrowingAxeID = 106;
        public const int TorchID = 107;
        public const int SalveID = 108;

        /// <summary>The pack window's slots, one for each place in the pack.</summary>
        public const int PackSlots = 24;

        /// <summary>The item prefabs, under the scene's prefab holder.</summary>
        public static GameObject berriesPrefab;
        public static GameObject tonicPrefab;
        /// <summary>Money: the stackable gold item (id 58) that Inventory.money counts, one prefab for all who pay it.</summary>
        public static GameObject goldPrefab;

        public static void Build() {
            new GameObject("ItemMaster").AddComponent<ItemMaster>().rarityColors = new ItemRarityColor[0];
            new GameObject("ItemUIMaster").AddComponent<ItemUIMaster>();
            new GameObject("HotkeyMaster").AddComponent<HotkeyMaster>();
            if (Object.FindObjectOfType<MouseMaster>() == null) {
                new GameObject("MouseMaster").AddComponent<MouseMaster>();
            }

            berriesPrefab = Berries(GameScene.prefabs);
            var swordPrefab = Sword(GameScene.prefabs);
            tonicPrefab = Tonic(GameScene.prefabs);
            var gold = NewItem(GameScene.prefabs, "Gold", GameQuests.GoldID);
            gold.maxStackSize = 1000;
            gold.price = 1;
            goldPrefab = gold.gameObject;
            var arrowsPrefab = Arrows(GameScene.prefabs);
            var bowPrefab = Bow(GameScene.prefabs, ArrowCount());
            var throwingAxePrefab = ThrowingAxe(GameScene.prefabs);
            var torchPrefab = Torch(GameScene.prefabs);
            var salvePrefab = Salve(GameScene.prefabs);
            var table = new GameObject("ItemReferenceTable").AddComponent<PrefabRefTable>();
            table.prefabs2 = new GameObject[0];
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

            // A new game starts with a sword, a tonic, a bow with 5 arrows, 3 throwing axes and 2 salves
            // in the pack; the kit is carried by the player.
            var initial = new GameObject("InitialItems");
            initial.transform.SetParent(player.transform, false);
            initial.AddComponent<AddInitialItemsToInventory>();
            Kit(initial.transform, swordPrefab, 1);
            Kit(initial.transform, tonicPrefab, 1);
            Kit(initial.transform, bowPrefab, 1);
            Kit(initial.transform, arrowsPrefab, 5);
            Kit(initial.transform, throwingAxePrefab, 3);
            Kit(initial.transform, salvePrefab, 2);

            // Berries on a shelf at eye height by the dock's left side, a few steps left of the player, one
            // behind the other.
            Pickup("BerriesPickup", new Vector3(-24.5f, 2.8f, -6.5f), berriesPrefab);
            Pickup("BerriesPickup2", new Vector3(-24.5f, 2.8f, -5.5f), berriesPrefab);

            // A practice target for the sword, further along the dock's left side.
            Target("TrainingDummy", new Vector3(-27f, 2.5f, -6.8f), new Vector3(0.6f, 2f, 0.6f));

            // A target for the bow and the axes, far ahead of the shelf along the dock's left side.
            Target("ArcheryTarget", new Vector3(-23.5f, 2.5f, 2f), new Vector3(1.2f, 2f, 0.4f));

            // A berry bush in a planter ahead of the player that gives its loot once, and a torch in its
            // bracket a few steps left, taken into the pack. Both are reached by the look but walked
            // through, as the ways along the dock run by them.
            var bush = WorldThing("BerryBush", new Vector3(-20f, 2.8f, -5.5f));
            bush.GetComponent<BoxCollider>().isTrigger = true;
            bush.AddComponent<Lootable>().lootGroups = new System.Collections.Generic.List<LootGroup> {
                new LootGroup { items = new System.Collections.Generic.List<LootItem> {
                    new LootItem { prefab = berriesPrefab, minStackSize = 3, maxStackSize = 3 },
                } },
            };
            bush.AddComponent<GiveLootOnInteract>();
            var bracket = WorldThing("TorchBracket", new Vector3(-22f, 2.8f, -6.5f));
            bracket.GetComponent<BoxCollider>().isTrigger = true;
            var torch = Object.Instantiate(torchPrefab);
            torch.SetActive(false);
            torch.transform.SetParent(bracket.transform, false);
            torch.AddComponent<AddToInventory>().waitForLoadComplete = false;
            bracket.AddComponent<SparkActionOnInteract>();
            var take = bracket.AddComponent<InstantiatePrefabAction>();
            take.prefab = torch;
            bracket.AddComponent<DestroyGameObjectAction>();
        }

        static void Kit(Transform kit, GameObject prefab, int count) {
            var item = Object.Instantiate(prefab);
            item.transform.SetParent(kit, false);
            if (count > 1) {
                item.AddComponent<InitialItemStacksize>().stackSize = count;
            }
        }

        /// <summary>
        /// A thing at eye height that the player interacts with, part of the world, so it moves with it
        /// when the world recentres.
        /// </summary>
        static GameObject WorldThing(string name, Vector3 position) {
            var go = new GameObject(name);
            go.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            go.transform.position = position;
            go.AddComponent<BoxCollider>().size = new Vector3(1f, 0.5f, 0.5f);
            go.AddComponent<WorldInteractable>();
            return go;
        }

        static void Target(string name, Vector3 position, Vector3 size) {
            var target = new GameObject(name);
            target.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            target.transform.position = position;
            target.AddComponent<BoxCollider>().size = size;
            var stats = target.AddComponent<UnitStats>();
            stats.initialStats = new[] {
                new UnitStatValue(UnitStat.MaxHealth, 100),
                new UnitStatValue(UnitStat.Health, 100),
            };
            target.AddComponent<GameUnit>().unitStats = stats;
        }

        /// <summary>
        /// Called once every part of the scene has built its items: the item reference table, that a
        /// load finds the saved items by, holds every item prefab under the scene's prefab holder.
        /// </summary>
        public static void FillItemTable() {
            var table = Object.FindObjectOfType<SaveMaster>().itemReferenceTable;
            var items = new System.Collections.Generic.List<GameObject>();
            foreach (Transform prefab in GameScene.prefabs) {
                if (prefab.GetComponent<Item>() != null) {
                    items.Add(prefab.gameObject);
                }
            }
            table.prefabs2 = items.ToArray();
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
            inactive.SavePrefixTag = "InactiveItems";
            var equippedGO = new GameObject("Equipped");
            equippedGO.transform.SetParent(go.transform, false);
            var active = equippedGO.AddComponent<ActiveItemsContainer>();
            active.SavePrefixTag = "ActiveItems";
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
            var packUI = ContainerUI("PackUI", window.transform, "InventorySlot", PackSlots, 100);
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
                // The count is drawn over the slot, and the pointer passes through it.
                slotUI.stackSizeText.raycastTarget = false;
                ui.slots[i] = slotUI;
            }
            return ui;
        }

        /// <summary>
        /// A plain item prefab under the holder: its title is its name, with a blank icon named after it.
        /// </summary>
        public static Item NewItem(Transform holder, string name, int id) {
            var go = new GameObject(name);
            go.transform.SetParent(holder, false);
            var item = go.AddComponent<Item>();
            item.id = id;
            item.title = name;
            item.flareText = string.Empty;
            item.icon = new Texture2D(1, 1) { name = name };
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
        public static HandheldItem Handheld(Transform holder, string name, int id) {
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
            SceneUI.EffectIcon(model, "Strength", "10 strength for a minute");
            return item.gameObject;
        }

        /// <summary>
        /// Arrows, stacked 20 to a slot: equipped, the bow notches them. Each points at the arrow that
        /// flies, which hits with 15 pierce and can be picked up again where it sticks.
        /// </summary>
        static GameObject Arrows(Transform holder) {
            var item = NewItem(holder, "Arrows", ArrowsID);
            item.maxStackSize = 20;
            item.canActivate = true;
            item.tags.Add(ItemTag.Arrow);
            var arrow = new GameObject("Arrow");
            arrow.transform.SetParent(holder, false);
            arrow.AddComponent<CastCollider>();
            var script = arrow.AddComponent<Arrow>();
            script.hitMessage = Hit(HitMessageTag.Pierce, 15);
            script.itemPrefab = item.gameObject;
            script.retrievableChance = 1;
            item.gameObject.AddComponent<PrefabReference>().prefab = arrow;
            return item.gameObject;
        }

        /// <summary>
        /// A bow held in the right hand: Fire1 raises it to the eye and draws the notched arrow, and its
        /// release shoots it; while it is equipped the HUD counts the equipped arrows.
        /// </summary>
        static GameObject Bow(Transform holder, GameObject arrowCount) {
            var handheld = Handheld(holder, "Bow", BowID);
            var model = handheld.model.gameObject;
            model.AddComponent<AudioSource>();
            model.AddComponent<Animator>();
            var bow = model.AddComponent<HandheldBow>();
            bow.handType = HandType.RightHand;
            bow.handheldItem = handheld;
            bow.aimingPosition = new Vector3(0, -0.2f, 0.5f);
            bow.baseArrowSpeed = 2000;
            bow.arrowHitMessageAddition = new HitMessage();
            bow.arrowNotchPoint = Child(model.transform, "Notch", new Vector3(0, 0, -0.2f));
            bow.arrowRestPoint = Child(model.transform, "Rest", new Vector3(0, 0, 0.2f));
            handheld.gameObject.AddComponent<ActivateGameObjectWhileEquipped>().targetGO = arrowCount;
            return handheld.gameObject;
        }

        /// <summary>The HUD's count of the equipped arrows, shown while the bow is equipped.</summary>
        static GameObject ArrowCount() {
            var go = new GameObject("ArrowCount");
            go.transform.SetParent(GameObject.Find("HUD").transform, false);
            go.SetActive(false);
            go.AddComponent<CanvasGroup>();
            go.AddComponent<ArrowCountGUI>().arrowCountText = SceneUI.Label("ArrowCountText", go.transform, "0");
            return go;
        }

        /// <summary>
        /// Throwing axes, 3 to a stack, held in the right hand: Fire1 held draws the hand back, and let
        /// go, an axe flies along the view, harder the longer it was held; it hits with 25 axe and can be
        /// picked up again where it sticks.
        /// </summary>
        static GameObject ThrowingAxe(Transform holder) {
            var handheld = Handheld(holder, "Throwing Axe", ThrowingAxeID);
            var item = handheld.GetComponent<Item>();
            item.maxStackSize = 3;
            var throwable = handheld.model.gameObject.AddComponent<HandheldThrowable>();
            throwable.handType = HandType.RightHand;
            throwable.handheldItem = handheld;
            throwable.throwPos = new Vector3(0.3f, 0f, 0.1f);
            throwable.maxThrowForce = 1500;

            var axe = new GameObject("ThrownAxe");
            axe.transform.SetParent(holder, false);
            axe.AddComponent<Rigidbody>();
            axe.AddComponent<CastCollider>();
            var flight = axe.AddComponent<Arrow>();
            flight.shootOnStart = true;
            flight.hitMessage = Hit(HitMessageTag.Axe, 25);
            flight.itemPrefab = item.gameObject;
            flight.retrievableChance = 1;
            throwable.prefab = axe;
            return item.gameObject;
        }

        /// <summary>
        /// A torch held in the right hand: equipped, its flame is lit and burns down over 4 game hours
        /// on its timer, which is kept with the item when the game is saved.
        /// </summary>
        static GameObject Torch(Transform holder) {
            var handheld = Handheld(holder, "Torch", TorchID);
            var item = handheld.GetComponent<Item>();
            var model = handheld.model.gameObject;
            var held = model.AddComponent<HandheldModel>();
            held.handType = HandType.RightHand;
            held.handheldItem = handheld;
            var torch = model.AddComponent<Torch>();
            torch.hoursDuration = 4;
            torch.torchLight = Child(model.transform, "Flame", new Vector3(0, 0.3f, 0)).gameObject.AddComponent<Light>();
            model.AddComponent<TorchDescription>().torch = torch;
            item.childSaveData = new[] { model };
            return item.gameObject;
        }

        /// <summary>A salve, 5 to a stack: a click rubs one in, which gives the player 10 armor for a minute.</summary>
        static GameObject Salve(Transform holder) {
            var item = NewItem(holder, "Salve", SalveID);
            item.maxStackSize = 5;
            item.hasClickEffect = true;
            item.gameObject.AddComponent<ApplyEffectOnClick>().successMessage = "The salve hardens your skin";
            var effect = Child(item.transform, "Armored", Vector3.zero).gameObject.AddComponent<PlayerStatDurationEffect>();
            effect.statChanges = new[] { new UnitStatValue(UnitStat.Armor, 10) };
            effect.duration = 60;
            SceneUI.EffectIcon(effect.gameObject, "Armored", "10 armor for a minute");
            return item.gameObject;
        }

        static Transform Child(Transform parent, string name, Vector3 localPosition) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.transform.localPosition = localPosition;
            return go.transform;
        }

        public static HitMessage Hit(HitMessageTag tag, float power) {
            var hit = new HitMessage();
            hit.components.Add(new HitMessageComponent(tag, power));
            return hit;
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

        public static void Pickup(string name, Vector3 position, GameObject itemPrefab) {
            WorldThing(name, position).AddComponent<GiveItemOnInteract>().itemPrefab = itemPrefab;
        }
    }
}
