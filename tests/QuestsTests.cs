using Play;
using UnityEngine;
using Xunit;

public class QuestsTests : GameTest {
    [Fact]
    public void TheHuntersQuestCompletesOnceTheChestIsDugAndTheJournalKeepsIt() {
        EnterGame();
        Play("click AskQuestButton", "screen");
        Assert.Contains("QuestName: The Buried Chest", output.ToString());
        Play("click QuestCompleteButton");
        Assert.False(SaveFlags.instance.HasFlag("TreasureHunterPaid"));

        Play("click QuestCloseButton", "click DigButton", "click AskQuestButton", "click QuestCompleteButton");
        Assert.True(SaveFlags.instance.HasFlag("TreasureHunterPaid"));
        Assert.Equal(25, Inventory.instance.money);
        Play("click QuestJournalButton", "click JournalNextPage", "screen");
        Assert.Contains("JournalLineText: Dug up the hunter's chest at (", output.ToString());

        Play("click SaveButton", "click DialogYes");
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        EnterGame(new Session(output), 0);
        Play("click QuestJournalButton", "click JournalNextPage", "click AskQuestButton", "screen");
        var screen = output.ToString().Substring(output.ToString().LastIndexOf("Scene:"));
        Assert.Contains("JournalLineText: Dug up the hunter's chest", screen);
        Assert.Contains("QuestText: No quests available", screen);
    }
}
