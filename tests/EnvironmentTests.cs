using UnityEngine;
using Xunit;

public class EnvironmentTests : GameTest {
    static Sun Sun { get { return EnvironmentControl.instance.sun; } }
    static Sun Moon { get { return EnvironmentControl.instance.moon; } }

    static AudioSource Music {
        get { return MusicMaster.instance.GetComponent<AudioSource>(); }
    }

    /// <summary>
    /// Degrees above the horizon of a sun that stands lowest at midnight and highest at noon.
    /// </summary>
    static float SunAngleAt(double time) {
        float turn = (float)(time % 86400 / 86400 * 360);
        return (float)(System.Math.Asin(-System.Math.Cos(turn * Mathf.Deg2Rad)) * 180 / System.Math.PI);
    }

    [Fact]
    public void TheClockTurnsNightToDayAndMovesLightFogWindTideAndWaves() {
        EnterGame();
        Play("wait 1");
        // Night under a full moon: no sunlight, night fog, moonlight and the moon's phase event.
        Assert.Equal(SunAngleAt(TimeMaster.primaryTime), Sun.angleFromHorizon, 0);
        Assert.True(Sun.angleFromHorizon < -60);
        Assert.Equal(0, Sun.GetComponent<Light>().intensity, 3);
        Assert.Equal(EnvironmentControl.instance.nightFogColor, RenderSettings.fogColor);
        Assert.True(Moon.GetComponent<Light>().intensity > 0.2f);
        Assert.True(EventMaster.GetEvent("FullMoon").isActive);
        float nightWind = WindMaster.strength;
        float nightAmbient = RenderSettings.ambientLight.grayscale;

        // Along the dock to the hammock and rested there twice, till noon; then off the dock and out to sea.
        Play("hold Vertical 1", "wait 2.4", "release Vertical", "mouse 300 0", "frames 2", "press Interact", "wait 2", "press Interact", "wait 2");
        Play("mouse 0 0", "hold Vertical 1", "wait 20");
        double time = TimeMaster.primaryTime;
        Assert.InRange(time, 43200, 45000);
        Assert.Equal(SunAngleAt(time), Sun.angleFromHorizon, 0);
        Assert.True(Sun.GetComponent<Light>().intensity > 0.5f);
        Assert.Equal(0, Moon.GetComponent<Light>().intensity, 3);
        Assert.True(RenderSettings.ambientLight.grayscale > nightAmbient + 0.3f);
        Assert.True(RenderSettings.fogColor.b > 0.7f);
        Assert.NotEqual(nightWind, WindMaster.strength);
        // The tide follows the moon, and the waves grew with the wind when the player left the square.
        float tide = 0.25f * Mathf.Sin(2 * Mathf.Deg2Rad * Moon.angleFromHorizon - Mathf.PI / 2);
        Assert.Equal(tide, OceanMaster.seaLevel, 2);
        Assert.InRange(OceanMaster.scale, 1.05f, 2f);
        // Swimming, the view dips under the waves into the thick underwater fog.
        Assert.True(Camera.main.GetComponent<UnderwaterCamera>().isUnderwater);
        Assert.Equal(0.2f, RenderSettings.fogDensity);
    }

    [Fact]
    public void TheThemeFadesOutAtTheDockGateAndTheDockTuneFadesInAndOutAtTheOptionVolume() {
        // The music volume as the options menu saved it on an earlier run.
        PlayerPrefs.SetFloat("musicVolume", 0.5f);
        EnterGame();
        Assert.Equal("Theme", Music.clip.name);
        Assert.True(Music.isPlaying);
        Assert.Equal(0.2f, Music.volume, 3);
        // Turned down to 40 in the options: the theme follows at once.
        Play("press Escape", "click OptionsButton", "click MusicVolumeSlider", "hold Horizontal -1", "release Horizontal",
            "click OptionsApplyButton", "press Escape");
        Assert.Equal(0.16f, Music.volume, 3);

        // Through the gate: a bell from the sound master, and the theme fading out.
        Play("hold Vertical 1", "wait 2");
        Assert.Equal("Bell", SoundMaster.instance.quickSoundSource.clip.name);
        Assert.True(SoundMaster.instance.quickSoundSource.isPlaying);
        Assert.InRange(Music.volume, 0.01f, 0.15f);

        // Along the dock: its tune fades in to the option volume, and loops.
        Play("wait 4");
        Assert.Equal("DockTune", Music.clip.name);
        Assert.InRange(Music.volume, 0.01f, 0.15f);
        Play("release Vertical", "wait 2");
        Assert.Equal(0.16f, Music.volume, 3);
        Assert.True(Music.loop);

        // Back off the stretch: the tune fades away.
        Play("hold Vertical -1", "wait 4");
        Assert.False(Music.isPlaying);
    }

    [Fact]
    public void ThePiratesShantyPlaysWhileHeLivesAndStopsWithHisDeathCry() {
        EnterGame();
        // Sword in hand, along the dock past the gate, then right and up to the pirate.
        Play("wait 1", "click " + SlotOf("Sword"), "hold Vertical 1", "wait 4", "release Vertical", "hold Horizontal 1",
            "wait 1.25", "release Horizontal", "hold Vertical 1", "wait 2", "release Vertical");
        Assert.Equal("Shanty", Music.clip.name);
        Assert.True(Music.isPlaying);

        // A swing fells him: he cries out, and his shanty fades away.
        Play("press Fire1", "wait 0.5");
        Assert.True(GameObject.Find("PirateDeathCry").GetComponent<AudioSource>().isPlaying);
        Play("wait 4");
        Assert.False(Music.isPlaying);
    }
}
