using UnityEngine;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// The world map with each island's notes, the islands beyond home, and the island search of the
    /// treasure map and the beacons.
    /// </summary>
    public static class GameMap {
        public const int TreasureMapID = 110;

        /// <summary>
        /// The map's view, in canvas units: the grid starts at this width for its cells.
        /// </summary>
        const float ViewSize = 440f;

        public static void Build() {
            BuildMap();
            BuildIslandSearch();
        }

        /// <summary>
        /// The islands beyond home; beacons over those found near the player, renewed when the player
        /// enters a new grid cell; and a treasure map on a shelf by the dock that tells where its
        /// island is.
        /// </summary>
        static void BuildIslandSearch() {
            var farIsland = OtherIslands();

            // Carried by the player, so each beacon's light stands in the island's direction from them.
            var beaconGO = new GameObject("BeaconMaster");
            beaconGO.transform.SetParent(GameScene.player.transform, false);
            var search = beaconGO.AddComponent<IslandSearchRadius>();
            search.centerAtPlayer = true;
            search.searchGridRadius = 6;
            search.islandTypePrefabs = new[] { farIsland };
            var beacons = beaconGO.AddComponent<BeaconMaster>();
            beacons.currentBeacons = new System.Collections.Generic.List<GameObject>();
            // A beacon keeps its place in the world when the world recentres.
            var beacon = new GameObject("Beacon");
            beacon.transform.SetParent(GameScene.prefabs, false);
            beacon.AddComponent<VirtualPositionGameObject>();
            var light = new GameObject("BeaconLight");
            light.transform.SetParent(beacon.transform, false);
            light.AddComponent<StayAtDistance>().target = beacon.transform;
            beacons.beaconTargetPrefab = beacon;

            var map = GameItems.NewItem(GameScene.prefabs, "Treasure Map", TreasureMapID);
            var reading = new GameObject("MapReading");
            reading.transform.SetParent(map.transform, false);
            var mapSearch = reading.AddComponent<IslandSearchRadius>();
            mapSearch.centerAtPlayer = true;
            mapSearch.searchGridRadius = 6;
            mapSearch.islandTypePrefabs = new GameObject[0];
            reading.AddComponent<MapItem>().islandSearch = mapSearch;
            map.childSaveData = new[] { reading };
            var farOff = new GameObject("MapFarOff");
            farOff.transform.SetParent(map.transform, false);
            var distance = farOff.AddComponent<DistanceToIslandSearchResultCondition>();
            distance.islandSearchScript = mapSearch;
            distance.compareType = CompareType.GreaterEqual;
            distance.threshold = 25f;
            farOff.AddComponent<ConditionalDescription>().text = "It lies beyond the horizon, five cells or more away.";

            // On a shelf at eye height, a step right of the player.
            var pickup = new GameObject("TreasureMapPickup");
            pickup.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            pickup.transform.position = new Vector3(-18f, 2.8f, -6.5f);
            pickup.AddComponent<BoxCollider>().size = new Vector3(1.5f, 0.5f, 0.5f);
            pickup.AddComponent<WorldInteractable>();
            pickup.AddComponent<GiveItemOnInteract>().itemPrefab = map.gameObject;
        }

        /// <summary>
        /// Islands beyond six cells of home, where none is near enough to spawn at the start: a
        /// seeded one in about seven cells, each a plain island as wide as its cell. Returns their prefab.
        /// </summary>
        static GameObject OtherIslands() {
            var placement = Object.FindObjectOfType<IslandPlacement>();
            placement.globalThreshold = 0.15f;
            placement.useBonusChance = true;
            placement.bonusChanceMaxDistance = 6f;
            placement.bonusChanceVsDistance = new AnimationCurve(new Keyframe(0, -1f), new Keyframe(6, -1f));

            var island = new GameObject("FarIsland");
            island.transform.SetParent(GameScene.prefabs, false);
            var generator = island.AddComponent<IslandGenerator>();
            generator.terrainDimensions = new Vector3(placement.gridSquareSize, 40f, placement.gridSquareSize);
            generator.heightmapResolution = 33;
            var terrainTree = Tree(island, "TerrainTree");
            var bump = GameScene.Node<PerlinBumpAddon>(terrainTree.gameObject, "PerlinBump");
            bump.randomize = true;
            bump.perlin1 = new PerlinNoiseParameters();
            bump.perlin2 = new PerlinNoiseParameters();
            bump.mixMask = new PerlinNoiseParameters();
            terrainTree.children = new AsyncTreeNode[] {
                bump, GameScene.Node<PinEdgesAddon>(terrainTree.gameObject, "PinEdges"), GameScene.Node<ApplyBumpMapAddon>(terrainTree.gameObject, "ApplyBumpMap")
            };
            generator.terrainGenStartAddon = terrainTree;
            generator.normalGenTree = Tree(island, "GeneralTree");

            var constraints = new GameObject("FarIslands");
            constraints.transform.SetParent(placement.transform, false);
            var far = constraints.AddComponent<IslandSpawnConstraints>();
            far.islandGenPrefab = island;
            far.baseWeight = 1f;
            far.size = 1;
            far.minDistanceFromOrigin = 1f;
            return island;
        }

        static AsyncTree Tree(GameObject parent, string name) {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            var tree = go.AddComponent<AsyncTree>();
            tree.children = new AsyncTreeNode[0];
            return tree;
        }

        /// <summary>
        /// The map window: a grid of the player's marked islands, the add-island button that follows
        /// the mouse, the edit panel of the selected island with its mark icons, and buttons to
        /// scroll, zoom, centre on the player and jump to typed coordinates. Opening the window
        /// rebuilds the grid; closing it saves the map.
        /// </summary>
        static void BuildMap() {
            // The add-island button hides while a gamepad is in use: its D-pad or its sticks.
            if (Object.FindObjectOfType<InputMode>() == null) {
                new GameObject("InputMode").AddComponent<InputMode>().gamepadAxes = new[] { "DPadHorizontal", "DPadVertical", "Horizontal2", "Vertical2" };
            }
            var map = new GameObject("Map").AddComponent<Map>();
            var mark = new Texture2D(1, 1);
            mark.name = "Treasure";
            map.markIcons = new[] { mark };

            var window = SceneUI.Window("MapWindow", GameScene.canvas, false);
            var refresh = new GameObject("MapRefresh");
            refresh.transform.SetParent(window.transform, false);
            var refreshAction = refresh.AddComponent<RefreshMapGUIAction>();
            var windowElement = window.GetComponent<UIElement>();
            windowElement.showActionsGO = refresh;
            windowElement.hideActionsGO = refresh;
            SceneUI.ButtonObject("OpenMapButton", GameScene.canvas, "Map").onClick.AddListener(windowElement.Show);
            var close = SceneUI.ButtonObject("CloseMapButton", window.transform, "Close");
            close.onClick.AddListener(windowElement.Hide);

            // The scroll view and its grid.
            var viewport = new GameObject("MapViewport");
            viewport.transform.SetParent(window.transform, false);
            var viewportRect = viewport.AddComponent<RectTransform>();
            viewportRect.sizeDelta = new Vector2(ViewSize, ViewSize);
            var scroll = window.AddComponent<MapScrollRect>();
            scroll.viewport = viewportRect;

            var gridGO = new GameObject("MapGrid");
            gridGO.transform.SetParent(viewport.transform, false);
            var gridRect = gridGO.AddComponent<RectTransform>();
            gridRect.sizeDelta = new Vector2(ViewSize, ViewSize);
            scroll.content = gridRect;
            var grid = gridGO.AddComponent<UI.GridController>();
            grid.map = map;
            gridGO.AddComponent<SaveGridControllerOffset>();
            grid.gridNodePrefab = GridNodePrefab();
            refreshAction.gridController = grid;

            var scrollController = gridGO.AddComponent<MapScrollRectController>();
            scrollController.scrollRect = scroll;
            scrollController.gridController = grid;
            scrollController.minNodeWidth = 20f;
            scrollController.maxNodeWidth = 120f;
            grid.mapScrollRectController = scrollController;
            scroll.mapScrollRectController = scrollController;

            var mouse = gridGO.AddComponent<MapMouseInteraction>();
            mouse.viewPort = viewportRect;
            mouse.addNodeButtonPrefab = AddIslandButtonPrefab();

            // Scrolling and zooming by buttons, centring on the player, jumping to coordinates.
            SceneUI.ButtonObject("MapLeftButton", window.transform, "<").onClick.AddListener(() => grid.ShiftGridLeft(1));
            SceneUI.ButtonObject("MapRightButton", window.transform, ">").onClick.AddListener(() => grid.ShiftGridRight(1));
            SceneUI.ButtonObject("MapUpButton", window.transform, "^").onClick.AddListener(() => grid.ShiftGridUp(1));
            SceneUI.ButtonObject("MapDownButton", window.transform, "v").onClick.AddListener(() => grid.ShiftGridDown(1));
            SceneUI.ButtonObject("ZoomInButton", window.transform, "+").onClick.AddListener(() => scrollController.ZoomMap(0.25f));
            SceneUI.ButtonObject("ZoomOutButton", window.transform, "-").onClick.AddListener(() => scrollController.ZoomMap(-0.25f));
            var centre = SceneUI.ButtonObject("CentreMapButton", window.transform, "Me");
            var centreAction = centre.gameObject.AddComponent<SetGridControllerOffsetToPlayerLocAction>();
            centreAction.gridController = grid;
            centre.onClick.AddListener(() => centreAction.DoAction(null));

            var jump = window.AddComponent<MapJumpToXY>();
            jump.gridController = grid;
            jump.xInputField = SceneUI.Field("MapXField", window.transform);
            jump.yInputField = SceneUI.Field("MapYField", window.transform);
            SceneUI.ButtonObject("MapJumpButton", window.transform, "Go").onClick.AddListener(jump.JumpToXY);

            // The selected island's panel: its place, its mark icons, deleting and resizing it.
            var panelGO = SceneUI.Window("NodeEditPanel", window.transform, false);
            var panel = panelGO.AddComponent<NodeEditPanel>();
            panel.gridController = grid;
            panel.islandLocLabel = SceneUI.Label("IslandLocLabel", panelGO.transform, string.Empty);
            panel.iconMenu = new GameObject("IconMenu");
            panel.iconMenu.transform.SetParent(panelGO.transform, false);
            panel.iconMenu.AddComponent<RectTransform>();
            panel.iconButtonPrefab = IconButtonPrefab();
            SceneUI.ButtonObject("DeleteIslandButton", panelGO.transform, "Delete").onClick.AddListener(panel.DeleteSelectedMapNode);
            SceneUI.ButtonObject("LargeIslandButton", panelGO.transform, "Large").onClick.AddListener(panel.ToggleLargeSelectedMapNode);
            MapNotes(panel);
            MapGamepad(window, close.gameObject, grid, panel);

            // Offered on starting a game whose islands were upgraded: marks as many islands as the
            // old map had right.
            var offer = SceneUI.Window("FreeMarksOffer", GameScene.canvas, false);
            var freeMarks = offer.AddComponent<FreeMapMarks>();
            freeMarks.uiElement = offer.GetComponent<UIElement>();
            freeMarks.mapGridController = grid;
            SceneUI.ButtonObject("FreeMarksButton", offer.transform, "Mark my old islands").onClick.AddListener(freeMarks.ButtonPressed);
        }

        /// <summary>
        /// The map by gamepad: while one is in use, the map opens on a button that starts picking an
        /// island, where the close button and the grid's mouse handling step aside. While picking, the
        /// D-pad shifts the grid a cell at a time, the right stick zooms it, Fire3 jumps it home to
        /// the cell (0, 0), and Submit on the cursor over the cell in the middle selects or marks
        /// that island and opens its panel on the notes button.
        /// </summary>
        static void MapGamepad(GameObject window, GameObject close, UI.GridController grid, NodeEditPanel panel) {
            var gamepad = window.AddComponent<MapGamepadController>();
            gamepad.gridController = grid;
            gamepad.mapUIElement = window.GetComponent<UIElement>();
            gamepad.mapInputContext = window.AddComponent<InputContext>();
            gamepad.nodeEditInputContext = panel.gameObject.AddComponent<InputContext>();
            // The grid keeps showing while it takes no mouse.
            var viewport = grid.transform.parent.gameObject;
            viewport.AddComponent<CanvasGroup>();
            gamepad.gridUIElement = viewport.AddComponent<UIElement>();
            gamepad.gridUIElement.initialState = true;
            gamepad.gridUIElement.toggleAlpha = false;
            close.AddComponent<CanvasGroup>();
            gamepad.closeMapButtonUIElement = close.AddComponent<UIElement>();
            gamepad.closeMapButtonUIElement.initialState = true;

            var pick = SceneUI.Window("MapGamepadPickButton", window.transform, false);
            pick.AddComponent<Button>().onClick.AddListener(() => gamepad.SetGamepadMapSelection(true));
            SceneUI.Label("MapGamepadPickButtonLabel", pick.transform, "Pick an island");
            gamepad.gamepadGridSelectionButtonUIElement = pick.GetComponent<UIElement>();
            var selection = window.AddComponent<UIElementSelectionOptions>();
            selection.defaultSelection = pick;
            selection.disableInteractionWhileShown = new CanvasGroup[0];

            var cursor = SceneUI.Window("MapIslandCursor", grid.transform, false);
            cursor.AddComponent<Image>();
            cursor.AddComponent<SparkActionOnSubmitOrClick>();
            // The node under the cursor, which takes the focus over an island, selects it on A as well.
            grid.gridNodePrefab.AddComponent<SparkActionOnSubmit>();
            foreach (var go in new[] { cursor, grid.gridNodePrefab }) {
                var select = go.AddComponent<SelectOrCreateIslandAction>();
                select.gridController = grid;
                select.mapGamepadController = gamepad;
                select.targetSelection = panel.transform.Find("MapNotesButton").gameObject;
            }
            gamepad.gamepadIslandSelectionButtonUIElement = cursor.GetComponent<UIElement>();

            GamepadInput(window, "MapShiftX", InputName.DPadHorizontal).AddComponent<ShiftZoomMapGridAction>().axis = ShiftZoomMapGridAction.Axis.Horizontal;
            GamepadInput(window, "MapShiftY", InputName.DPadVertical).AddComponent<ShiftZoomMapGridAction>().axis = ShiftZoomMapGridAction.Axis.Vertical;
            GamepadInput(window, "MapZoom", InputName.Vertical2).AddComponent<ShiftZoomMapGridAction>().axis = ShiftZoomMapGridAction.Axis.Zoom;
            var jumpHome = GamepadInput(window, "MapJumpHome", InputName.Fire3);
            jumpHome.AddComponent<SetGridControllerOffsetAction>().gridController = grid;
            // After the jump, a zoom by the resting stick's zero puts the cursor on the cell now
            // under the offset, as it does after a D-pad step.
            jumpHome.AddComponent<ShiftZoomMapGridAction>().axis = ShiftZoomMapGridAction.Axis.Zoom;
            foreach (var shift in window.GetComponentsInChildren<ShiftZoomMapGridAction>()) {
                shift.gridController = grid;
                shift.mapGamepadController = gamepad;
            }
        }

        /// <summary>
        /// An object under the window whose actions a press of the input runs while the map's
        /// gamepad input is on.
        /// </summary>
        static GameObject GamepadInput(GameObject window, string name, InputName input) {
            var go = new GameObject(name);
            go.transform.SetParent(window.transform, false);
            var spark = go.AddComponent<SparkActionOnInputCommand>();
            spark.context = window.GetComponent<MapGamepadController>().mapInputContext;
            spark.command = new InputCommand(input);
            return go;
        }

        /// <summary>
        /// The selected island's notes: a section of their own for each island in a journal that
        /// the player writes in and that is saved with the game. The panel's notes button opens the
        /// island's section in the journal window, and a mark shows on the panel when it has notes.
        /// The journal's writing field shows while its section is one the player may write in;
        /// closing the journal turns it back to the quest journal.
        /// </summary>
        static void MapNotes(NodeEditPanel panel) {
            var notes = new GameObject("MapNotes").AddComponent<SavableJournalSectionContainer>();
            notes.mainSectionTitle = "Map notes";
            notes.saveFileName = "MapNotes.txt";
            var button = SceneUI.ButtonObject("MapNotesButton", panel.transform, "Notes");
            var open = button.gameObject.AddComponent<OpenMapNotes>();
            open.nodeEditPanel = panel;
            open.sectionContainer = notes;
            button.onClick.AddListener(open.Open);

            var mark = SceneUI.Window("MapNotesMark", panel.transform, false);
            SceneUI.Label("MapNotesMarkLabel", mark.transform, "Notes written");
            var markButton = panel.gameObject.AddComponent<MapJournalButtonUI>();
            markButton.openMapNotes = open;
            markButton.nodeEditPanel = panel;
            markButton.entryExistsActions = SetState(mark, "ShowNotesMark", SwitchType.On);
            markButton.entryDoesNotExistActions = SetState(mark, "HideNotesMark", SwitchType.Off);

            var journal = Object.FindObjectOfType<PlayerJournalUI>();
            var writer = SceneUI.Window("JournalNoteWriter", journal.transform, false);
            var field = SceneUI.Field("JournalNoteField", writer.transform);
            SceneUI.ButtonObject("JournalWriteButton", writer.transform, "Write").onClick.AddListener(() => {
                var section = PlayerJournal.instance.sectionContainer;
                section.CreateEntry(section.section, field.text);
                section.NotifySectionUpdatedListeners();
                field.text = string.Empty;
            });
            var sparker = writer.AddComponent<IUpdateEventActionSparker>();
            sparker.iUpdateEventGameObject = journal.gameObject;
            writer.AddComponent<JournalSectionEditableCondition>();
            sparker.actionGameObject = SetState(writer, "ShowNoteWriter", SwitchType.On);
            sparker.conditionsNotMetActions = SetState(writer, "HideNoteWriter", SwitchType.Off);

            var back = new GameObject("JournalBackToQuests");
            back.transform.SetParent(journal.transform, false);
            var backAction = back.AddComponent<SetJournalSectionContainerAction>();
            backAction.journal = journal.playerJournal;
            backAction.targetSection = journal.playerJournal.initialSectionContainer;
            journal.hideActionsGO = back;
        }

        /// <summary>
        /// An action object beside the window that shows or hides it.
        /// </summary>
        static GameObject SetState(GameObject window, string name, SwitchType state) {
            var go = new GameObject(name);
            go.transform.SetParent(window.transform.parent, false);
            var action = go.AddComponent<SetUIElementStateAction>();
            action.element = window.GetComponent<UIElement>();
            action.switchType = state;
            return go;
        }

        /// <summary>
        /// A grid node: a clickable cell that shows its mark icons.
        /// </summary>
        static GameObject GridNodePrefab() {
            var node = new GameObject("GridNode");
            node.transform.SetParent(GameScene.prefabs, false);
            node.AddComponent<RectTransform>();
            node.AddComponent<RawImage>();
            node.AddComponent<GridNode>();
            var marks = node.AddComponent<GUIMapNode>();
            marks.iconPrefab = IconPrefab("MarkIcon");
            return node;
        }

        static GameObject IconPrefab(string name) {
            var icon = new GameObject(name);
            icon.transform.SetParent(GameScene.prefabs, false);
            icon.AddComponent<RectTransform>();
            icon.AddComponent<RawImage>();
            icon.AddComponent<IslandIcon>();
            return icon;
        }

        /// <summary>
        /// A mark icon's button on the edit panel; the panel gives it its icon.
        /// </summary>
        static GameObject IconButtonPrefab() {
            var button = new GameObject("MarkButton");
            button.transform.SetParent(GameScene.prefabs, false);
            button.AddComponent<RectTransform>();
            button.AddComponent<Button>();
            var icon = new GameObject("MarkButtonIcon");
            icon.transform.SetParent(button.transform, false);
            icon.AddComponent<RectTransform>();
            icon.AddComponent<RawImage>();
            icon.AddComponent<IslandIcon>();
            return button;
        }

        /// <summary>
        /// The "add island" button put on the empty cell under the mouse.
        /// </summary>
        static GameObject AddIslandButtonPrefab() {
            var go = new GameObject("AddIslandButton");
            go.transform.SetParent(GameScene.prefabs, false);
            go.AddComponent<RectTransform>();
            go.AddComponent<CanvasGroup>();
            go.AddComponent<UIElement>().initialState = true;
            go.AddComponent<Button>();
            SceneUI.Label("AddIslandButtonLabel", go.transform, "+");
            return go;
        }
    }
}
