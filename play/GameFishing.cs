using UnityEngine;

namespace Play {
    /// <summary>
    /// Fishing: the rod, the water to fish in and the fish to catch. The rod is held in the right hand:
    /// Fire1 held and let go casts its bobber (a FishCatcher) into the sea off the dock, turned about
    /// from the start, and after a wait scaled by the player's fishing stat a fish under the
    /// FishingMaster bites. Fire1 then takes it into the pack; left alone, it gets away.
    /// </summary>
    public static class GameFishing {
        public const int RodID = 450;
        public const int MackerelID = 451;
        public const int CodID = 452;

        public static void Build() {
            var master = new GameObject("FishingMaster");
            master.AddComponent<FishingStats>();
            master.AddComponent<FishingMaster>();
            FishNode(master.transform, Fish("Mackerel", MackerelID), 3f, FishingStat.Shallows);
            FishNode(master.transform, Fish("Cod", CodID), 1f, FishingStat.DeepSea);

            var rodPrefab = Rod(Bobber());

            // A new game starts with the rod in the pack, beside the starting kit.
            var kit = new GameObject("FishingKit");
            kit.transform.SetParent(GameScene.player.transform, false);
            kit.AddComponent<AddInitialItemsToInventory>();
            Object.Instantiate(rodPrefab).transform.SetParent(kit.transform, false);
        }

        static GameObject Fish(string name, int id) {
            var item = GameItems.NewItem(GameScene.prefabs, name, id);
            item.maxStackSize = 10;
            return item.gameObject;
        }

        static void FishNode(Transform master, GameObject fish, float weight, FishingStat stat) {
            var node = new GameObject(fish.name + "Node").AddComponent<CatchableFishNode>();
            node.transform.SetParent(master, false);
            node.itemPrefab = fish;
            node.weight = weight;
            node.modifiedByStat = new[] { stat };
        }

        /// <summary>The bobber cast from the rod: it floats, fishes from its Start while in the water, and swims off once a fish bites.</summary>
        static GameObject Bobber() {
            var go = new GameObject("Bobber");
            go.transform.SetParent(GameScene.prefabs, false);
            go.AddComponent<SphereCollider>().radius = 0.05f;
            go.AddComponent<Rigidbody>().mass = 0.1f;
            var floater = go.AddComponent<FloatPoint2>();
            floater.forcePerMeter = 2f;
            floater.maxDepth = 0.1f;
            floater.dragIncreaseWhenInWater = 5f;
            go.AddComponent<FishCatcher>();
            // Only a bobber in the water gets bites.
            go.AddComponent<floatPointUnderwaterCondition>();
            var mover = go.AddComponent<RandomMovementAwayFromTransform>();
            mover.awayForce = 0.5f;
            mover.randomForce = 0.2f;
            mover.enabled = false;
            return go;
        }

        static GameObject Rod(GameObject bobber) {
            var go = new GameObject("FishingRod");
            go.transform.SetParent(GameScene.prefabs, false);
            var item = go.AddComponent<Item>();
            item.id = RodID;
            item.title = "Fishing Rod";
            item.flareText = string.Empty;
            item.icon = new Texture2D(1, 1) { name = item.title };
            item.childSaveData = new GameObject[0];
            item.canActivate = true;
            item.tags.Add(ItemTag.MainHand);
            var handheld = go.AddComponent<HandheldItem>();
            handheld.handType = HandType.RightHand;
            handheld.audioSources = new AudioSource[0];
            handheld.localHandPosition = new Vector3(0.3f, -0.3f, 0.5f);

            var model = new GameObject("FishingRodModel");
            model.transform.SetParent(go.transform, false);
            handheld.model = model.transform;
            var cast = model.AddComponent<HandheldFishingRod>();
            cast.handType = HandType.RightHand;
            cast.handheldItem = handheld;
            cast.bobberPrefab = bobber;
            cast.minCastForce = 20f;
            cast.maxCastForce = 60f;
            cast.castPos = new Vector3(0.3f, 0f, 0.2f);
            return go;
        }
    }
}
