using System.Linq;
using UnityEngine;

namespace Play {
    /// <summary>
    /// Objects the player places, upgrades and item holders, and the campfire to rest at.
    /// A campfire kit lies flat on the dock just ahead of the player: picked up, then clicked in the
    /// pack, it places a campfire where the player looks (Fire1 places, Fire2/Cancel stops). The
    /// placed campfire is saved by its prefab saver, and resting at it (the rest window's RestButton)
    /// passes the hours chosen.
    /// </summary>
    public static class GameCamp {
        public const int CampfireKitID = 121;

        public static GameObject campfirePrefab;
        public static GameObject campfireKitPrefab;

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
            var table = Object.FindObjectOfType<PrefabRefTable>();
            if (table != null) {
                table.prefabs2 = (table.prefabs2 ?? new GameObject[0]).Concat(new[] { campfireKitPrefab }).ToArray();
            }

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
            // The rest speeds the clock up to restSpeed times the rest's length over the minutes a day
            // lasts; with the scene's day of a real minute, this much ends the rest on the hour chosen.
            campfire.restSpeed = 0.003f;
            campfire.fireLight = go.AddComponent<Light>();
            campfire.fireLight.range = 8;
            campfire.fire = go.AddComponent<ParticleEmitter>();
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
            item.icon = new Texture2D(1, 1);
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
