using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// What the "MainMenu" scene holds: the save services the menu calls (SaveMaster not loading on
    /// start, GlobalState, WorldState), the uGUI menu (new game, continue, load/delete slots, clear
    /// saves, delete all data, the yes/no dialog) and the legacy GUI parts the menu scripts still drive
    /// (the new-game slide with the random seed, the legacy load dialog).
    /// </summary>
    public static class MainMenuScene {
        const int Slots = 6;

        public static void Build() {
            var saveMasterGO = new GameObject("SaveMaster");
            var saveMaster = saveMasterGO.AddComponent<SaveMaster>();
            saveMaster.loadOnStart = false;
            new GameObject("WorldState").AddComponent<WorldState>();
            new GameObject("InputMaster").AddComponent<InputMaster>();
            new GameObject("EventSystem").AddComponent<EventSystem>();
            new GameObject("MainMenuTransitionController").AddComponent<MainMenuTransitionController>();

            var guiMaster = new GameObject("GUIMaster").AddComponent<GUIMaster>();
            guiMaster.guiTextures = new GUITexture[0];
            guiMaster.guiObjects = new GUIObject[0];
            guiMaster.infoGUI = Legacy<GUIWindow>("InfoText", null, string.Empty, new Rect(0, 40, 400, 30), false);

            var canvas = new GameObject("Canvas");
            canvas.AddComponent<Canvas>();
            var menuController = canvas.AddComponent<MainMenuController>();
            SceneUI.Dialog(canvas.transform);

            // The new-game window: shown while the legacy slide that NewGameButtonAction toggles is open.
            var newGame = new GameObject("NewGameWindow");
            newGame.transform.SetParent(canvas.transform, false);
            newGame.AddComponent<RectTransform>();
            var create = newGame.AddComponent<CreateNewGameButtonActionBeta>();
            create.nameTextbox = SceneUI.Field("SaveNameField", newGame.transform);
            create.seedbox = SceneUI.Field("SeedField", newGame.transform);
            create.customSeedToggle = SceneUI.ToggleObject("CustomSeedToggle", newGame.transform, "Custom seed");
            create.hardcoreToggle = SceneUI.ToggleObject("HardcoreToggle", newGame.transform, "Hardcore");
            SceneUI.ButtonObject("CreateGameButton", newGame.transform, "Start").onClick.AddListener(create.OnButtonPressed);
            newGame.SetActive(false);
            var slide = NewGameSlide(newGame);

            // The load window: a button per slot to play it, one to delete it, one to upgrade its islands.
            var loadWindow = SceneUI.Window("LoadGameWindow", canvas.transform, false);
            loadWindow.AddComponent<ConvertToSaveVersion2>();
            var islandGenVersion = loadWindow.AddComponent<IslandGenVersion>();
            var loadGame = loadWindow.AddComponent<LoadGameController>();
            loadGame.islandGenVersion = islandGenVersion;
            loadGame.saveButtons = new Button[Slots];
            islandGenVersion.UpgradeButtonElements = new UIElement[Slots];
            for (int i = 0; i < Slots; i++) {
                int slot = i;
                loadGame.saveButtons[i] = SceneUI.ButtonObject("Slot" + i, loadWindow.transform, string.Empty);
                loadGame.saveButtons[i].onClick.AddListener(() => loadGame.LoadGame(slot));
                SceneUI.ButtonObject("DeleteSlot" + i, loadWindow.transform, "Delete").onClick.AddListener(() => loadGame.DeleteGameConfirmation(slot));
                var upgrade = SceneUI.Window("UpgradeSlot" + i, loadWindow.transform, false);
                islandGenVersion.UpgradeButtonElements[i] = upgrade.GetComponent<UIElement>();
                var upgradeButton = SceneUI.ButtonObject("UpgradeSlot" + i + "Button", upgrade.transform, "Upgrade islands");
                upgradeButton.onClick.AddListener(() => islandGenVersion.SetIslandGenVersion2(slot));
                upgradeButton.onClick.AddListener(loadGame.RefreshGUI);
            }

            // The menu's own buttons.
            var menu = SceneUI.Window("MainMenuWindow", canvas.transform, true);
            var actions = menu.AddComponent<NewGameButtonAction>();
            actions.guiAnimation = slide;
            actions.maxSaves = Slots;
            SceneUI.ButtonObject("NewGameButton", menu.transform, "New Game").onClick.AddListener(actions.OnButtonPressed);
            var continueAction = menu.AddComponent<ContinueButtonAction>();
            continueAction.loadGameController = loadGame;
            SceneUI.ButtonObject("ContinueButton", menu.transform, "Continue").onClick.AddListener(continueAction.OnButtonPressed);
            var loadButton = SceneUI.ButtonObject("LoadGameButton", menu.transform, "Load Game");
            loadButton.onClick.AddListener(() => menuController.OpenThisWindow(loadWindow));
            loadButton.onClick.AddListener(loadGame.Open);
            var clear = menu.AddComponent<ClearSavesButtonAction>();
            SceneUI.ButtonObject("ClearSavesButton", menu.transform, "Clear Saves").onClick.AddListener(clear.OnButtonPressed);
            // Deleting all data, saves and options alike, after a yes in the dialog.
            var deleteAll = SceneUI.ButtonObject("DeleteAllDataButton", menu.transform, "Delete All Data").gameObject;
            deleteAll.AddComponent<SparkActionOnSubmitOrClick>();
            deleteAll.AddComponent<RunChildActionOnDialog>().dialogText = "This will delete all saves and options. Are you sure?";
            var deleteData = new GameObject("DeleteAllDataActions");
            deleteData.transform.SetParent(deleteAll.transform, false);
            deleteData.AddComponent<DeleteSaveDataAction>();

            LegacyLoadDialog(slide.GetComponent<GUIWindow>());

            // GlobalState comes after the legacy buttons, so that its Update saves what they set in the
            // same frame, before the scene load they ask for.
            var globalState = new GameObject("GlobalState");
            globalState.AddComponent<GlobalState>();
            saveMaster.prioritySavables.Add(globalState);
        }

        /// <summary>
        /// The legacy slide that NewGameButtonAction toggles: opening it shows the uGUI new-game window,
        /// and it holds the legacy seed text with its random-seed button and the legacy create button.
        /// </summary>
        static GUIAnimation NewGameSlide(GameObject newGameWindow) {
            var window = Legacy<GUIWindow>("NewGameSlide", null, string.Empty, new Rect(400, 200, 400, 300), false);
            var animator = window.gameObject.AddComponent<GUIWindowAnimator>();
            animator.speed = 4f;
            animator.playSound = false;
            window.gameObject.AddComponent<GameObjectActiveMirrorWindowState>().targetGameObject = newGameWindow;
            var seedText = Legacy<GUITextField>("SeedText", window.transform, string.Empty, new Rect(10, 40, 200, 30), true);
            var nameText = Legacy<GUITextField>("NameText", window.transform, string.Empty, new Rect(10, 10, 200, 30), true);
            Legacy<GUIButton>("RandomSeedButton", window.transform, "Random seed", new Rect(220, 40, 150, 30), true)
                .gameObject.AddComponent<RandomizeSeedButtonAction>().textfield = seedText;
            var create = Legacy<GUIButton>("LegacyCreateButton", window.transform, "Create", new Rect(10, 150, 150, 30), true)
                .gameObject.AddComponent<CreateNewGameButtonAction>();
            create.nameTextbox = nameText;
            create.seedbox = seedText;
            create.customSeedToggle = LegacyToggle("LegacySeedToggle", window.transform, new Rect(10, 80, 200, 30), "Default seed", "Custom seed");
            create.hardcoreToggle = LegacyToggle("LegacyHardcoreToggle", window.transform, new Rect(10, 110, 200, 30), "Normal", "Hardcore");
            return animator;
        }

        /// <summary>
        /// The legacy play button and load dialog: slot buttons that play a slot, delete buttons and a
        /// clear-all button, opened by the legacy load button.
        /// </summary>
        static void LegacyLoadDialog(GUIWindow newGameSlide) {
            Legacy<GUIButton>("PlayButton", null, "Play", new Rect(40, 300, 150, 30), true)
                .gameObject.AddComponent<PlayButtonAction>().newGameWindow = newGameSlide;
            var dialog = Legacy<LoadGameDialog>("LegacyLoadWindow", null, string.Empty, new Rect(400, 200, 400, 400), false);
            var animator = dialog.gameObject.AddComponent<GUIWindowAnimator>();
            animator.speed = 4f;
            animator.playSound = false;
            Legacy<GUIButton>("LegacyLoadButton", null, "Load", new Rect(40, 340, 150, 30), true)
                .gameObject.AddComponent<GUIAnimationOnButtonPress>().guiAnimation = animator;
            dialog.saveButtons = new GUIButton[Slots];
            for (int i = 0; i < Slots; i++) {
                dialog.saveButtons[i] = Legacy<GUIButton>("LegacySlot" + i, dialog.transform, string.Empty, new Rect(10, 10 + 40 * i, 250, 30), false);
                Legacy<GUIButton>("LegacyDelete" + i, dialog.transform, "Delete", new Rect(270, 10 + 40 * i, 100, 30), true)
                    .gameObject.AddComponent<DeleteSaveButtonAction>().saveID = i;
            }
            Legacy<GUIButton>("LegacyClearSavesButton", dialog.transform, "Clear saves", new Rect(10, 260, 150, 30), true)
                .gameObject.AddComponent<MainMenuClearSavesButtonAction>();
        }

        static T Legacy<T>(string name, Transform parent, string text, Rect inset, bool draw) where T : GUIObject {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            var gui = go.AddComponent<T>();
            gui.text.text = text;
            gui.text.textShadow = false;
            gui.text.getInsetFromPixelInset = true;
            gui.position.pixelInset = inset;
            gui.appearance.draw = draw;
            gui.interaction.ignoreMouse = !draw;
            return gui;
        }

        static GUIToggle LegacyToggle(string name, Transform parent, Rect inset, params string[] values) {
            var toggle = Legacy<GUIToggleButton>(name, parent, values[0], inset, true);
            toggle.values = values;
            return toggle;
        }
    }
}
