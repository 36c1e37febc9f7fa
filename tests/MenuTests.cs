/*
 * Covers the menu's splashScreen: drawing the saved music and sound settings, the toggles that
 * flip them and save 0 or 1, the settings panel, the three-wolf picker with its arrows and saved
 * choice, the link buttons, the menu wolf's idle and howl cycle, the screen scalers and the play
 * button's limited animation. Timings are checked in 0.1 s frames just before and just after each
 * wait ends.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Theory]
    [InlineData(1, 0)]
    [InlineData(0, 1)]
    public void MenuStartDrawsSavedSettings(int music, int sound)
    {
        PlayerPrefs.SetInt("musicvalue", music);
        PlayerPrefs.SetInt("soundvalue", sound);
        splashScreen splash = menu();
        // Each saved value picks the on or off texture for its icon, and music plays only when
        // musicvalue is 1; panels, locks, arrows and picker wolves all start hidden.
        Assert.Same(music == 1 ? splash.music_on : splash.music_off, splash.music_img.texture);
        Assert.Same(sound == 1 ? splash.sound_on : splash.sound_off, splash.sound_img.texture);
        Assert.Equal(music == 1, find<BGSound>("soundMaster").music.isPlaying);
        Assert.False(splash.lockBlack.enabled || splash.lockBrown.enabled || splash.setting.enabled || splash.choice.enabled);
        Assert.False(splash.left.activeSelf || splash.right.activeSelf || splash.wolfBlack.activeSelf || splash.wolfBrown.activeSelf);
    }

    [Fact]
    public void MusicToggleFlipsMusicIconAndSavedValue()
    {
        splashScreen splash = menu();
        BGSound sound = find<BGSound>("soundMaster");
        // Saved values start empty after the reset, so the first press turns music on and saves 1,
        // and the second turns it off and saves 0.
        splash.OnMusicPress();
        Assert.True(sound.music.isPlaying);
        Assert.Same(splash.music_on, splash.music_img.texture);
        Assert.Equal(1, PlayerPrefs.GetInt("musicvalue"));
        splash.OnMusicPress();
        Assert.False(sound.music.isPlaying);
        Assert.Same(splash.music_off, splash.music_img.texture);
        Assert.Equal(0, PlayerPrefs.GetInt("musicvalue"));
    }

    [Fact]
    public void SoundToggleFlipsHowlMuteIconAndSavedValue()
    {
        splashScreen splash = menu();
        BGSound sound = find<BGSound>("soundMaster");
        // Sound on means the howl source is not muted; icon and saved value follow the same on and
        // off pattern as music.
        splash.OnSoundPress();
        Assert.False(sound.howl.mute);
        Assert.Same(splash.sound_on, splash.sound_img.texture);
        Assert.Equal(1, PlayerPrefs.GetInt("soundvalue"));
        splash.OnSoundPress();
        Assert.True(sound.howl.mute);
        Assert.Same(splash.sound_off, splash.sound_img.texture);
        Assert.Equal(0, PlayerPrefs.GetInt("soundvalue"));
    }

    [Fact]
    public void SettingsPanelOpensAndCloses()
    {
        splashScreen splash = menu();
        splash.OnSettingPress();
        Assert.True(splash.setting.enabled);
        splash.onClosePress();
        Assert.False(splash.setting.enabled);
    }

    [Fact]
    public void PickerStepsBetweenTheThreeWolvesAndBackReturnsToSplash()
    {
        splashScreen splash = menu();
        // The picker opens at index 0, the white wolf, with the left arrow hidden; index 1 is
        // black with both arrows, and index 2 is brown with the right arrow hidden.
        splash.OnPlayPress();
        Assert.True(splash.choice.enabled && !splash.splash.enabled && splash.wolfWhite.activeSelf);
        Assert.False(splash.left.activeSelf);
        Assert.True(splash.right.activeSelf);
        splash.OnRightClick();
        Assert.True(splash.wolfBlack.activeSelf && splash.left.activeSelf && splash.right.activeSelf);
        Assert.False(splash.wolfWhite.activeSelf || splash.wolfBrown.activeSelf);
        splash.OnRightClick();
        Assert.True(splash.wolfBrown.activeSelf && !splash.right.activeSelf && !splash.wolfBlack.activeSelf);
        splash.OnLeftClick();
        Assert.True(splash.wolfBlack.activeSelf && splash.left.activeSelf && splash.right.activeSelf);
        splash.OnLeftClick();
        Assert.True(splash.wolfWhite.activeSelf && !splash.left.activeSelf);

        splash.OnRightClick();
        // Back from index 1 shows the splash again with the white show wolf active.
        splash.Backclick();
        Assert.True(splash.splash.enabled && !splash.choice.enabled && splash.wolfwhiteShow.activeSelf);
        // The picker opens at index 0 again, with no way left of it.
        splash.OnPlayPress();
        Assert.True(splash.wolfWhite.activeSelf && !splash.left.activeSelf);
        splash.OnWolfSelected();
        // Index 0 saves 2, matching the reversed numbering checked below.
        Assert.Equal(2, PlayerPrefs.GetInt("mainplayer"));
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(1, 1)]
    [InlineData(2, 0)]
    public void WolfSelectedSavesReversedIndexAsksInterstitialAndLoadsMain(int rightClicks, int saved)
    {
        splashScreen splash = menu();
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
        splash.OnPlayPress();
        for (int i = 0; i < rightClicks; i++)
            splash.OnRightClick();
        splash.OnWolfSelected();
        // The saved value is 2 minus the right clicks: white 2, black 1, brown 0; selection then
        // loads "Main" in place of the menu, and within 0.3 s the cached interstitial mutes the
        // listener.
        Assert.Equal(saved, PlayerPrefs.GetInt("mainplayer"));
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("manage"));
        Assert.Null(GameObject.Find("menu"));
        steps(3);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        splashScreen splash = menu();
        GoogleMobileAdsDemoScript ads = find<GoogleMobileAdsDemoScript>("adMaster");
        string opened = output(_ =>
        {
            splash.OnMoregameClick();
            splash.PrivacyPolicyClick();
            ads.RateUsLink();
            ads.MoreGamesLink();
        });
        // Each link writes an "OpenURL" line to standard output, which is captured and matched
        // here.
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=sample+studio", opened);
        Assert.Contains("OpenURL http://studio-site.example/Sample_Studio_Privacy_policy.php", opened);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.glulengames.fastracingfuriousstunt8&hl=en", opened);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=dordelia+games", opened);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(0)]
    public void MenuWolfHowlsEveryThirdStepOnlyWithSoundOn(int sound)
    {
        PlayerPrefs.SetInt("soundvalue", sound);
        menu();
        Animation wolf = find<Animation>("menuWolf");
        AudioSource howl = find<BGSound>("soundMaster").howl;
        Assert.True(wolf.IsPlaying("wolf_idle"));
        // The clip changes on the frame after each 10 s wait ends.
        steps(101);
        Assert.True(wolf.IsPlaying("wolf_idle2"));
        steps(100);
        // At 20.1 s the howl clip plays at speed 0.6, with the howl sound only when soundvalue is
        // 1; at 30.1 s idle returns and the sound has stopped.
        Assert.True(wolf.IsPlaying("wolf_howl"));
        Assert.Equal(0.6f, wolf["wolf_howl"].speed);
        Assert.Equal(sound == 1, howl.isPlaying);
        steps(100);
        Assert.True(wolf.IsPlaying("wolf_idle"));
        Assert.False(howl.isPlaying);
    }

    [Theory]
    [InlineData(2064, 900, 300, 120)]
    [InlineData(1032, 1200, 200, 80)]
    public void ScalersFollowTheScreen(float width, float height, float buttonWidth, float buttonHeight)
    {
        menu();
        // One frame after the "screen" size changes, the background copies it, while the play
        // button becomes 300 by 120 at 2064 by 900 and 200 by 80 at 1032 by 1200, keeping a 2.5
        // ratio.
        find<RectTransform>("screen").sizeDelta = new Vector2(width, height);
        Engine.Step(0.1f);
        Assert.Equal(width, find<RectTransform>("background").sizeDelta.x);
        Assert.Equal(height, find<RectTransform>("background").sizeDelta.y);
        Assert.Equal(buttonWidth, find<RectTransform>("playButton").sizeDelta.x, 3);
        Assert.Equal(buttonHeight, find<RectTransform>("playButton").sizeDelta.y, 3);
    }

    [Fact]
    public void ButtonAnimPlaysAtMostThreeTimesEachStoppedTenSecondsLater()
    {
        menu();
        ButtonAnim button = find<ButtonAnim>("playButton");
        Animation animation = find<Animation>("playButton");
        // Each of three clicks plays the clip for just under 10 s: still playing at 9.9 s, stopped
        // at 10.1 s.
        for (int i = 0; i < 3; i++)
        {
            button.clicked();
            Assert.True(animation.IsPlaying("StealthAnimation"));
            steps(99);
            Assert.True(animation.IsPlaying("StealthAnimation"));
            steps(2);
            Assert.False(animation.IsPlaying("StealthAnimation"));
        }
        // A fourth click no longer starts it.
        button.clicked();
        Assert.False(animation.IsPlaying("StealthAnimation"));
    }
}
