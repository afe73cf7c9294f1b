/*
 * Drives the main menu through scripted input and checks what it leaves behind. It checks the
 * per-slot PlayerPrefs keys for a new game, the legacy create fields, and the conversion of an old
 * save on load. It also checks deleting one slot, clearing all saves, and wiping all data.
 */
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
    /// <summary>
    /// Two existing slots use "&lt;id&gt;Name" and "&lt;id&gt;SaveVersion" keys. Slot 0 is at
    /// version 1, which the load test converts, and slot 1 is at version 2, so the first free slot
    /// is 2.
    /// </summary>
    void OldSaves() {
        PlayerPrefs.SetString("0Name", "Old Raft");
        PlayerPrefs.SetInt("0SaveVersion", 1);
        PlayerPrefs.SetString("1Name", "Harbour");
        PlayerPrefs.SetInt("1SaveVersion", 2);
        PlayerPrefs.SetInt("CurrentSaveID", 1);
    }

    /// <summary>
    /// Writes a one-item list in the old key layout: key + "Count", then key + "0ID" and key +
    /// "0StackSize" for item 0.
    /// </summary>
    static void OldItems(string key, int id, int stackSize) {
        PlayerPrefs.SetInt(key + "Count", 1);
        PlayerPrefs.SetInt(key + "0ID", id);
        PlayerPrefs.SetInt(key + "0StackSize", stackSize);
    }

    [Fact]
    public void NewGameFillsAFreeSlotAndStartsIt() {
        OldSaves();
        session.Start();
        // The custom-seed toggle makes the typed seed count, and the hardcore toggle sets the
        // "2Hardcore" flag. "frames 1" lets the scene change take effect before the asserts.
        Play("press Jump", "click NewGameButton", "type SaveNameField My Island", "type SeedField tortuga", "click CustomSeedToggle", "click HardcoreToggle", "click CreateGameButton", "frames 1");
        Assert.Equal("DevTestScene", Scene);
        // Slots 0 and 1 are taken by OldSaves, so the new game lands in slot 2.
        Assert.Equal(2, SaveMaster.currentSaveID);
        Assert.Equal("My Island", PlayerPrefs.GetString("2Name"));
        Assert.Equal(1, PlayerPrefs.GetInt("2Hardcore"));
        // The typed seed's hash is the same in every run, so it gives the same island.
        Assert.Equal(-862269035, PlayerPrefs.GetInt("2Seed"));
        Assert.Equal(2, PlayerPrefs.GetInt("2SaveVersion"));
        // Written in the click's frame before the game scene replaced the menu: no upgrade is offered.
        Assert.Equal(2, GlobalState.instance.GetInt("2IslandGenVersion"));
    }

    [Fact]
    public void TheLegacyFieldsTakeTheTypedNameAndSeed() {
        session.Start();
        Play("press Jump", "click NewGameButton", "type NameText Tortuga", "type SeedText tortuga",
            "click LegacySeedToggle", "click LegacyCreateButton", "frames 1");
        Assert.Equal("DevTestScene", Scene);
        // No saves exist here, so the legacy path fills slot 0 and keeps the seed as the typed
        // string.
        Assert.Equal("Tortuga", PlayerPrefs.GetString("0Name"));
        Assert.Equal("tortuga", PlayerPrefs.GetString("0SeedString"));
        // Neither asked to convert nor offered an island upgrade.
        Assert.Equal(2, PlayerPrefs.GetInt("0SaveVersion"));
        Assert.Equal(2, GlobalState.instance.GetInt("0IslandGenVersion"));
    }

    [Fact]
    public void LoadListsTheSlotsAndConvertsAnOldSaveBeforePlayingIt() {
        OldSaves();
        // The old save's lists: bread in the clickable items, coins in the pack, the rod equipped.
        OldItems("0ClickableItems", GameTrade.BreadID, 4);
        OldItems("0InactiveItems", GameLoot.CoinsID, 9);
        OldItems("0ActiveItems", GameFishing.RodID, 1);
        session.Start();
        // "screen" prints the slot labels asserted below. DialogYes accepts converting slot 0,
        // whose version is 1.
        Play("press Jump", "click LoadGameButton", "screen", "click Slot0", "click DialogYes", "frames 1");
        Assert.Contains("Slot0Label: Old Raft", output.ToString());
        Assert.Contains("Slot1Label: Harbour", output.ToString());
        Assert.Equal("DevTestScene", Scene);
        Assert.Equal(0, SaveMaster.currentSaveID);
        // The conversion raised slot 0 from version 1 to 2 before the game scene started.
        Assert.Equal(2, PlayerPrefs.GetInt("0SaveVersion"));
        // The inventory is filled only once loading finishes, so the item checks must wait.
        WaitForLoad(session);
        // Each old list reappears: bread 4 and coins 9 among the held items, and the rod as the
        // only active item.
        Assert.Equal(4, Held("Bread").stackSize);
        Assert.Equal(9, Held("Coins").stackSize);
        Assert.Equal("Fishing Rod", Inventory.instance.activeItemContainer.items.Single().title);
    }

    [Fact]
    public void DeleteBlanksTheSlotAndClearWipesEverything() {
        OldSaves();
        session.Start();
        // Answering No leaves the slot's keys untouched, as the next assert checks.
        Play("press Jump", "click LoadGameButton", "click DeleteSlot1", "click DialogNo");
        Assert.Equal("Harbour", PlayerPrefs.GetString("1Name"));
        Play("click DeleteSlot1", "click DialogYes", "screen");
        Assert.Equal(string.Empty, PlayerPrefs.GetString("1Name"));
        // Only the output after the last MainMenu screen is searched, since the earlier load list
        // still showed Harbour.
        Assert.DoesNotContain("Harbour", output.ToString().Substring(output.ToString().LastIndexOf("Scene: MainMenu")));
        Play("click ClearSavesButton", "click DialogYes");
        // Clearing removes slot 0's keys too, not just blanks them, and the menu stays open.
        Assert.False(PlayerPrefs.HasKey("0Name"));
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void DeleteAllDataWipesTheSavesAndOptionsFromThePlayerPrefsFile() {
        OldSaves();
        PlayerPrefs.SetFloat("musicVolume", 0.5f);
        // Saving here puts the keys in the file, so the Reload after quitting shows what the wipe
        // removed from the file itself.
        PlayerPrefs.Save();
        session.Start();
        Play("press Jump", "click DeleteAllDataButton", "click DialogNo");
        Assert.True(PlayerPrefs.HasKey("1Name"));
        Play("click DeleteAllDataButton", "click DialogYes", "quit");
        // Rereading the file proves the deletion was written out, not only dropped from memory.
        PlayerPrefs.Reload();
        Assert.False(PlayerPrefs.HasKey("1Name"));
        Assert.False(PlayerPrefs.HasKey("musicVolume"));
    }
}
