using UnityEngine;

namespace Play {
    /// <summary>
    /// Boats: placed, boarded, sailed, steered and floating.
    /// </summary>
    public static class GameBoats {
        public const int BoatID = 201;

        /// <summary>Where a new game's boat lies: in the water just past the dock's end, bow to the open sea.</summary>
        public static readonly Vector3 BoatStart = new Vector3(-20, 0.1f, 34);

        public static GameObject boatItemPrefab, boatPrefab;

        public static void Build() {
            var holder = GameScene.prefabs;
            boatPrefab = BoatPrefab(holder);

            var itemGO = new GameObject("BoatItem");
            itemGO.transform.SetParent(holder, false);
            var item = itemGO.AddComponent<BoatItem>();
            item.id = BoatID;
            item.title = "Boat";
            item.flareText = string.Empty;
            item.icon = new Texture2D(1, 1);
            item.childSaveData = new GameObject[0];
            item.boatPrefab = boatPrefab;
            boatItemPrefab = itemGO;
            var table = Object.FindObjectOfType<SaveMaster>().itemReferenceTable;
            if (table != null) {
                var list = new System.Collections.Generic.List<GameObject>(table.prefabs2 ?? new GameObject[0]);
                list.Add(itemGO);
                table.prefabs2 = list.ToArray();
            }

            var master = new GameObject("BoatMaster").AddComponent<BoatMaster>();
            master.boatPrefabReferences = new[] { new BoatPrefabReference { boatItem = itemGO, boatPrefab = boatPrefab } };

            // A new game's first load wakes the boat model by the dock, which hands itself to the
            // boat master as a boat item in the pack; later loads place the saved boat instead.
            var starter = new GameObject("StarterBoat");
            starter.SetActive(false);
            starter.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            starter.transform.position = BoatStart;
            var replace = starter.AddComponent<ReplaceWithShipItem>();
            replace.boatItemPrefab = itemGO;
            replace.boatRootTransform = starter.transform;
            var firstLoad = Object.FindObjectOfType<SaveMaster>().newGameFirstLoadActions;
            firstLoad.AddComponent<ActivateGameObjectAction>().target = starter;
        }

        /// <summary>
        /// A 3 x 6 m hull floating on four points, a post at the stern to board by, a mast whose sail
        /// is raised and lowered, and a wheel turning a rudder, right of the mast.
        /// </summary>
        static GameObject BoatPrefab(Transform holder) {
            var boat = new GameObject("Boat");
            boat.transform.SetParent(holder, false);
            // The tag tells that the player stands on a boat.
            boat.tag = "Boat";
            boat.AddComponent<BoxCollider>().size = new Vector3(3, 1, 6);
            var body = boat.AddComponent<Rigidbody>();
            body.mass = 10f;
            body.drag = 0.5f;
            body.angularDrag = 2f;
            // Kept at its place in the world when the world recentres on the player.
            boat.AddComponent<VirtualPositionRigidbody>();
            var floats = boat.AddComponent<FloatPointMaster>();
            floats.upwardForce = 60f;
            floats.fpMaxDepth = 1f;
            boat.AddComponent<WaterDrag>().waterDragScalar = 3f;
            foreach (var corner in new[] { new Vector3(-1.2f, -0.5f, -2.5f), new Vector3(1.2f, -0.5f, -2.5f),
                                           new Vector3(-1.2f, -0.5f, 2.5f), new Vector3(1.2f, -0.5f, 2.5f) }) {
                Part(boat, "FloatPoint", corner).AddComponent<FloatPoint>();
            }
            // The keel tells the drag when the hull is in the water.
            var keel = Part(boat, "Keel", new Vector3(0, -0.5f, 0)).AddComponent<FloatPoint2>();
            keel.targetRigid = body;
            keel.forcePerMeter = 0f;
            keel.slapForceScalar = 0f;

            var boarding = Part(boat, "BoatBoarding", new Vector3(0, 2, -2.9f));
            boarding.AddComponent<BoxCollider>().size = new Vector3(2, 4, 0.2f);
            boarding.AddComponent<WorldInteractable>();
            boarding.AddComponent<BoatInteractionModel>().teleportLoc = Part(boat, "Deck", new Vector3(0, 1.6f, -1.5f)).transform;

            var mast = Part(boat, "Sail", new Vector3(0, 2.5f, 0.5f));
            mast.AddComponent<BoxCollider>().size = new Vector3(0.3f, 4, 0.3f);
            mast.AddComponent<WorldInteractable>();
            mast.AddComponent<AudioSource>();
            var sail = mast.AddComponent<Sail>();
            sail.sailPower = 5f;
            sail.windPower = 30f;
            sail.toggleSound = AudioClip.Create("SailToggle", 44100, 1, 44100, false);

            var rudder = Part(boat, "Rudder", new Vector3(0, -0.3f, -3f)).AddComponent<TurnRudder>();
            rudder.targetRigidbody = body;
            rudder.maxDegrees = 30f;
            rudder.turnForce = 0.1f;
            var wheelGO = Part(boat, "Wheel", new Vector3(1, 2.3f, -0.5f));
            wheelGO.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.2f);
            wheelGO.AddComponent<WorldInteractable>();
            var wheel = wheelGO.AddComponent<TurnWheel>();
            wheel.targetRigidbody = body;
            wheel.rudder = rudder;
            wheel.rotationSpeed = 20f;
            return boat;
        }

        static GameObject Part(GameObject boat, string name, Vector3 localPosition) {
            var go = new GameObject(name);
            go.transform.SetParent(boat.transform, false);
            go.transform.localPosition = localPosition;
            return go;
        }
    }
}
