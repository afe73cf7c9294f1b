/*
 * Builds the game scene's in-game UI and its fisherman NPC in code. Build gives the EventSystem an
 * input module if it has none, then calls four builders. Each builder creates GameObjects, adds
 * the game's components, fills their fields, and ties buttons' onClick lists to methods of those
 * components. Windows and panels hang off GameScene.canvas, while templates and the herring item
 * are parented under GameScene.prefabs. Build needs GameScene.canvas, prefabs and player to be
 * set, and needs an EventSystem and a VirtualPosition in the scene; if one is missing it throws a
 * NullReferenceException partway through and leaves the earlier parts built.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// The in-game menus: pause and options, help, books and tooltips, NPC dialogs and messages.
    /// </summary>
    public static class GameMenus {
        /// <summary>
        /// The item id the traded herring is created with, passed to GameItems.NewItem in
        /// NPCDialog.
        /// </summary>
        public const int HerringID = 453;

        public static void Build() {
            var canvas = GameScene.canvas;
            // The game's UI input module, so hover, selection moves and submits reach the UI.
            var eventSystem = UnityEngine.Object.FindObjectOfType<EventSystem>();
            // Only an EventSystem with no input module of any kind gets a SaltInputModule, so an
            // existing module is never doubled; with no EventSystem in the scene, eventSystem is
            // null and this line throws.
            if (eventSystem.GetComponent<BaseInputModule>() == null) {
                eventSystem.gameObject.AddComponent<SaltInputModule>();
            }
            // The order sets the sibling order under canvas, and later siblings draw over earlier
            // ones, so the tooltip panel ends up above the dialog, pause, options, help and book
            // windows.
            NPCDialog(canvas);
            PauseAndOptions(canvas);
            HelpAndBook(canvas);
            Tooltips(canvas);
        }

        /// <summary>
        /// A fisherman to talk to, behind and to the right of the player's start: his greeting offers
        /// advice (with the island he last saw), the advice offers a trade that asks yes or no, and the answer's actions show an info
        /// text, a yes handing over a fish. Each set of options ends with a goodbye that brings back the leave button.
        /// </summary>
        static void NPCDialog(Transform canvas) {
            var npc = new GameObject("Fisherman");
            // Parenting with worldPositionStays false and then setting the world-space position
            // puts the NPC at that world point whatever offset the VirtualPosition object has.
            npc.transform.SetParent(UnityEngine.Object.FindObjectOfType<VirtualPosition>().transform, false);
            npc.transform.position = new Vector3(-18.7f, 2.5f, -9.5f);
            npc.AddComponent<BoxCollider>().size = new Vector3(0.8f, 2f, 0.6f);
            npc.AddComponent<WorldInteractable>();
            npc.AddComponent<SparkActionOnInteract>();
            var dialog = npc.AddComponent<NPCDialog>();
            dialog.text = "Ahoy! The fish are biting today.";
            var greeting = Child(npc.transform, "Greeting");
            dialog.dialogActions = greeting;
            var ask = Option(greeting.transform, "AskOption", "Any advice?");
            // The greeting's options action is given greeting's own transform as optionsRoot, the
            // parent of AskOption and of the ByeOption that Goodbye adds later.
            greeting.AddComponent<ShowDialogOptionsAction>().optionsRoot = greeting.transform;
            // His advice names the nearest island he knows of, when there is one near enough.
            var tip = Child(npc.transform, "IslandTip");
            var search = tip.AddComponent<IslandSearchRadius>();
            search.searchGridRadius = 6;
            search.islandTypePrefabs = new GameObject[0];
            var tipText = tip.AddComponent<IslandSearchResultDescription>();
            tipText.noFind = "Keep clear of the reef, and the sharks keep clear of you.";
            tipText.beforePosition = tipText.noFind + " I saw land out at ";
            tipText.afterPosition = ".";
            // The ask option's text comes from the tip object, which carries the
            // IslandSearchResultDescription, rather than from a fixed string as ByeOption's does.
            ask.gameObject.AddComponent<ChangeDialogTextAction>().iDescriptionInterface = tip;
            // Unlike the greeting's, this ShowDialogOptionsAction gets no optionsRoot; TradeOption
            // and the ByeOption added later are children of ask.
            ask.gameObject.AddComponent<ShowDialogOptionsAction>();
            var trade = Option(ask.transform, "TradeOption", "Trade you my hat for a fish?");
            var tradeDialog = trade.gameObject.AddComponent<RunChildActionOnDialog>();
            tradeDialog.dialogText = "Give the fisherman your hat?";
            // For the hat, a herring from his catch.
            var traded = Child(trade.transform, "TradeDone");
            traded.AddComponent<InfoTextAction>().infoText = "The fisherman hands you a fish.";
            // The herring is made here under GameScene.prefabs with HerringID and stacks up to 10;
            // the gift passes its GameObject with a count of 1.
            var fish = GameItems.NewItem(GameScene.prefabs, "Herring", HerringID);
            fish.maxStackSize = 10;
            traded.AddComponent<GivePlayerItemsAction>().items = new[] { new ItemCount(fish.gameObject, 1) };
            // TradeRefused is a child of the NPC, not of the trade option as TradeDone is, and
            // reaches the trade only through dialogFaleActions.
            var refused = Child(npc.transform, "TradeRefused");
            refused.AddComponent<InfoTextAction>().infoText = "The fisherman shrugs.";
            tradeDialog.dialogFaleActions = refused;
            // Goodbye runs after each parent's other options exist, so ByeOption is the last child
            // of both greeting and ask; the trade option gets none.
            Goodbye(greeting.transform);
            Goodbye(ask.transform);
            var talk = npc.AddComponent<NPCDialogAction>();
            talk.dialog = dialog;

            // The dialog window: its text, the main panel with the leave button, and the options.
            var windowGO = SceneUI.Panel("NPCDialog", canvas, false);
            // NPCDialogGUI gets its text label, main panel and options GUI here; the main panel is
            // the UIElement SceneUI.Window puts on its object, and its Leave button calls
            // gui.Hide.
            var gui = windowGO.AddComponent<NPCDialogGUI>();
            gui.dialogText = SceneUI.Label("NPCDialogText", windowGO.transform, string.Empty);
            var main = SceneUI.Window("NPCDialogMain", windowGO.transform, false);
            gui.mainPanel = main.GetComponent<UIElement>();
            SceneUI.ButtonObject("NPCDialogLeave", main.transform, "Leave").onClick.AddListener(gui.Hide);
            var optionsGO = SceneUI.Panel("NPCDialogOptions", windowGO.transform, false);
            var options = optionsGO.AddComponent<DialogOptionsGUI>();
            options.dialogOptionsPanel = (RectTransform)optionsGO.transform;
            // The option button template lives under GameScene.prefabs, outside the window, and
            // has an empty label.
            options.dialogOptionTemplate = SceneUI.ButtonObject("DialogOptionButton", GameScene.prefabs, string.Empty).gameObject;
            gui.dialogOptionsGUI = options;
        }

        /// <summary>
        /// Adds a "Goodbye." option under parent that sets the dialog text to "Fair winds!" and
        /// shows the main panel again, where the Leave button is.
        /// </summary>
        static void Goodbye(Transform parent) {
            var bye = Option(parent, "ByeOption", "Goodbye.").gameObject;
            bye.AddComponent<ChangeDialogTextAction>().text = "Fair winds!";
            bye.AddComponent<ShowDialogMainPanelAction>();
        }

        /// <summary>
        /// Returns the DialogOption component, so callers can nest further options under
        /// option.transform or add action components to its GameObject.
        /// </summary>
        static DialogOption Option(Transform parent, string name, string text) {
            var option = Child(parent, name).AddComponent<DialogOption>();
            option.text = text;
            return option;
        }

        /// <summary>
        /// Escape opens the pause menu, which resumes or saves; its options button opens the options window, whose toggles and
        /// sliders set OptionsController's properties, and whose apply button saves them. The options
        /// take effect on the graphics settings, the camera's field of view and its look.
        /// </summary>
        static void PauseAndOptions(Transform canvas) {
            var pauseGO = new GameObject("PauseMenu");
            var pause = pauseGO.AddComponent<PauseMenuGUI>();
            // The pause component's own appearance drawing is switched off; its buttons live on
            // the canvas panel built next.
            pause.appearance.draw = false;
            pause.text.text = "Paused";
            pauseGO.AddComponent<OpenWindowHotkey>().button = InputActionType.Escape;
            var panel = SceneUI.Panel("PauseMenuPanel", canvas, true);
            // The panel starts inactive, and the GameObjectActiveMirrorWindowState on the pause
            // object is given it as its target.
            panel.SetActive(false);
            pauseGO.AddComponent<GameObjectActiveMirrorWindowState>().targetGameObject = panel;
            SceneUI.ButtonObject("ResumeButton", panel.transform, "Resume").onClick.AddListener(pause.Close);
            // Its save button saves the game at once.
            var saveGame = SceneUI.ButtonObject("PauseSaveButton", panel.transform, "Save").gameObject;
            // SparkActionOnSubmitOrClick sits with SaveGameAction on the same button, so both a
            // click and a submit from the input module reach the save.
            saveGame.AddComponent<SparkActionOnSubmitOrClick>();
            saveGame.AddComponent<SaveGameAction>();

            var optionsGO = SceneUI.Window("OptionsMenu", canvas, false);
            var options = optionsGO.GetComponent<UIElement>();
            var controller = optionsGO.AddComponent<OptionsController>();
            // Each control has two links: its onValueChanged listener writes straight into the
            // OptionsController property, and the matching refresher field holds the control for
            // RefreshOptions when the window opens.
            var refresher = optionsGO.AddComponent<GraphicsMenuRefresher>();
            var t = optionsGO.transform;
            refresher.oldOceanGraphics = Toggle(t, "OldOceanToggle", "Old ocean", v => controller.oldOceanGraphics = v);
            refresher.forwardRendering = Toggle(t, "ForwardRenderingToggle", "Forward rendering", v => controller.forwardRendering = v);
            refresher.sunshafts = Toggle(t, "SunshaftsToggle", "Sun shafts", v => controller.sunshafts = v);
            refresher.bloom = Toggle(t, "BloomToggle", "Bloom", v => controller.bloom = v);
            refresher.hdr = Toggle(t, "HDRToggle", "HDR", v => controller.hdr = v);
            refresher.shadows = Toggle(t, "ShadowsToggle", "Shadows", v => controller.shadows = v);
            refresher.invertYAxis = Toggle(t, "InvertYToggle", "Invert Y", v => controller.invertYAxis = v);
            refresher.controllerEnabled = Toggle(t, "ControllerToggle", "Controller", v => controller.controllerEnabled = v);
            refresher.fastLoadMode = Toggle(t, "FastLoadToggle", "Fast load", v => controller.fastLoadMode = v);
            refresher.oldGrass = Toggle(t, "OldGrassToggle", "Old grass", v => controller.oldGrass = v);
            refresher.alwaysShowKeyboardHotbar = Toggle(t, "KeyboardHotbarToggle", "Keyboard hotbar", v => controller.alwaysShowKeyboardHotbar = v);
            refresher.alwaysShowGamepadHotbar = Toggle(t, "GamepadHotbarToggle", "Gamepad hotbar", v => controller.alwaysShowGamepadHotbar = v);
            refresher.dynamicHotbar = Toggle(t, "DynamicHotbarToggle", "Dynamic hotbar", v => controller.dynamicHotbar = v);
            refresher.vSync = Toggle(t, "VSyncToggle", "VSync", v => controller.vSync = v);
            // Whole-number sliders give steps: shadow resolution 0 to 2 gives three values, island
            // distance 1 to 3 gives three, and island generation speed 1 to 10 gives ten. The
            // other sliders pass any float in range, such as a field of view of 72.5.
            refresher.shadowResolution = Slider(t, "ShadowResolutionSlider", 0, 2, true, v => controller.shadowResolution = v);
            refresher.fieldOfView = Slider(t, "FOVSlider", 30, 130, false, v => controller.fieldOfView = v);
            refresher.islandSpawnDistance = Slider(t, "IslandDistanceSlider", 1, 3, true, v => controller.islandSpawnDistance = v);
            refresher.foliageDensity = Slider(t, "FoliageDensitySlider", 0, 20, false, v => controller.foliageDensity = v);
            refresher.foliageDistance = Slider(t, "FoliageDistanceSlider", 0, 500, false, v => controller.foliageDistance = v);
            refresher.minIslandGenSpeed = Slider(t, "IslandGenSpeedSlider", 1, 10, true, v => controller.minIslandGenSpeed = v);
            // The refresher stores this slider as targetIslandGenFPS, while it writes the
            // controller's targetIslandSpawnFPS.
            refresher.targetIslandGenFPS = Slider(t, "IslandGenFPSSlider", 15, 60, true, v => controller.targetIslandSpawnFPS = v);
            // The volume sliders call ApplySoundOptions on every change, while the other listeners
            // only set a property and leave ApplyOptions to the Apply button.
            refresher.masterVolume = Slider(t, "MasterVolumeSlider", 0, 100, false, v => { controller.masterVolume = v; controller.ApplySoundOptions(); });
            refresher.musicVolume = Slider(t, "MusicVolumeSlider", 0, 100, false, v => { controller.musicVolume = v; controller.ApplySoundOptions(); });
            refresher.xSensitivity = Slider(t, "XSensitivitySlider", 1, 100, false, v => controller.xSensitivity = v);
            refresher.ySensitivity = Slider(t, "YSensitivitySlider", 1, 100, false, v => controller.ySensitivity = v);
            var apply = SceneUI.ButtonObject("OptionsApplyButton", t, "Apply");
            // UnityEvent listeners run in the order they were added, so Apply runs ApplyOptions
            // before the window hides, and Cancel runs ResetOptions before it hides.
            apply.onClick.AddListener(controller.ApplyOptions);
            apply.onClick.AddListener(options.Hide);
            var cancel = SceneUI.ButtonObject("OptionsCancelButton", t, "Cancel");
            cancel.onClick.AddListener(controller.ResetOptions);
            cancel.onClick.AddListener(options.Hide);

            var openOptions = SceneUI.ButtonObject("OptionsButton", panel.transform, "Options");
            openOptions.onClick.AddListener(options.Show);
            // Show runs before RefreshOptions because it was added first.
            openOptions.onClick.AddListener(refresher.RefreshOptions);

            // What the saved options act on.
            var graphics = new GameObject("GraphicsOptions");
            graphics.AddComponent<VSyncOption>();
            graphics.AddComponent<ShadowOption>();
            // The first Camera among the player's children gets the Y inversion, sensitivity and
            // FOV loaders; GameScene.player must be set and have a camera, or this line throws.
            var camera = GameScene.player.GetComponentInChildren<Camera>().gameObject;
            camera.AddComponent<LoadYInversionOption>();
            camera.AddComponent<LoadMouseSensitivity>();
            // LoadMouseSensitivity goes on both the camera and the player object, one component
            // each.
            GameScene.player.AddComponent<LoadMouseSensitivity>();
            camera.AddComponent<LoadFOV>();
        }

        /// <summary>
        /// Each toggle passes its new value to set, the setter lambda the caller supplies.
        /// </summary>
        static Toggle Toggle(Transform parent, string name, string text, Action<bool> set) {
            var toggle = SceneUI.ToggleObject(name, parent, text);
            toggle.onValueChanged.AddListener(v => set(v));
            return toggle;
        }

        /// <summary>
        /// The range and whole-number flag are set before the listener is added, so any clamping
        /// during setup never calls set. The slider gets only a RectTransform, with no fill, handle
        /// or background graphics.
        /// </summary>
        static Slider Slider(Transform parent, string name, float min, float max, bool whole, Action<float> set) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            var slider = go.AddComponent<Slider>();
            slider.minValue = min;
            slider.maxValue = max;
            slider.wholeNumbers = whole;
            slider.onValueChanged.AddListener(v => set(v));
            return slider;
        }

        /// <summary>
        /// The journal button opens the book; the book's first showing brings up the help
        /// notification for books, which opens the help window on that entry and marks it seen.
        /// </summary>
        static void HelpAndBook(Transform canvas) {
            var helpSystemGO = new GameObject("HelpSystem");
            var helpSystem = helpSystemGO.AddComponent<HelpSystem>();
            var entry = Child(helpSystemGO.transform, "BooksHelp").AddComponent<HelpSystemEntry>();
            entry.title = "Books";
            // The entry's body text is written by reflection into HelpSystemEntry's non-public
            // instance field _bodyString. If that field is renamed or removed, GetField returns
            // null and SetValue throws a NullReferenceException.
            typeof(HelpSystemEntry).GetField("_bodyString", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(entry, "Use the page buttons to turn the pages of a book.");

            var helpWindowGO = SceneUI.Window("HelpWindow", canvas, false);
            var helpWindow = helpWindowGO.GetComponent<UIElement>();
            var helpUI = helpWindowGO.AddComponent<HelpSystemUI>();
            helpUI.helpSystem = helpSystem;
            // The topic entry template is parented under GameScene.prefabs, and its
            // HelpSystemEntryUI shows the title in a Text on the same object; HelpTopics is the
            // RectTransform given as the parent for entries.
            var topic = new GameObject("HelpTopic");
            topic.transform.SetParent(GameScene.prefabs, false);
            topic.AddComponent<RectTransform>();
            topic.AddComponent<HelpSystemEntryUI>().titleUI = topic.AddComponent<Text>();
            helpUI.topicEntryPrefab = topic;
            var topics = new GameObject("HelpTopics");
            topics.transform.SetParent(helpWindowGO.transform, false);
            helpUI.topicEntryParent = topics.AddComponent<RectTransform>();
            helpUI.titleTextUI = SceneUI.Label("HelpTitle", helpWindowGO.transform, string.Empty);
            helpUI.bodyTextUI = SceneUI.Label("HelpBody", helpWindowGO.transform, string.Empty);
            SceneUI.ButtonObject("HelpCloseButton", helpWindowGO.transform, "Close").onClick.AddListener(helpWindow.Hide);

            var notificationGO = SceneUI.Window("HelpNotification", canvas, false);
            helpUI.helpNotificationUI = notificationGO.GetComponent<UIElement>();
            helpUI.helpNotificationUISubjectText = SceneUI.Label("HelpNotificationSubject", notificationGO.transform, string.Empty);
            // The Help button's three listeners run in order: show the help window, process the
            // mark-seen queue, then hide the notification.
            var readHelp = SceneUI.ButtonObject("HelpNotificationButton", notificationGO.transform, "Help");
            readHelp.onClick.AddListener(helpWindow.Show);
            readHelp.onClick.AddListener(helpUI.ProcessMarkSeenQueue);
            readHelp.onClick.AddListener(helpUI.helpNotificationUI.Hide);

            var bookGO = SceneUI.Panel("Book", canvas, false);
            // 44100 / 2 gives 22050 samples at 44100 Hz on one channel, which is a half-second
            // clip; no sample data is set on it.
            bookGO.AddComponent<AudioSource>().clip = AudioClip.Create("PageTurn", 44100 / 2, 1, 44100, false);
            var book = bookGO.AddComponent<BookUI>();
            book.leftPageText = SceneUI.Label("BookLeftPage", bookGO.transform, string.Empty);
            book.rightPageText = SceneUI.Label("BookRightPage", bookGO.transform, string.Empty);
            book.fullImage = Image(bookGO.transform, "BookFullImage");
            book.leftPageImage = Image(bookGO.transform, "BookLeftImage");
            book.rightPageImage = Image(bookGO.transform, "BookRightImage");
            SceneUI.ButtonObject("BookNextPage", bookGO.transform, ">").onClick.AddListener(book.TurnPageRight);
            SceneUI.ButtonObject("BookPrevPage", bookGO.transform, "<").onClick.AddListener(book.TurnPageLeft);
            SceneUI.ButtonObject("BookClose", bookGO.transform, "Close").onClick.AddListener(book.Hide);
            var bookShown = Child(bookGO.transform, "BookShownActions");
            // Uses the same title string, "Books", as the HelpSystemEntry made above; the two
            // strings must be changed together.
            bookShown.AddComponent<HelpNotificationAction>().helpEntryTitle = "Books";
            book.showActionsGO = bookShown;

            var journal = SceneUI.ButtonObject("JournalButton", canvas, "Journal");
            var open = journal.gameObject.AddComponent<OpenBookOnButtonPress>();
            // The journal text is four day entries separated by runs of three newlines.
            open.textAsset = new TextAsset("Day 1: washed ashore.\n\n\nDay 2: found a dock.\n\n\nDay 3: built a raft.\n\n\nDay 4: set sail.");
            journal.onClick.AddListener(open.OnButtonPressed);
        }

        /// <summary>
        /// Adds a RawImage, which shows a texture rather than a sprite, on a new child with a
        /// RectTransform.
        /// </summary>
        static RawImage Image(Transform parent, string name) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            return go.AddComponent<RawImage>();
        }

        /// <summary>
        /// A compass icon on the HUD, in the lower right past the pack's slots, whose tooltip shows while the mouse is over it.
        /// </summary>
        static void Tooltips(Transform canvas) {
            var tooltipGO = SceneUI.Panel("Tooltip", canvas, false);
            tooltipGO.AddComponent<TooltipUI>().textUI = SceneUI.Label("TooltipText", tooltipGO.transform, string.Empty);

            // The compass gets its own new Canvas with a GraphicRaycaster rather than going under
            // the main canvas, so this raycaster is the one that finds pointer events over it.
            var hud = new GameObject("HUDCanvas");
            hud.AddComponent<Canvas>();
            hud.AddComponent<GraphicRaycaster>();
            var icon = new GameObject("CompassIcon");
            icon.transform.SetParent(hud.transform, false);
            var rect = icon.AddComponent<RectTransform>();
            rect.sizeDelta = new Vector2(60, 60);
            rect.anchoredPosition = new Vector2(1850, 60);
            // The Image gives the raycaster a graphic to hit, since UI raycasts find only Graphics
            // with raycastTarget on, and Image has it on by default.
            icon.AddComponent<Image>();
            icon.AddComponent<Tooltip>().defaultText = "Compass: the needle points north.";
        }

        /// <summary>
        /// worldPositionStays false leaves the new object at its parent's origin, with a local
        /// position of zero.
        /// </summary>
        static GameObject Child(Transform parent, string name) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }
    }
}
