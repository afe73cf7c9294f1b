using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// What the game scene ("DevTestScene") holds: the world's services, then the player.
    /// SaveMaster comes first, as it must wake before anything registers a savable with it.
    /// </summary>
    public static class GameScene {
        /// <summary>
        /// The home island's side: it lies within the player's dock, below the dock's top.
        /// </summary>
        public const float IslandSize = 16f;

        /// <summary>
        /// The scene's canvas, the inactive holder of its prefabs, and the player, for the parts
        /// built after them.
        /// </summary>
        public static Transform canvas;
        public static Transform prefabs;
        public static GameObject player;

        public static void Build() {
            var prefabsGO = new GameObject("Prefabs");
            prefabsGO.SetActive(false);
            prefabs = prefabsGO.transform;

            // The save system and the services it calls while loading.
            var saveMasterGO = new GameObject("SaveMaster");
            var saveMaster = saveMasterGO.AddComponent<SaveMaster>();
            saveMaster.loadOnStart = true;
            saveMaster.newGameFirstLoadActions = NewGameActions(saveMasterGO.transform);

            new GameObject("GameOptionsMaster").AddComponent<GameOptionsMaster>();
            var performance = new GameObject("PerformanceMaster");
            performance.AddComponent<PerformanceMaster>();
            performance.AddComponent<ApplyPerformanceMasterOptions>();
            new GameObject("SaltLoom").AddComponent<SaltLoom>();
            new GameObject("EventMaster").AddComponent<EventMaster>();
            new GameObject("InputMaster").AddComponent<InputMaster>();
            new GameObject("EventSystem").AddComponent<EventSystem>();

            // The world's saved state.
            var globalState = new GameObject("GlobalState");
            globalState.AddComponent<GlobalState>();
            saveMaster.prioritySavables.Add(globalState);
            new GameObject("WorldState").AddComponent<WorldState>();
            // Saved after the savables that write into it, and loaded before those that read it.
            var saveFlags = new GameObject("SaveFlags");
            saveFlags.AddComponent<SaveFlags>();
            saveMaster.prioritySavables.Add(saveFlags);
            // A day lasts 40 real minutes: rests of a few hours then end on the hour chosen.
            new GameObject("TimeMaster").AddComponent<TimeMaster>().realMinutesPerDay = 40;

            // The recentred world root, and the islands placed around the player.
            var world = new GameObject("World").AddComponent<VirtualPosition>();
            // The world's offset (the player's place) is loaded first, so that what is placed at a saved
            // spot lands there.
            saveMaster.prioritySavables.Add(world.gameObject);
            var placementGO = new GameObject("IslandPlacement");
            var placement = placementGO.AddComponent<IslandPlacement>();
            placement.placementVersion = 2;
            // An island of size 1 fills a 512 m cell, its centre 256 m in (spawn distances, beacons).
            placement.gridSquareSize = 512;
            placement.homeIsland = IslandPrefab(prefabs);
            var constraints = new GameObject("PlainIslands");
            constraints.transform.SetParent(placementGO.transform, false);
            var plain = constraints.AddComponent<IslandSpawnConstraints>();
            plain.islandGenPrefab = placement.homeIsland;
            plain.baseWeight = 1f;
            plain.size = 1;
            // The plain island is the home island only.
            plain.maxDistanceFromOrigin = 0.5f;
            // Recentred on a grid change once the player is this far out, so a swim from the dock shows it.
            placementGO.AddComponent<VirtualPositionRepositionOnGridLocChange>().minimumShiftMeters = 5f;

            // The screens: loading, the yes/no dialog, the info text and the save and load buttons.
            var canvasGO = new GameObject("Canvas");
            canvasGO.AddComponent<Canvas>();
            canvas = canvasGO.transform;
            var loading = SceneUI.Panel("LoadingScreen", canvas, false);
            saveMaster.loadingScreenUI = loading.AddComponent<LoadingScreenUI>();
            SceneUI.Label("LoadingText", loading.transform, "Loading...");

            var guiMaster = new GameObject("GUIMaster").AddComponent<GUIMaster>();
            guiMaster.guiTextures = new GUITexture[0];
            guiMaster.guiObjects = new GUIObject[0];
            var info = new GameObject("InfoText").AddComponent<GUIWindow>();
            info.appearance.draw = false;
            info.text.textShadow = false;
            guiMaster.infoGUI = info;
            SceneUI.Dialog(canvas);

            var saveButton = SceneUI.ButtonObject("SaveButton", canvas, "Save");
            var save = saveButton.gameObject.AddComponent<SaveButtonAction>();
            saveButton.onClick.AddListener(save.OnButtonPressed);
            var loadButton = SceneUI.ButtonObject("LoadButton", canvas, "Load");
            var load = loadButton.gameObject.AddComponent<LoadButtonAction>();
            loadButton.onClick.AddListener(load.OnButtonPressed);

            // The player; the world recentres on them, and they keep their place in it when it moves.
            player = PlayerRig.Build();
            player.AddComponent<VirtualPositionCharacter>();
            world.characterTransform = player.transform;

            // What the player finds in the world, each part of the scene in its own builder.
            GameItems.Build();
            GameEnvironment.Build();
            GameCreatures.Build();
            GameMenus.Build();
            GameQuests.Build();
            GameMap.Build();
            GameEvents.Build();
            GameBoats.Build();
            GameCamp.Build();
            GameCrafting.Build();
            GameLoot.Build();
            GameTrade.Build();
            GameFishing.Build();
            GameItems.FillItemTable();

            // The world and the player shifted together so that the player stands over the world's origin,
            // as the world root expects of them: a loaded offset then puts the player where they were saved.
            var start = new Vector3(player.transform.position.x, 0, player.transform.position.z);
            world.transform.position -= start;
            player.transform.position -= start;
        }

        /// <summary>
        /// What a new game does once, on its first load: a flag and a world-state value for the
        /// start of the story.
        /// </summary>
        static GameObject NewGameActions(Transform parent) {
            var go = new GameObject("NewGameFirstLoadActions");
            go.transform.SetParent(parent, false);
            go.AddComponent<SaveFlagAction>().flag = "NewGameStarted";
            var state = go.AddComponent<SetWorldStateIntAction>();
            state.keys = new[] { "StoryChapter" };
            state.newValue = 1;
            return go;
        }

        /// <summary>
        /// A plain island. Its terrain tree raises seeded bumps (Perlin or simplex, picked by the
        /// seed), rounds them off toward the shore, pins the edges and applies the heights, then
        /// picks a clearing, flattens it and applies the heights again. Its general tree paints
        /// sand, grass and cliff, grows grass and bushes, places trees (above a tree line, off steep
        /// ground, where the forest noise lets them), rocks, a shelter in the clearing and flotsam
        /// on the water by the shore.
        /// </summary>
        static GameObject IslandPrefab(Transform holder) {
            var island = new GameObject("PlainIsland");
            island.transform.SetParent(holder, false);
            var generator = island.AddComponent<IslandGenerator>();
            generator.terrainDimensions = new Vector3(IslandSize, 4f, IslandSize);
            generator.heightmapResolution = 33;
            island.AddComponent<ExclusivePositions>().positions = new System.Collections.Generic.List<RadiusPosition>();

            var terrainTree = Child<AsyncTree>(island, "TerrainTree");
            var bumps = Node<SelectorAddon>(terrainTree.gameObject, "Bumps");
            bumps.randomString = "Bumps";
            var bump = Node<PerlinBumpAddon>(bumps.gameObject, "PerlinBump");
            bump.randomize = true;
            bump.perlin1 = new PerlinNoiseParameters();
            bump.perlin2 = new PerlinNoiseParameters();
            bump.mixMask = new PerlinNoiseParameters();
            var simplex = Node<SimplexBumpAddon>(bumps.gameObject, "SimplexBump");
            simplex.randomizeString = "Simplex";
            simplex.simplex1 = Simplex(0.05f, 0.15f);
            simplex.simplex2 = Simplex(0.1f, 0.3f);
            simplex.simplexMixMask = Simplex(0.02f, 0.1f);
            bumps.children = new AsyncTreeNode[] { bump, simplex };
            var mask = Node<CircularGradientMaskAddon>(terrainTree.gameObject, "ShoreMask");
            mask.randomizeString = "ShoreMask";
            // Twice the bumps' height at the centre, falling to the sea a metre short of the edges.
            mask.old = false;
            mask.gradientCurve = new AnimationCurve(new Keyframe(0, 2, -2.25f, -2.25f), new Keyframe(0.875f, 0, -2.25f, -2.25f));
            var pin = Node<PinEdgesAddon>(terrainTree.gameObject, "PinEdges");
            var apply = Node<ApplyBumpMapAddon>(terrainTree.gameObject, "ApplyBumpMap");
            var clearing = Node<LocationChooserAddon>(terrainTree.gameObject, "Clearing");
            clearing.randomizeString = "Clearing";
            clearing.minHeight = 0.5f;
            clearing.radiusFromCenter = 4f;
            clearing.minSpawnPointCount = clearing.maxSpawnPointCount = 1;
            clearing.exclusiveRadius = 2f;
            var flatten = Node<FlattenRadiusAddon>(terrainTree.gameObject, "FlattenClearing");
            flatten.locationsAddon = clearing;
            flatten.radius = 2f;
            flatten.terrainCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
            var applyFlat = Node<ApplyBumpMapAddon>(terrainTree.gameObject, "ApplyFlattened");
            terrainTree.children = new AsyncTreeNode[] { bumps, mask, pin, apply, clearing, flatten, applyFlat };
            generator.terrainGenStartAddon = terrainTree;

            var generalTree = Child<AsyncTree>(island, "GeneralTree");
            var paint = Node<PaintTerrainAddon>(generalTree.gameObject, "Paint");
            paint.grassLevel = 1f;
            paint.landTextures = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
            var foliage = Node<FoliageAddon>(generalTree.gameObject, "Grass");
            foliage.randomizeString = "Grass";
            foliage.foliageDetailResolution = 32;
            foliage.detailPrototypes = new[] { new IslandGenDetail { prototypeTexture = new Texture2D(1, 1), minSpawnHeight = 1f, maximumPerBlock = 16 } };
            // The bushes join the grass's details, so they run just before it.
            var bushes = Node<FoliagePrefabAddon>(foliage.gameObject, "Bushes");
            bushes.detailPrototypes = new[] { new IslandGenDetail { prototype = Placeholder(holder, "Bush"), minSpawnHeight = 1.5f, maximumPerBlock = 2 } };

            // The tree addon works out its slots off the main thread; its graph's root tells the
            // node when the trees stand. They keep their place as the world recentres.
            var trees = Node<AddonGraphNode>(generalTree.gameObject, "Trees");
            var treesDone = trees.gameObject.AddComponent<MessageOnFinalizeAddon>();
            treesDone.target = trees.transform;
            treesDone.message = "OnAddonsFinalized";
            trees.root = treesDone;
            var addTrees = Child<AddTreesAddon>(trees.gameObject, "AddTrees");
            addTrees.treePrefab = Placeholder(holder, "Tree");
            addTrees.treePrefab.AddComponent<VirtualPositionGameObject>();
            addTrees.lowerTreeLine = 1f;
            addTrees.steepnessThreshold = 45f;
            addTrees.treeSpread = 3f;
            addTrees.treeScatter = 1f;
            addTrees.perlinParams = new PerlinNoiseParameters { zoom = 6f, threshold = 0.2f };
            var rocks = Blanket(generalTree.gameObject, "Rocks", Placeholder(holder, "Rock"), 0.3f, 2f);
            rocks.radius = 0.5f;

            var shelter = Node<SpawnPrefabAddon>(generalTree.gameObject, "Shelter");
            shelter.randomizeString = "Shelter";
            shelter.prefab = Placeholder(holder, "Shelter");
            shelter.centerLocs = clearing;
            shelter.minHeight = 0.3f;
            shelter.radiusFromCenter = 0.5f;
            shelter.minSpawnPointCount = shelter.maxSpawnPointCount = 1;
            var flotsam = Node<SpawnPrefabInWaterAddon>(generalTree.gameObject, "Flotsam");
            flotsam.randomizeString = "Flotsam";
            flotsam.prefab = Placeholder(holder, "Flotsam");
            flotsam.minDepth = 0f;
            flotsam.minDistanceFromCenter = 0.9f;
            flotsam.maxSpawnPointCount = 3;
            generalTree.children = new AsyncTreeNode[] { paint, bushes, foliage, trees, rocks, shelter, flotsam };
            generator.normalGenTree = generalTree;
            return island;
        }

        static SimplexBumpAddon.SimplexNoiseParamRange Simplex(float minFrequency, float maxFrequency) {
            return new SimplexBumpAddon.SimplexNoiseParamRange {
                minParam = new NoiseSampleParameters { frequency = minFrequency, octaves = 1, persistence = 0.4f },
                maxParam = new NoiseSampleParameters { frequency = maxFrequency, octaves = 3, persistence = 0.6f },
            };
        }

        /// <summary>A blanket of placeholders over the land above an altitude, spread apart.</summary>
        static BlanketPrefabsAddon Blanket(GameObject tree, string name, GameObject prefab, float minAltitude, float spread) {
            var blanket = Node<BlanketPrefabsAddon>(tree, name);
            blanket.randomizeString = name;
            blanket.prefab = prefab;
            blanket.radius = 1f;
            blanket.spread = spread;
            blanket.scatter = 1f;
            blanket.minAltitude = minAltitude;
            blanket.steepnessThreshold = 60f;
            blanket.markAsUnwalkable = false;
            blanket.perlinParams = new PerlinNoiseParameters { zoom = 6f };
            blanket.exclusiveBlankets = new BlanketPrefabsAddon[0];
            return blanket;
        }

        static GameObject Placeholder(Transform holder, string name) {
            var go = new GameObject(name);
            go.transform.SetParent(holder, false);
            return go;
        }

        static T Child<T>(GameObject parent, string name) where T : Component {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }

        public static T Node<T>(GameObject parent, string name) where T : AsyncTreeNode {
            var node = Child<T>(parent, name);
            node.children = new AsyncTreeNode[0];
            return node;
        }
    }

    /// <summary>
    /// A node of an island's generation tree that runs a graph of Addons: it runs the graph's root, a
    /// MessageOnFinalizeAddon, and finishes when the root reports every addon under it finalized;
    /// unrun, it has the graph's addons clear what they placed.
    /// </summary>
    public class AddonGraphNode : IslandGenTreeNode {
        public Addon root;

        protected override void OnRun() {
            root.Run();
        }

        void OnAddonsFinalized() {
            RunComplete();
        }

        protected override void OnUnRun() {
            root.transform.BroadcastMessageRecursively("OnIslandDespawn", SendMessageOptions.DontRequireReceiver);
            UnRunComplete();
        }
    }
}
