using Play;
using UnityEngine;
using Xunit;

public class QuestsTests : GameTest {
    [Fact]
    public void TheHuntersQuestCompletesOnceTheChestIsDugAndTheJournalKeepsIt() {
        EnterGame();
        // Turned to the hunter ahead and to the left.
        Play("wait 1", "mouse -150 0", "press Interact", "screen");
        Assert.Contains("QuestName: The Buried Chest", output.ToString());
        Play("click QuestCompleteButton");
        Assert.False(SaveFlags.instance.HasFlag("TreasureHunterPaid"));

        // A few steps left, looking down at the X: dug after a yes.
        Play("click QuestCloseButton", "mouse 0 0", "hold Horizontal -1", "wait 1", "release Horizontal", "mouse 0 -150",
            "press Interact", "click DialogYes", "mouse 0 0", "hold Horizontal 1", "wait 1", "release Horizontal", "mouse -150 0", "press Interact", "screen");
        Play("click QuestCompleteButton");
        Assert.True(SaveFlags.instance.HasFlag("TreasureHunterPaid"));
        Assert.Equal(25, Inventory.instance.money);
        Play("click QuestJournalButton", "click JournalNextPage", "screen");
        Assert.Contains("JournalLineText: Dug up the hunter's chest at (", output.ToString());

        Play("click SaveButton", "click DialogYes");
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        EnterGame(new Session(output), 0);
        Play("click QuestJournalButton", "click JournalNextPage", "screen");
        Assert.Contains("JournalLineText: Dug up the hunter's chest", LastScreen());
        Play("click JournalCloseButton", "mouse -150 0", "press Interact", "screen");
        Assert.Contains("QuestText: No quests available", LastScreen());
    }

    string LastScreen() {
        return output.ToString().Substring(output.ToString().LastIndexOf("Scene:"));
    }

    [Fact]
    public void TheMerchantsQuestIsCompletedOnlyWithATonicAndPays() {
        EnterGame();
        // Turned to the merchant: the tonic sold to him, then his word and his quest.
        Play("wait 1", "mouse 750 0", "press Interact");
        Play("click " + SlotOf("Tonic"), "click MerchantQuestButton", "screen");
        Assert.Contains("QuestName: A Tonic for the Merchant", LastScreen());
        Play("click DialogOptionButton(Clone)");
        Assert.Equal(1, Inventory.instance.money);

        // The tonic bought back and handed over: taken, and the quest pays its 10 gold.
        Play("click " + SlotOf("Tonic"), "click MerchantSubmitButton", "click DialogOptionButton(Clone)");
        Assert.Null(Held("Tonic"));
        Assert.Equal(10, Inventory.instance.money);
    }
}
