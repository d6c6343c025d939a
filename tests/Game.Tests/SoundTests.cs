/*
 * Starts the basement with its music and ambient wind, sets the three volume sliders, then
 * exercises SoundEffectsController's one-shot, looping and no-restart plays. A move to the
 * bathroom then checks which sounds stop at once and which survive it. It also checks which sounds
 * start in the new scene at the volumes chosen earlier.
 */
using UnityEngine;
using Xunit;

// The level's sounds through SoundEffectsController, PlaySound and PlayAmbientSound.
public class SoundTests : GameTest
{
    /// <summary>
    /// Sound objects sit under SoundEffects by name, so this reaches the AudioSource behind a name
    /// given to the controller.
    /// </summary>
    static AudioSource Audio(string sound) { return Find("SoundEffects/" + sound).GetComponent<AudioSource>(); }

    [Fact]
    public void SoundsPlayLoopOnceAndLaterAtTheOptionsVolumesAndOnlyPersistentOnesOutliveTheScene()
    {
        NavigationTests.StartIn("/FillScenes/Basement", new[] {
            "FillScenes/Basement/Wind | PlayAmbientSound",
            "FillScenes/Bathroom/Radio | PlaySound", "FillScenes/Bathroom/Tap | PlaySound",
            "SoundEffects/BathroomMusic | AudioSource", "SoundEffects/Wind | AudioSource", "SoundEffects/Drip | AudioSource",
            "SoundEffects/Thunder | AudioSource", "SoundEffects/Clock | AudioSource", "SoundEffects/Chime | AudioSource" },
            "FillScenes/Basement/Wind:PlayAmbientSound.soundName = Wind",
            "FillScenes/Bathroom/Radio:PlaySound.soundName = BathroomMusic", "FillScenes/Bathroom/Tap:PlaySound.soundName = Drip",
            "FillScenes/Bathroom/Radio:PlaySound.type = BackgroundMusic");
        HUDController hud = GameManager.Instance.HUD;
        SoundEffectsController sounds = hud.SoundEffects;
        Assert.True(Audio("BasementMusic").isPlaying && Audio("BasementMusic").loop);
        Assert.True(Audio("Wind").isPlaying && Audio("Wind").loop);

        Find(LevelBuilder.Hud + "/OptionsPanel/DialogVolumeSlider").GetComponent<UISlider>().value = 1f;
        Find(LevelBuilder.Hud + "/OptionsPanel/SoundFxVolumeSlider").GetComponent<UISlider>().value = 0.5f;
        Find(LevelBuilder.Hud + "/OptionsPanel/MusicVolumeSlider").GetComponent<UISlider>().value = 0.25f;
        // AudioSettingChanged copies the sliders into the game state; music takes the music volume
        // 0.25, while the ambient wind takes the sound-effects volume 0.5.
        hud.AudioSettingChanged();
        Assert.Equal(0.25f, GameManager.Instance.State.VolumeMusic);
        Assert.Equal(0.25f, Audio("BasementMusic").volume);
        Assert.Equal(0.5f, Audio("Wind").volume);

        sounds.Play("Drip");
        sounds.Play("Thunder", false, true, 0.5f);
        sounds.Play("Clock", true);
        // Drip plays once and is expected to be over within 1.2 seconds at the effects volume,
        // while Thunder and the Clock are still playing.
        EngineDriver.RunSeconds(1.2f);
        Assert.False(sounds.IsPlaying("Drip"));
        Assert.Equal(0.5f, Audio("Drip").volume);
        Assert.True(sounds.IsPlaying("Thunder"));
        Assert.True(sounds.IsPlaying("Clock"));

        sounds.Play("Drip", false, true);
        EngineDriver.RunSeconds(0.5f);
        // A second play of a sound already running, with the third argument true, is expected not
        // to restart it: after 0.5 seconds its time is still about 0.5, not 0.
        sounds.Play("Drip", false, true);
        Assert.InRange(Audio("Drip").time, 0.45f, 0.55f);

        sounds.PlayUISound("Chime");
        // Leaving the basement stops its effects and ambience at once, but the UI chime keeps
        // playing and the basement music is still on right after the click.
        EngineDriver.Click(Find("FillScenes/Basement/ToBathroom"));
        Assert.True(sounds.IsPlaying("Chime"));
        Assert.False(sounds.IsPlaying("Drip") || sounds.IsPlaying("Clock") || sounds.IsPlaying("Wind"));
        Assert.True(sounds.IsPlaying("BasementMusic"));

        // By 2.1 seconds the old music has stopped, and the bathroom radio, typed as background
        // music, loops at the music volume 0.25.
        EngineDriver.RunSeconds(2.1f);
        Assert.False(sounds.IsPlaying("BasementMusic"));
        Assert.True(Audio("BathroomMusic").isPlaying && Audio("BathroomMusic").loop);
        Assert.Equal(0.25f, Audio("BathroomMusic").volume);
        Assert.False(sounds.IsPlaying("Wind"));
        Assert.False(Find("FillScenes/Bathroom/Tap").GetComponent<PlaySound>().enabled);
        Assert.False(sounds.IsPlaying("Drip")); // the bathroom tap's drip played once, and is over
    }
}
