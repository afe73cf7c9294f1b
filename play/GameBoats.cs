using UnityEngine;

namespace Play {
    /// <summary>
    /// Boats: placed from the pack, boarded from the dock or the water, sailed, steered, rowed, righted,
    /// pushed off and floating, with the upgrades they carry.
    /// </summary>
    public static class GameBoats {
        public const int BoatID = 201;

        /// <summary>
        /// Where a new game's boat lies: washed up hull-up on a sandbank off the dock's left side, its middle
        /// on the bank's sea edge.
        /// </summary>
        public static readonly Vector3 BoatStart = new Vector3(-36, 1.2f, 16);

        public static GameObject boatItemPrefab, boatPrefab;

        public static void Build() {
            var holder = GameScene.prefabs;
            boatPrefab = BoatPrefab(holder);

            // The boat in the pack: clicked, it places the boat where the player looks on the water
            // (Fire1 places, Q/E turn it), through the boat master, which moves the one boat there.
            var itemGO = new GameObject("BoatItem");
            itemGO.transform.SetParent(holder, false);
            var item = itemGO.AddComponent<Item>();
            item.id = BoatID;
            item.title = "Boat";
            item.flareText = string.Empty;
            item.icon = new Texture2D(1, 1) { name = item.title };
            item.childSaveData = new GameObject[0];
            item.hasClickEffect = true;
            var preview = new GameObject("BoatPreview");
            preview.transform.SetParent(holder, false);
            preview.AddComponent<MeshRenderer>();
            // Refused where the hull would lie on solid ground (the dock's planks, the sand), not on water.
            preview.AddComponent<OverlapSphere>().radius = 1.5f;
            var place = itemGO.AddComponent<PlayerPlaceBoat>();
            place.referenceModel = preview;
            place.maxDistance = 30;
            // The boat stays in the pack once placed.
            itemGO.AddComponent<PlaceObjectOnClick>().consumeOnEffect = false;
            boatItemPrefab = itemGO;

            var master = new GameObject("BoatMaster").AddComponent<BoatMaster>();
            master.boatPrefabReferences = new[] { new BoatPrefabReference { boatItem = itemGO, boatPrefab = boatPrefab } };

            // The sandbank: a flat bar of sand just above the highest tide, along the dock's left side and a
            // step down from it; a push sends a boat on it off into the sea.
            var sand = new TerrainData();
            sand.heightmapResolution = 33;
            sand.size = new Vector3(8, 1, 8);
            var bank = Terrain.CreateTerrainGameObject(sand);
            bank.name = "Sandbank";
            bank.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            bank.transform.position = new Vector3(-36, 0.6f, 12);

            // A new game's first load wakes the boat model on the sandbank, which hands itself to the
            // boat master as a boat item in the pack; later loads place the saved boat instead.
            var starter = new GameObject("StarterBoat");
            starter.SetActive(false);
            starter.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            starter.transform.position = BoatStart;
            starter.transform.rotation = Quaternion.Euler(0, 0, 180);
            var replace = starter.AddComponent<ReplaceWithShipItem>();
            replace.boatItemPrefab = itemGO;
            replace.boatRootTransform = starter.transform;
            var firstLoad = Object.FindObjectOfType<SaveMaster>().newGameFirstLoadActions;
            firstLoad.AddComponent<ActivateGameObjectAction>().target = starter;
        }

        /// <summary>
        /// A 3 x 6 m hull floating on four points, a post at the stern to board by, a mast whose sail
        /// is raised and lowered, a wheel turning a rudder, right of the mast, and an oar on the port side.
        /// </summary>
        static GameObject BoatPrefab(Transform holder) {
            var boat = new GameObject("Boat");
            boat.transform.SetParent(holder, false);
            // The tag tells that the player stands on a boat.
            boat.tag = "Boat";
            boat.AddComponent<BoxCollider>().size = new Vector3(3, 1, 6);
            // The hull: a swimmer boards it, a player on land pushes it, and it is righted when upside down.
            boat.AddComponent<WorldInteractable>();
            var deck = Part(boat, "Deck", new Vector3(0, 1.6f, -1.5f)).transform;
            var hull = boat.AddComponent<BoatInteractionModel>();
            hull.teleportLoc = deck;
            hull.pushForce = 3500f;
            var body = boat.AddComponent<Rigidbody>();
            body.mass = 10f;
            body.drag = 0.5f;
            body.angularDrag = 10f;
            // It takes upgrades, and the boat master saves them as they change.
            boat.AddComponent<UpgradableObject>();
            boat.AddComponent<SaveBoatsOnUpgradeChanged>();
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
            Reach(boarding, new Vector3(2, 4, 0.2f));
            boarding.AddComponent<WorldInteractable>();
            var post = boarding.AddComponent<BoatInteractionModel>();
            post.teleportLoc = deck;
            post.pushForce = hull.pushForce;

            var mast = Part(boat, "Sail", new Vector3(0, 3, 0.5f));
            Reach(mast, new Vector3(0.3f, 3, 0.3f));
            mast.AddComponent<WorldInteractable>();
            mast.AddComponent<AudioSource>();
            var sail = mast.AddComponent<Sail>();
            sail.sailPower = 20f;
            sail.windPower = 60f;
            sail.toggleSound = AudioClip.Create("SailToggle", 44100, 1, 44100, false);

            var rudder = Part(boat, "Rudder", new Vector3(0, -0.3f, -3f)).AddComponent<TurnRudder>();
            rudder.targetRigidbody = body;
            rudder.maxDegrees = 30f;
            rudder.turnForce = 1f;
            var wheelGO = Part(boat, "Wheel", new Vector3(1, 2.3f, -0.5f));
            Reach(wheelGO, new Vector3(0.8f, 0.8f, 0.2f));
            wheelGO.AddComponent<WorldInteractable>();
            var wheel = wheelGO.AddComponent<TurnWheel>();
            wheel.targetRigidbody = body;
            wheel.rudder = rudder;
            wheel.rotationSpeed = 20f;

            // An oar in its lock on the port side: held with Interact, Horizontal turns it round, and its
            // blade drives the boat while it sweeps back through the water.
            var oarlock = Part(boat, "Oarlock", new Vector3(-1.8f, 0.6f, -1.5f));
            oarlock.transform.localRotation = Quaternion.Euler(0, 0, -90);
            Reach(oarlock, new Vector3(0.5f, 0.5f, 0.5f));
            oarlock.AddComponent<WorldInteractable>();
            oarlock.AddComponent<RotateWithController>().rotationSpeed = 3f;
            var oar = new GameObject("Oar");
            oar.transform.SetParent(oarlock.transform, false);
            oar.transform.localPosition = new Vector3(1.2f, 0, 0);
            var blade = oar.AddComponent<Oar>();
            blade.targetRigidbody = body;
            blade.forceScalar = 10000f;
            blade.forwardScalar = 0f;
            return boat;
        }

        /// <summary>
        /// The space of a part the player looks at to use it; it bears nothing, so the hull alone is what the
        /// boat lies on, whichever way up.
        /// </summary>
        static void Reach(GameObject part, Vector3 size) {
            var box = part.AddComponent<BoxCollider>();
            box.size = size;
            box.isTrigger = true;
        }

        static GameObject Part(GameObject boat, string name, Vector3 localPosition) {
            var go = new GameObject(name);
            go.transform.SetParent(boat.transform, false);
            go.transform.localPosition = localPosition;
            return go;
        }
    }
}
