using UnityEngine;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// The world map, island search with map items and beacons, and the quests and journal.
    /// </summary>
    public static class GameMap {
        /// <summary>
        /// The map's view, in canvas units: the grid starts at this width for its cells.
        /// </summary>
        const float ViewSize = 440f;

        public static void Build() {
            BuildMap();
            BuildIslandSearch();
        }

        /// <summary>
        /// The beacons over the islands found near the player, renewed when the player enters a new
        /// grid cell, and a treasure map lying on the dock that tells where its island is.
        /// </summary>
        static void BuildIslandSearch() {
            var beaconGO = new GameObject("BeaconMaster");
            var search = beaconGO.AddComponent<IslandSearchRadius>();
            search.centerAtPlayer = true;
            search.searchGridRadius = 4;
            search.islandTypePrefabs = new GameObject[0];
            var beacons = beaconGO.AddComponent<BeaconMaster>();
            beacons.currentBeacons = new System.Collections.Generic.List<GameObject>();
            var beacon = new GameObject("Beacon");
            beacon.transform.SetParent(GameScene.prefabs, false);
            var light = new GameObject("BeaconLight");
            light.transform.SetParent(beacon.transform, false);
            light.AddComponent<StayAtDistance>().target = beacon.transform;
            beacons.beaconTargetPrefab = beacon;

            var mapItem = new GameObject("TreasureMap");
            mapItem.transform.position = GameScene.player.transform.position;
            var mapSearch = mapItem.AddComponent<IslandSearchRadius>();
            mapSearch.searchGridRadius = 6;
            mapSearch.islandTypePrefabs = new GameObject[0];
            mapItem.AddComponent<MapItem>().islandSearch = mapSearch;
        }

        /// <summary>
        /// The map window: a grid of the player's marked islands, the add-island button that follows
        /// the mouse, the edit panel of the selected island with its mark icons, and buttons to
        /// scroll, zoom, centre on the player and jump to typed coordinates. Opening the window
        /// rebuilds the grid; closing it saves the map.
        /// </summary>
        static void BuildMap() {
            // The add-island button hides while a gamepad is in use.
            if (Object.FindObjectOfType<InputMode>() == null) {
                new GameObject("InputMode").AddComponent<InputMode>();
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
            SceneUI.ButtonObject("CloseMapButton", window.transform, "Close").onClick.AddListener(windowElement.Hide);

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
