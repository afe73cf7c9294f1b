using UnityEngine;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// Objects the player places, upgrades and item holders, and the campfire and hammock to rest at.
    /// A campfire kit lies flat on the dock just ahead of the player: picked up, then clicked in the
    /// pack, it places a campfire where the player looks (Fire1 places, Fire2/Cancel stops). The
    /// placed campfire is saved by its prefab saver, and resting at it (the rest window's RestButton)
    /// passes the hours chosen. At the dock's end lie a boat rack (placed on the boat as an upgrade, it holds
    /// a tonic; held Interact at its frame takes it off again, back into the pack) and a float torch (placed
    /// on the water); a hammock a few steps ahead passes six hours, and firewood just past it is set down
    /// as a campfire where the player looks.
    /// </summary>
    public static class GameCamp {
        public const int CampfireKitID = 121;
        public const int BoatRackID = 122;
        public const int FloatTorchID = 123;
        public const int FirewoodID = 124;
        public const int BoatRackUpgradeID = 1;

        public static GameObject campfirePrefab;
        public static GameObject campfireKitPrefab;
        public static GameObject boatRackPrefab, floatTorchPrefab, firewoodPrefab;

        public static void Build() {
            var canvas = GameScene.canvas;
            if (Object.FindObjectOfType<UIMaster>() == null) {
                new GameObject("UIMaster").AddComponent<UIMaster>().uiElements = new UIElement[0];
            }

            // The placement hints.
            var help = SceneUI.Panel("HelpText", canvas, false);
            help.AddComponent<HelpText>().textUI = SceneUI.Label("HelpTextLabel", help.transform, string.Empty);

            BuildRestWindow(canvas);
            // Resting runs time fast through the clock's wait master, and watches how far the player
            // walks from the fire.
            var timeMaster = Object.FindObjectOfType<TimeMaster>().gameObject;
            if (timeMaster.GetComponent<WaitMaster>() == null) {
                timeMaster.AddComponent<WaitMaster>();
            }

            // Placed campfires are saved as a list by the saver of their prefab type.
            campfirePrefab = Campfire(GameScene.prefabs);
            var prefabMaster = new GameObject("PrefabMaster").AddComponent<PrefabMaster>();
            var saverGO = new GameObject("CampfireSaver");
            saverGO.transform.SetParent(prefabMaster.transform, false);
            var saver = saverGO.AddComponent<PrefabSaver>();
            saver.prefab = campfirePrefab;
            saver.prefabType = SavablePrefabs.Campfire;
            prefabMaster.savablePrefabItems.Add(new SavablePrefabItem { savablePrefab = SavablePrefabs.Campfire, prefabSaver = saverGO });

            campfireKitPrefab = CampfireKit(GameScene.prefabs, campfirePrefab);
            boatRackPrefab = BoatRack(canvas);
            floatTorchPrefab = FloatTorch(prefabMaster);

            // The kit on a shelf at eye height by the dock's right side, a few steps right of the
            // player, before a rock; a campfire placed on the rock's face stands on its ledge.
            var world = Object.FindObjectOfType<VirtualPosition>().transform;
            var pickup = new GameObject("CampfireKitPickup");
            pickup.transform.SetParent(world, false);
            pickup.transform.position = new Vector3(-15.5f, 2.8f, -6.5f);
            pickup.AddComponent<BoxCollider>().size = new Vector3(1.5f, 0.5f, 0.5f);
            pickup.AddComponent<WorldInteractable>();
            pickup.AddComponent<GiveItemOnInteract>().itemPrefab = campfireKitPrefab;
            var rock = new GameObject("CampRock");
            rock.transform.SetParent(world, false);
            rock.transform.position = new Vector3(-15.5f, 2.5f, -4.5f);
            rock.AddComponent<BoxCollider>().size = new Vector3(1.5f, 3f, 1f);

            // At the dock's end, on posts at eye height: a boat rack on the left, a float torch on the right.
            GameItems.Pickup("BoatRackPickup", new Vector3(-21.6f, 2.8f, 29), boatRackPrefab);
            GameItems.Pickup("FloatTorchPickup", new Vector3(-18.4f, 2.8f, 29), floatTorchPrefab);
            // Firewood on a post just past the hammock: clicked in the pack, a campfire goes where the player
            // looks, set down with Fire1 (Fire2 takes it back).
            firewoodPrefab = GameItems.NewItem(GameScene.prefabs, "Firewood", FirewoodID).gameObject;
            firewoodPrefab.GetComponent<Item>().hasClickEffect = true;
            var placeOnClick = firewoodPrefab.AddComponent<PlaceOnClick>();
            placeOnClick.prefab = campfirePrefab;
            placeOnClick.consumeOnEffect = false;
            GameItems.Pickup("FirewoodPickup", new Vector3(-18.2f, 2.8f, 3.4f), firewoodPrefab);

            // A hammock slung along the dock's right side, a few steps ahead: Interact there passes six hours.
            var hammock = new GameObject("Hammock");
            hammock.transform.SetParent(world, false);
            hammock.transform.position = new Vector3(-17.5f, 2.5f, 1.5f);
            hammock.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.5f, 2);
            hammock.AddComponent<WorldInteractable>();
            hammock.AddComponent<SparkActionOnInteract>();
            hammock.AddComponent<PassTimeAction>().hours = 6;
        }

        /// <summary>
        /// The boat rack: an upgrade put on the boat from the pack where the player looks. A tonic goes on its
        /// shelf and comes off again with Interact; Interact held a second at its frame takes the rack off,
        /// back into the pack. The boat saves its upgrades and what they hold.
        /// </summary>
        static GameObject BoatRack(Transform canvas) {
            var master = new GameObject("ObjectUpgradeMaster").AddComponent<ObjectUpgradeMaster>();
            master.upgradeSound = AudioClip.Create("Upgrade", 1, 1, 44100, false);
            master.removeUpgradeSound = AudioClip.Create("RemoveUpgrade", 1, 1, 44100, false);
            master.placementParticlePrefab = new GameObject("UpgradeParticles");
            master.placementParticlePrefab.transform.SetParent(GameScene.prefabs, false);
            master.upgradeReferenceTable = master.gameObject.AddComponent<PrefabRefTable>();

            // The ring that fills while Interact is held on something to take off.
            var ring = SceneUI.Panel("ProgressRing", canvas, true);
            var image = ring.AddComponent<Image>();
            image.material = new Material(Shader.Find("UI/Default"));
            image.enabled = false;
            ring.AddComponent<CircleProgressBar>().uiImage = image;

            var item = GameItems.NewItem(GameScene.prefabs, "Boat Rack", BoatRackID);
            item.hasClickEffect = true;

            var rack = new GameObject("BoatRackUpgrade");
            rack.transform.SetParent(GameScene.prefabs, false);
            var upgrade = rack.AddComponent<ObjectUpgrade>();
            upgrade.upgradeID = BoatRackUpgradeID;
            upgrade.slotTag = string.Empty;
            upgrade.associatedItemPrefab = item.gameObject;
            var frame = Part(rack, "RackFrame", new Vector3(0, 0.3f, 0), new Vector3(0.8f, 0.6f, 0.2f));
            frame.AddComponent<ButtonHoldWorldInteractable>();
            frame.AddComponent<RemovableUpgrade>().upgrade = upgrade;
            var shelf = Part(rack, "RackShelf", new Vector3(0, 1.2f, 0), new Vector3(0.4f, 0.4f, 0.4f));
            shelf.AddComponent<WorldInteractable>();
            var holder = shelf.AddComponent<SpecificItemHolder>();
            holder.itemPrefab = GameItems.tonicPrefab;
            holder.itemPosition = shelf.transform;
            upgrade.additionalSaveDataGO = shelf;
            master.upgradeReferenceTable.prefabs2 = new[] { rack };

            var preview = new GameObject("BoatRackPreview");
            preview.transform.SetParent(GameScene.prefabs, false);
            preview.AddComponent<MeshRenderer>();
            var place = item.gameObject.AddComponent<PlayerPlaceUpgrade>();
            place.upgradePrefab = rack;
            place.referenceModel = preview;
            place.maxDistance = 5;
            place.dontSpawnPrefab = true;
            item.gameObject.AddComponent<PlaceObjectOnClick>().consumeOnEffect = false;
            return item.gameObject;
        }

        /// <summary>
        /// The float torch: placed from the pack on the water where the player looks, and saved where it
        /// floats by the saver of torches.
        /// </summary>
        static GameObject FloatTorch(PrefabMaster prefabMaster) {
            var torch = new GameObject("FloatTorch");
            torch.transform.SetParent(GameScene.prefabs, false);
            torch.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1, 0.5f);
            torch.AddComponent<Light>().range = 6;
            torch.AddComponent<RotPosSavable>().prefab = SavablePrefabs.Torch;
            torch.AddComponent<VirtualPositionGameObject>();
            var saverGO = new GameObject("TorchSaver");
            saverGO.transform.SetParent(prefabMaster.transform, false);
            var saver = saverGO.AddComponent<PrefabSaver>();
            saver.prefab = torch;
            saver.prefabType = SavablePrefabs.Torch;
            prefabMaster.savablePrefabItems.Add(new SavablePrefabItem { savablePrefab = SavablePrefabs.Torch, prefabSaver = saverGO });

            var item = GameItems.NewItem(GameScene.prefabs, "Float Torch", FloatTorchID);
            item.hasClickEffect = true;
            var preview = new GameObject("FloatTorchPreview");
            preview.transform.SetParent(GameScene.prefabs, false);
            preview.AddComponent<MeshRenderer>();
            var place = item.gameObject.AddComponent<PlayerPlaceWaterObject>();
            place.prefab = torch;
            place.referenceModel = preview;
            place.maxDistance = 20;
            // The torch leaves the pack once placed, not when placing starts.
            item.gameObject.AddComponent<PlaceObjectOnClick>().consumeOnEffect = false;
            return item.gameObject;
        }

        static GameObject Part(GameObject parent, string name, Vector3 localPosition, Vector3 size) {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = localPosition;
            go.AddComponent<BoxCollider>().size = size;
            return go;
        }

        /// <summary>
        /// The rest window: the hours (RestCount, RestMoreButton, RestLessButton), RestButton and
        /// RestUntilButton, wired as the inspector would.
        /// </summary>
        static void BuildRestWindow(Transform canvas) {
            var window = SceneUI.Window("RestWindow", canvas, false);
            var rest = window.AddComponent<RestInspectionUI>();
            rest.countScript = window.AddComponent<Count>();
            rest.countText = SceneUI.Label("RestCount", window.transform, string.Empty);
            var more = SceneUI.ButtonObject("RestMoreButton", window.transform, "+");
            more.onClick.AddListener(rest.countScript.Increment);
            var less = SceneUI.ButtonObject("RestLessButton", window.transform, "-");
            less.onClick.AddListener(rest.countScript.Decrement);
            var restButton = SceneUI.ButtonObject("RestButton", window.transform, "Rest");
            restButton.onClick.AddListener(rest.RestButtonPressed);
            var until = SceneUI.ButtonObject("RestUntilButton", window.transform, "Rest Until Sunset");
            rest.restUntilButtonText = until.GetComponentInChildren<UnityEngine.UI.Text>();
            until.onClick.AddListener(rest.RestUntilButtonPressed);
        }

        /// <summary>A campfire to rest at, burning for a while once lit, saved where it stands.</summary>
        static GameObject Campfire(Transform holder) {
            var go = new GameObject("Campfire");
            go.transform.SetParent(holder, false);
            go.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.4f, 0.8f);
            go.AddComponent<WorldInteractable>();
            var campfire = go.AddComponent<Campfire>();
            campfire.hoursDuration = 24;
            campfire.fireLight = go.AddComponent<Light>();
            campfire.fireLight.range = 8;
            campfire.fire = go.AddComponent<ParticleEmitter>();
            // Carried where the player looks while set down from firewood.
            go.AddComponent<PlacableObject>();
            // Kept at its place in the world when the world recentres on the player.
            go.AddComponent<VirtualPositionGameObject>();
            var savable = go.AddComponent<CampfireSavable>();
            savable.prefab = SavablePrefabs.Campfire;
            savable.campfire = campfire;
            return go;
        }

        /// <summary>
        /// The kit: clicked in the pack it starts placing a campfire, shown meanwhile by a plain
        /// preview model.
        /// </summary>
        static GameObject CampfireKit(Transform holder, GameObject campfire) {
            var go = new GameObject("Campfire Kit");
            go.transform.SetParent(holder, false);
            var item = go.AddComponent<Item>();
            item.id = CampfireKitID;
            item.title = "Campfire Kit";
            item.flareText = string.Empty;
            item.icon = new Texture2D(1, 1) { name = item.title };
            item.childSaveData = new GameObject[0];
            item.hasClickEffect = true;

            var preview = new GameObject("CampfirePreview");
            preview.transform.SetParent(holder, false);
            preview.AddComponent<MeshRenderer>();

            var place = go.AddComponent<PlayerPlaceObject>();
            place.prefab = campfire;
            place.referenceModel = preview;
            place.maxDistance = 5;
            place.offset = new Vector3(0, 0, -0.5f);
            // The kit leaves the pack once the campfire is placed, not when placing starts.
            go.AddComponent<PlaceObjectOnClick>().consumeOnEffect = false;
            return go;
        }
    }
}
