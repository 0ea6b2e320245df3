/*
 * xUnit tests for the HomePage menu. They walk from the theme page to the car page and the level
 * page, and back again with Escape. They also cover buying and choosing themes and cars, level
 * locks per theme, the order in which ads are picked, and the sound toggle. The ad counters in
 * MeldeniaSdk and the screens in Social are checked alongside the PlayerPrefs values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomePageTests : GameTest
{
    static void ToLevelPage(int theme)
    {
        // Opens the theme page and waits 30 frames before clicking. It then picks the given theme
        // and car 0, which leads to the level page.
        Run("click UiManager enviromentUnlockPanel", "frames 30", "click ThemeUnlocker releasedTheme " + theme, "click CarUnlocker releasedCar 0");
    }

    [Fact]
    public void MenuOpensThemePageAndBackKeyWalksToExit()
    {
        Open("HomePage", "Coins=70");
        // Every command here is malformed or has the wrong case, so each prints help and changes
        // nothing. The scene must still be playing its theme music and have signed the user in.
        Run("frames", "frames ten", "click UiManager", "key", "key escape", "touch");
        Assert.True(Playing("Theme"));
        Assert.True(Social.localUser.authenticated);
        Run("click UiManager enviromentUnlockPanel");
        Assert.True(Playing("Click"));
        Assert.False(Shown("LightImage"));
        Assert.Equal("particles on", Get<ParticleSystem>("Spark").ToString());
        Assert.Equal("Total Coins : 70", UiManager.instance.enviromentLeftCoins.text);
        Assert.False(Shown("EnviromentUnlock"));
        // Choosing free theme 0 and car 0 turns the spark particles off and opens the level page.
        Run("frames 30", "click ThemeUnlocker releasedTheme 0", "click CarUnlocker releasedCar 0");
        Assert.Equal("particles off", Get<ParticleSystem>("Spark").ToString());
        Assert.True(Shown("LevelUnlocker"));

        // Each Escape steps back one page: from levels to the car page, then to themes, then to
        // the home screen, and finally to the exit prompt.
        Run("key Escape");
        Assert.True(Shown("CarUnlock"));
        Run("key Escape");
        Assert.True(Shown("EnviromentUnlock"));
        Run("key Escape");
        Assert.True(Shown("LightImage"));
        Run("key Escape");
        Assert.True(Shown("ExitPanel"));
        Run("click UiManager noExit", "click UiManager Helppanel 1");
        Assert.False(Shown("ExitPanel"));
        Assert.True(Shown("HelpPanel"));
        Run("click UiManager Helppanel 0", "click UiManager MoreGames http://games.test", "click UiManager ShowAchievementUI", "click UiManager ShowLeaderboardUI");
        Assert.False(Shown("HelpPanel"));
        Assert.Equal(new[] { "http://games.test" }, Application.openedUrls);
        Assert.Equal(2, Social.shown.Count);
        Run("click UiManager yesExit");
        // Setting Application.quit is what ends the host's input loop.
        Assert.True(Application.quit);
    }

    [Fact]
    public void AdsShowOnlyWhenReadyInterstitialFirst()
    {
        Open("HomePage");
        // No ad is loaded yet, so none of these clicks may show one.
        Run("click UiManager noExit", "click UiManager coinPurchase", "click UiManager enviromentUnlockPanel");
        Assert.Equal(0, MeldeniaSdk.instance.interstitialsShown + MeldeniaSdk.instance.videosShown + MeldeniaSdk.instance.coinPurchaseVideosShown);
        MeldeniaSdk.instance.videoLoaded = true;
        // With only a video loaded, noExit shows the ordinary video and coinPurchase shows the
        // coin purchase video.
        Run("click UiManager noExit", "click UiManager coinPurchase");
        Assert.Equal(1, MeldeniaSdk.instance.videosShown);
        Assert.Equal(1, MeldeniaSdk.instance.coinPurchaseVideosShown);
        MeldeniaSdk.instance.interstitialLoaded = true;
        // Once an interstitial is loaded too, both clicks show interstitials, so the video count
        // stays at 1.
        Run("click UiManager noExit", "click UiManager enviromentUnlockPanel");
        Assert.Equal(2, MeldeniaSdk.instance.interstitialsShown);
        Assert.Equal(1, MeldeniaSdk.instance.videosShown);
    }

    [Fact]
    public void ThemeIsBoughtThenSelected()
    {
        Open("HomePage", "Coins=250");
        Run("click UiManager enviromentUnlockPanel", "frames 30");
        Assert.False(Lock("Theme0").activeSelf);
        Assert.True(Lock("Theme2").activeSelf);
        // Theme 2 costs 200 coins, so 250 drops to 50 and Theme2 is saved as 1. The second click
        // on the owned theme selects it and moves on to the car page.
        Run("click ThemeUnlocker releasedTheme 2");
        Assert.True(Playing("Purchase"));
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Theme2"));
        Assert.False(Lock("Theme2").activeSelf);
        Assert.True(Get<Animator>("Theme2").enabled);
        Assert.Equal("Total Coins : 50", UiManager.instance.enviromentLeftCoins.text);
        Run("click ThemeUnlocker releasedTheme 2");
        Assert.Equal(2, PlayerPrefs.GetInt("Themeselected"));
        Assert.True(Shown("CarUnlock"));
        Assert.False(Shown("EnviromentUnlock"));

        // Going back and choosing theme 0 replaces the Snow backdrop with Desert.
        Run("click CarUnlocker releasedCar 0", "click UiManager backToCar", "click UiManager backToEnviroment", "click ThemeUnlocker releasedTheme 0", "click CarUnlocker releasedCar 0");
        Assert.True(Shown("Desert"));
        Assert.False(Shown("Snow"));
    }

    [Fact]
    public void CarIsBoughtThenSelected()
    {
        Open("HomePage", "Coins=300");
        Run("click UiManager enviromentUnlockPanel", "frames 30", "click ThemeUnlocker releasedTheme 0");
        Assert.True(Lock("Car1").activeSelf);
        // Car 1 costs 200 coins, so 300 drops to 100. Clicking it again selects it and opens the
        // level page.
        Run("click CarUnlocker releasedCar 1");
        Assert.True(Playing("Purchase"));
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
        Assert.True(Get<Animator>("Car1").enabled);
        Assert.Equal("Total Coins : 100", UiManager.instance.carLeftCoins.text);
        Run("click CarUnlocker releasedCar 1");
        Assert.Equal(1, PlayerPrefs.GetInt("carselected"));
        Assert.True(Shown("LevelUnlocker"));
        Assert.False(Shown("CarUnlock"));
    }

    [Fact]
    public void TooFewCoinsBuysNothing()
    {
        Open("HomePage", "Coins=150");
        Run("click UiManager enviromentUnlockPanel", "frames 30", "click ThemeUnlocker releasedTheme 2");
        Assert.True(Playing("NotEnough"));
        Assert.True(Shown("NotEnoughCoins"));
        // After ok, free theme 0 is chosen, but car 1 at 200 still costs more than 150, so the
        // warning returns and nothing is saved.
        Run("click UiManager ok", "click ThemeUnlocker releasedTheme 0", "click CarUnlocker releasedCar 1");
        Assert.True(Shown("NotEnoughCoins"));
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Theme2") + PlayerPrefs.GetInt("Car1"));
    }

    [Fact]
    public void LevelIsSelectedAndGamePlayLoads()
    {
        // DesertReached=2 opens Level1 to Level3 for the Desert theme.
        Open("HomePage", "DesertReached=2");
        ToLevelPage(0);
        Run("frames 1");
        Assert.True(Get<Button>("Level3").interactable);
        Assert.False(Get<Button>("Level4").interactable);
        // The message is sent directly, with no frame step, so the asserts see the load screen
        // before the next frame switches to GamePlay.
        GameObject.Find("LevelManager").SendMessage("selectScene", 2);
        Assert.True(Playing("Click"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.True(Shown("LoadScreen"));
        Assert.Equal(1f, Get<Slider>("LoadScreen").value);
        Run("frames 1");
        Assert.Equal("GamePlay", Engine.sceneName);
    }

    [Fact]
    public void LevelLocksFollowTheSelectedTheme()
    {
        // Theme 3 is Lava, so LavaReached=5 opens levels 1 to 6 and the DesertReached value plays
        // no part.
        Open("HomePage", "Theme3=1 LavaReached=5 DesertReached=9");
        ToLevelPage(3);
        Run("frames 1");
        for (int i = 1; i <= 10; i++)
        {
            Assert.Equal(i <= 6, Get<Button>("Level" + i).interactable);
            Assert.Equal(i > 6, Lock("Level" + i).GetComponent<Image>().enabled);
        }
    }

    [Fact]
    public void SoundButtonTurnsHomeSoundsOffAndOn()
    {
        Open("HomePage");
        Run("click SoundButton change", "click UiManager enviromentUnlockPanel");
        Assert.False(Playing("Theme"));
        Assert.False(Playing("Click"));
        Assert.Equal("SoundOff", Get<Image>("SoundButton").overrideSprite.name);
        Run("click SoundButton change");
        Assert.True(Playing("Theme"));
        Assert.Equal("SoundOn", Get<Image>("SoundButton").overrideSprite.name);

        // pause stops playback, while mute keeps the sound playing at volume 0 and unmute sets it
        // back to 1. The checks read sounds[0], which the test treats as the Theme entry.
        Audiomanager audio = Object.FindObjectOfType<Audiomanager>();
        audio.pause("Theme");
        Assert.False(Playing("Theme"));
        audio.unPause("Theme");
        audio.mute("Theme");
        Assert.True(Playing("Theme"));
        Assert.Equal(0, audio.sounds[0].source.volume);
        audio.unmute("Theme");
        Assert.Equal(1, audio.sounds[0].source.volume);
    }
}
