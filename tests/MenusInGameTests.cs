/*
 * Plays through in-game menus with scripted mouse, key and click input, then checks both the
 * printed screen text and the live objects. It covers the fisherman's dialog options with a yes/no
 * trade, options applied from the pause menu and their return after a fresh run from the saved
 * PlayerPrefs, and saving from the pause menu. It also covers the book's pages and one-time help,
 * and the compass tooltip. Pitch and MouseTurn measure the view before and after options change
 * the controls.
 */
using Play;
using UnityEngine;
using Xunit;

public class MenusInGameTests : GameTest {
    [Fact]
    public void TheFishermansOptionsRunHisTradeAsksYesOrNoAndTheDialogIsLeft() {
        EnterGame();
        // Turned to the fisherman behind and to the right.
        Play("mouse 450 0", "press Interact", "screen");
        Assert.Contains("NPCDialogText: Ahoy! The fish are biting today.", output.ToString());
        Assert.Contains("DialogOptionButtonLabel: Any advice?", output.ToString());
        // Each option is clicked by its label.
        Play("click Any advice?", "screen");
        // Only the start of the reply is asserted; the text goes on past it.
        Assert.Contains("NPCDialogText: Keep clear of the reef, and the sharks keep clear of you. I saw land out at ", output.ToString());
        Play("click Trade you my hat for a fish?", "screen");
        Assert.Contains("DialogText: Give the fisherman your hat?", output.ToString());
        // The half-second wait gives the refusal line time to appear before the screen is printed.
        Play("click DialogNo", "wait 0.5", "screen");
        Assert.Contains("The fisherman shrugs.", output.ToString());
        Play("click Trade you my hat for a fish?", "click DialogYes", "wait 3", "screen");
        // Yes gives up the hat; after three seconds the herring is both announced and held.
        Assert.Contains("Herring received", output.ToString());
        Assert.NotNull(Held("Herring"));

        // The goodbye, below the trade, brings back the leave button.
        Play("click Goodbye.", "click NPCDialogLeave");
        Assert.False(NPCDialogGUI.instance.shownState);
    }

    /// <summary>
    /// Turns the camera's x angle, which is 0 to 360, into an upward pitch. For example, x = 345
    /// gives (345 + 180) % 360 = 165 and 180 − 165 = 15 degrees up, and x = 0 gives 0.
    /// </summary>
    static float Pitch {
        get { return 180 - (Camera.main.transform.localEulerAngles.x + 180) % 360; }
    }

    /// <summary>How far the player turns with the mouse moved 100 pixels right, then back.</summary>
    float MouseTurn() {
        float before = Player.instance.transform.eulerAngles.y;
        Play("mouse 100 0");
        // Wraps the yaw change into −180 to 180. For example, 350 to 20 gives (20 − 350 + 540) %
        // 360 − 180 = 30.
        float turned = (Player.instance.transform.eulerAngles.y - before + 540) % 360 - 180;
        Play("mouse 0 0");
        return turned;
    }

    /// <summary>The sun shafts, HDR, forward rendering, old ocean, foliage distance and island FPS options as set.</summary>
    static void GraphicsApplied() {
        Assert.False(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>().enabled);
        Assert.False(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Tonemapping>().enabled);
        Assert.Equal(RenderingPath.Forward, Camera.main.renderingPath);
        Assert.StartsWith("OldOcean", Object.FindObjectOfType<OceanMaster>().GetComponent<Renderer>().material.name);
        Assert.Equal(200, Object.FindObjectOfType<FoliageOption>().GetComponent<Terrain>().detailObjectDistance);
        Assert.Equal(46, PerformanceMaster.instance.targetFPS);
    }

    [Fact]
    public void OptionsAppliedFromThePauseMenuComeBackOnTheNextRun() {
        EnterGame();
        // A half push of the right stick pitches the view up 3 degrees a frame, for 5 frames.
        Play("hold Vertical2 0.5", "frames 4", "release Vertical2");
        // 5 frames at 3 degrees a frame gives 15 degrees up.
        Assert.Equal(15, Pitch, 1);
        // 100 pixels turn the player 30 degrees at the starting sensitivity.
        Assert.Equal(30, MouseTurn(), 1);
        // Each "press Horizontal" moves the clicked slider one step up and each "hold Horizontal
        // -1" then release moves it one step down. Field of view goes one step up, to 70 here and
        // 80 after another press further down.
        Play("press Escape", "click OptionsButton", "click VSyncToggle", "click ShadowsToggle", "click InvertYToggle",
            "click FOVSlider", "press Horizontal", "click MasterVolumeSlider", "hold Horizontal -1", "release Horizontal",
            "hold Horizontal -1", "release Horizontal", "click MusicVolumeSlider", "hold Horizontal -1", "release Horizontal",
            "click XSensitivitySlider", "press Horizontal", "click SunshaftsToggle", "click HDRToggle", "click ForwardRenderingToggle",
            "click OldOceanToggle", "click FoliageDistanceSlider", "hold Horizontal -1", "release Horizontal",
            "click IslandGenFPSSlider", "press Horizontal", "click OptionsApplyButton");
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(0, QualitySettings.shadowDistance);
        // The field of view changes only with Apply, which this value proves.
        Assert.Equal(70, Camera.main.fieldOfView);
        Assert.Equal(0.8f, AudioListener.volume, 3);
        Assert.Equal(0.36f, MusicMaster.instance.GetComponent<AudioSource>().volume, 3);
        GraphicsApplied();
        // Inverted, the same push pitches the view back down.
        Play("press Escape", "hold Vertical2 0.5", "frames 4", "release Vertical2");
        // With inversion, the same five-frame push takes the pitch from 15 back to 0.
        Assert.Equal(0, Pitch, 1);
        // One step up on the X sensitivity slider raises the 100-pixel turn from 30 to 34.9
        // degrees.
        Assert.Equal(34.9f, MouseTurn(), 1);
        // A field of view tried on the slider and cancelled goes back to the applied one.
        Play("press Escape", "click OptionsButton", "click FOVSlider", "press Horizontal");
        // The slider changes the view at once, before Apply.
        Assert.Equal(80, Camera.main.fieldOfView);
        Play("click OptionsCancelButton");
        Assert.Equal(70, Camera.main.fieldOfView);

        // A fresh engine loop and the reread file start a new run. vSync and volume are reset to
        // values other than the saved ones, so the asserts prove the prefs were applied again.
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        QualitySettings.vSyncCount = 1;
        AudioListener.volume = 1;
        EnterGame(new Session(output), 0);
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(70, Camera.main.fieldOfView);
        // -1 is the inverted setting chosen with InvertYToggle.
        Assert.Equal(-1, Camera.main.GetComponent<MouseLook>().inversionScalar);
        Assert.Equal(0.8f, AudioListener.volume, 3);
        GraphicsApplied();
        Assert.Equal(34.9f, MouseTurn(), 1);
        // The music source reaches the saved volume only after this wait, so its check comes last.
        Play("wait 3");
        Assert.Equal(0.36f, MusicMaster.instance.GetComponent<AudioSource>().volume, 3);
    }

    [Fact]
    public void ThePauseMenuSavesTheGameToThePlayerPrefsFile() {
        EnterGame();
        Play("press Escape", "click PauseSaveButton", "screen");
        Assert.Contains("Game Saved", output.ToString());
        // Rereading the file shows the manual save flag was written out, not only set in memory.
        PlayerPrefs.Reload();
        Assert.Equal(1, PlayerPrefs.GetInt("0HasManualSave"));
    }

    [Fact]
    public void TheBookTurnsItsPagesItsHelpShowsOnceAndTheCompassHasATooltip() {
        EnterGame();
        Play("click JournalButton", "click BookNextPage", "screen");
        Assert.Contains("BookLeftPage: Day 3: built a raft.", output.ToString());
        // Turning a page starts the book's sound.
        Assert.True(GameObject.Find("Book").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("HelpNotificationSubject: Books", output.ToString());
        Play("click HelpNotificationButton", "screen");
        Assert.Contains("HelpBody: Use the page buttons", output.ToString());
        Play("click HelpCloseButton", "click BookClose", "click JournalButton");
        // Reopening the journal after the help was read shows no help notification again.
        Assert.False(HelpSystemUI.instance.helpNotificationUI.shownState);

        // Near its top and bottom edges, past the end of the pack's slots.
        foreach (var y in new[] { 88, 32 }) {
            Play("mouse 1850 " + y);
            Assert.True(TooltipUI.instance.shownState);
            // Both points give the compass tooltip, so its area covers those edges.
            Assert.Equal("Compass: the needle points north.", TooltipUI.instance.textUI.text);
            Play("mouse 100 100");
            // Moving away hides the tooltip.
            Assert.False(TooltipUI.instance.shownState);
        }
    }
}
