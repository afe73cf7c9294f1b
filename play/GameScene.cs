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
            new GameObject("PerformanceMaster").AddComponent<PerformanceMaster>();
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
            new GameObject("TimeMaster").AddComponent<TimeMaster>();

            // The recentred world root, and the islands placed around the player.
            var world = new GameObject("World").AddComponent<VirtualPosition>();
            var placementGO = new GameObject("IslandPlacement");
            var placement = placementGO.AddComponent<IslandPlacement>();
            placement.placementVersion = 2;
            // An island of size 1 fills a 512 m cell, its centre 256 m in (spawn distances, beacons).
            placement.gridSquareSize = 512;
            placement.globalThreshold = 0f;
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
        /// A plain island: its terrain tree raises seeded Perlin bumps, pins the edges and applies
        /// the heights; its general tree blankets the land with placeholder rocks.
        /// </summary>
        static GameObject IslandPrefab(Transform holder) {
            var island = new GameObject("PlainIsland");
            island.transform.SetParent(holder, false);
            var generator = island.AddComponent<IslandGenerator>();
            generator.terrainDimensions = new Vector3(IslandSize, 4f, IslandSize);
            generator.heightmapResolution = 33;

            var terrainTree = Child<AsyncTree>(island, "TerrainTree");
            var bump = Node<PerlinBumpAddon>(terrainTree.gameObject, "PerlinBump");
            bump.randomize = true;
            bump.perlin1 = new PerlinNoiseParameters();
            bump.perlin2 = new PerlinNoiseParameters();
            bump.mixMask = new PerlinNoiseParameters();
            var pin = Node<PinEdgesAddon>(terrainTree.gameObject, "PinEdges");
            var apply = Node<ApplyBumpMapAddon>(terrainTree.gameObject, "ApplyBumpMap");
            terrainTree.children = new AsyncTreeNode[] { bump, pin, apply };
            generator.terrainGenStartAddon = terrainTree;

            var generalTree = Child<AsyncTree>(island, "GeneralTree");
            var rocks = Node<BlanketPrefabsAddon>(generalTree.gameObject, "Rocks");
            rocks.randomizeString = "Rocks";
            rocks.prefab = new GameObject("Rock");
            rocks.prefab.transform.SetParent(holder, false);
            rocks.radius = 0.5f;
            rocks.spread = 2f;
            rocks.scatter = 1f;
            rocks.minAltitude = 0.3f;
            rocks.steepnessThreshold = 60f;
            rocks.markAsUnwalkable = false;
            rocks.perlinParams = new PerlinNoiseParameters();
            rocks.exclusiveBlankets = new BlanketPrefabsAddon[0];
            generalTree.children = new AsyncTreeNode[] { rocks };
            generator.normalGenTree = generalTree;
            return island;
        }

        static T Child<T>(GameObject parent, string name) where T : Component {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }

        static T Node<T>(GameObject parent, string name) where T : AsyncTreeNode {
            var node = Child<T>(parent, name);
            node.children = new AsyncTreeNode[0];
            return node;
        }
    }
}
