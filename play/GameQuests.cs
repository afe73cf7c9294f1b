using UnityEngine;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// The quests and the journal: a treasure hunter on the dock who is given a quest when he
    /// spawns, the quest window, the record of finished quests, and the quest journal whose entries
    /// the quests write.
    /// </summary>
    public static class GameQuests {
        /// <summary>Money is the stackable item with this id (Inventory.money).</summary>
        public const int GoldID = 58;

        public static void Build() {
            var canvas = GameScene.canvas;
            // Where quests finished at a place are recorded.
            new GameObject("StaticPositionalSaveMaster").AddComponent<StaticPositionalSaveMaster>();

            var journal = Journal(canvas);
            var questGUI = QuestWindow(canvas);
            TreasureHunter();
            QuestMaster<MerchantQuestMaster>("MerchantQuestMaster", TonicQuest(GameScene.prefabs));

            // Where the hunter's map shows the X: a mound on the dock's floor ahead of the berry shelf,
            // reached by looking down at it; a yes digs it up.
            var dig = new GameObject("DigSpot");
            dig.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            dig.transform.position = new Vector3(-24, 1.1f, -6.3f);
            dig.AddComponent<BoxCollider>().size = new Vector3(1, 0.2f, 1);
            dig.AddComponent<WorldInteractable>();
            dig.AddComponent<SparkActionOnInteract>();
            var ask = dig.AddComponent<DialogAction>();
            ask.message = "Dig at the X?";
            ask.yesActions = new GameObject("Dig");
            ask.yesActions.transform.SetParent(dig.transform, false);
            ask.yesActions.AddComponent<SaveFlagAction>().flag = "DugUpChest";
            ask.yesActions.AddComponent<InfoTextAction>().infoText = "You dig up an old chest.";
        }

        /// <summary>
        /// The merchant's words, shown by his window's talk button: his quest (taken when he spawns)
        /// shows in the quest window, and its own option hands the tonic over.
        /// </summary>
        public static void MerchantWord(Transform merchant) {
            var word = new GameObject("MerchantWord");
            word.transform.SetParent(merchant, false);
            var dialog = word.AddComponent<NPCDialog>();
            dialog.text = "Fresh bread, a coin a loaf. And I've a job, if you'll take it.";
            dialog.dialogActions = word;
            word.AddComponent<AddMerchantQuestOnSpawn>();
            word.AddComponent<ShowDialogOptionsAction>();
            word.AddComponent<QuestGUIAction>();
        }

        /// <summary>
        /// The quest journal: a key tree of entries (saved with the game), the section container
        /// that makes its pages from the active entries, the player's journal, and its window with
        /// two pages and the page buttons.
        /// </summary>
        static PlayerJournalUI Journal(Transform canvas) {
            var treeGO = new GameObject("QuestJournal");
            var tree = treeGO.AddComponent<QuestJournalEntryTree>();
            tree.key = "QuestJournal";
            tree.nodeActive = true;
            var main = Entry(treeGO.transform, "Journal", "Journal", true, false);
            Entry(main.transform, "Arrival", "Washed up beside a small island.", true, false);
            Entry(main.transform, "MetHunter", "An old treasure hunter on the dock wants his chest dug up.", false, true);
            Entry(main.transform, "ChestFound", "Dug up the hunter's chest at [[location]]; he paid me in gold.", false, true);

            var containerGO = new GameObject("QuestJournalSection");
            var container = containerGO.AddComponent<KeyTreeJournalSectionContainer>();
            container.rootNode = tree;
            container.firstSection = main;
            container.playerEditable = false;
            var playerJournal = new GameObject("PlayerJournal").AddComponent<PlayerJournal>();
            playerJournal.initialSectionContainer = container;

            var windowGO = SceneUI.Panel("JournalWindow", canvas, false);
            var ui = windowGO.AddComponent<PlayerJournalUI>();
            ui.initialState = false;
            ui.playerJournal = playerJournal;
            ui.leftPage = Page(windowGO.transform, "JournalLeftPage");
            ui.rightPage = Page(windowGO.transform, "JournalRightPage");
            ui.currentInkColor = Color.black;
            // A line of a page: a button, so a line that opens a section opens it when clicked.
            var line = new GameObject("JournalLine");
            line.transform.SetParent(GameScene.prefabs, false);
            line.AddComponent<RectTransform>();
            line.AddComponent<Button>();
            SceneUI.Label("JournalLineText", line.transform, string.Empty);
            line.AddComponent<JournalElementUI>();
            ui.elementPrefab = line;
            var added = new GameObject("JournalEntryAdded");
            added.transform.SetParent(windowGO.transform.parent, false);
            added.AddComponent<InfoTextAction>().infoText = "Journal updated";
            ui.journalEntryAddedUI = added;

            var prev = SceneUI.ButtonObject("JournalPrevPage", windowGO.transform, "<");
            prev.onClick.AddListener(() => playerJournal.TurnPage(-1));
            var next = SceneUI.ButtonObject("JournalNextPage", windowGO.transform, ">");
            next.onClick.AddListener(() => playerJournal.TurnPage(1));
            SceneUI.ButtonObject("JournalBackButton", windowGO.transform, "Back").onClick.AddListener(playerJournal.PreviousSection);
            SceneUI.ButtonObject("JournalCloseButton", windowGO.transform, "Close").onClick.AddListener(ui.Hide);
            ui.defaultSelection = next.gameObject;
            SceneUI.ButtonObject("QuestJournalButton", canvas, "Quest journal").onClick.AddListener(ui.ToggleState);
            return ui;
        }

        static QuestJournalEntryNode Entry(Transform parent, string key, string text, bool active, bool newPage) {
            var go = new GameObject(key);
            go.transform.SetParent(parent, false);
            var node = go.AddComponent<QuestJournalEntryNode>();
            node.key = key;
            node.entryText = text;
            node.nodeActive = active;
            node.placeOnNewPage = newPage;
            return node;
        }

        static JournalPageUI Page(Transform parent, string name) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            return go.AddComponent<JournalPageUI>();
        }

        /// <summary>
        /// The quest window: the quest's name and text, and the complete and close buttons.
        /// </summary>
        static QuestGUI QuestWindow(Transform canvas) {
            var go = new GameObject("QuestGUI");
            go.transform.SetParent(canvas, false);
            var gui = go.AddComponent<QuestGUI>();
            var window = SceneUI.Panel("QuestWindow", go.transform, true);
            window.SetActive(false);
            gui.guiGameObject = window;
            gui.questNameUI = SceneUI.Label("QuestName", window.transform, string.Empty);
            gui.textUI = SceneUI.Label("QuestText", window.transform, string.Empty);
            gui.completeButton = SceneUI.ButtonObject("QuestCompleteButton", window.transform, "Complete");
            gui.completeButton.onClick.AddListener(gui.OnCompleteButtonPressed);
            SceneUI.ButtonObject("QuestCloseButton", window.transform, "Close").onClick.AddListener(gui.Hide);
            return gui;
        }

        /// <summary>
        /// A quest master of type T picks its quest from its selector tree, here one quest.
        /// </summary>
        static void QuestMaster<T>(string name, GameObject quest) where T : QuestGetter {
            var masterGO = new GameObject(name);
            masterGO.AddComponent<ConditionTree>();
            masterGO.AddComponent<PrefabSelectorTree>().positionBasedChoice = true;
            masterGO.AddComponent<T>();
            var node = new GameObject(quest.name + "Node");
            node.transform.SetParent(masterGO.transform, false);
            var choice = node.AddComponent<PrefabSelectorTreeNode>();
            choice.weight = 1f;
            choice.prefab = quest;
        }

        /// <summary>
        /// The treasure hunter stands ahead and to the left of the player's start; he takes a quest
        /// when he spawns, and reaching him shows it and writes him into the journal.
        /// </summary>
        static void TreasureHunter() {
            QuestMaster<TreasureHunterQuestMaster>("TreasureHunterQuestMaster", BuriedChestQuest(GameScene.prefabs));
            var hunter = new GameObject("TreasureHunter");
            hunter.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            hunter.transform.position = new Vector3(-21.1f, 2.5f, -6.8f);
            hunter.AddComponent<BoxCollider>().size = new Vector3(0.5f, 2, 0.5f);
            hunter.AddComponent<WorldInteractable>();
            hunter.AddComponent<SparkActionOnInteract>();
            hunter.AddComponent<AddTreasureHunterQuestOnSpawn>();
            hunter.AddComponent<QuestGUIAction>();
            hunter.AddComponent<QuestJournalEntryAction>().nodeKey = "MetHunter";
        }

        /// <summary>
        /// The merchant's quest comes with its own dialog option, offered while the quest is open:
        /// picking it completes the quest, which takes a tonic from the pack and pays 10 gold.
        /// </summary>
        static GameObject TonicQuest(Transform holder) {
            var go = new GameObject("TonicQuest");
            go.transform.SetParent(holder, false);
            var option = go.AddComponent<DialogOption>();
            option.text = "Here's a tonic for you.";
            var questGO = new GameObject("Quest");
            questGO.transform.SetParent(go.transform, false);
            var quest = questGO.AddComponent<Quest>();
            quest.id = 2;
            quest.questName = "A Tonic for the Merchant";
            quest.questText = new TextAsset("My wife is ill. Bring me a tonic and I'll pay you 10 gold.");
            var tonic = new ItemCount(GameItems.tonicPrefab, 1);
            var take = questGO.AddComponent<RemovePlayerItemsAction>();
            take.items = new[] { tonic };
            take.isCondition = true;
            questGO.AddComponent<GivePlayerItemsAction>().items = new[] { new ItemCount(GameItems.goldPrefab, 10) };
            go.AddComponent<QuestAvailableCondition>().quest = quest;
            go.AddComponent<CompleteQuestAction>().quest = quest;
            return go;
        }

        /// <summary>
        /// Done once the chest is dug up: pays gold, sets a flag and writes the find, with the
        /// player's grid cell, into the journal.
        /// </summary>
        static GameObject BuriedChestQuest(Transform holder) {
            var go = new GameObject("BuriedChestQuest");
            go.transform.SetParent(holder, false);
            var quest = go.AddComponent<Quest>();
            quest.id = 1;
            quest.questName = "The Buried Chest";
            quest.questText = new TextAsset("My old chest lies buried by the dock. Dig it up and I'll pay you in gold.");
            quest.repeatability = Quest.QuestRepeatability.RepeatableElsewhere;
            go.AddComponent<SaveFlagCondition>().flag = "DugUpChest";

            var reward = go.AddComponent<GivePlayerItemsAction>();
            reward.items = new[] { new ItemCount(GameItems.goldPrefab, 25) };
            go.AddComponent<SaveFlagAction>().flag = "TreasureHunterPaid";
            var entry = go.AddComponent<CurrentLocationQuestJournalEntryAction>();
            entry.nodeKey = "ChestFound";
            entry.replacementKeys = new[] { "location" };
            return go;
        }
    }
}
