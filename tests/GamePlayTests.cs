/*
 * xUnit tests for the GamePlay scene. Each test opens the scene with seeded PlayerPrefs and drives
 * it through the same text commands the host reads. They check which objects are active, which
 * sounds play, which particles emit, the saved PlayerPrefs, and the counters kept by the Social
 * and MeldeniaSdk classes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
    static bool Emitting(string name)
    {
        return Get<ParticleSystem>(name).emission.enabled;
    }

    static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    [Fact]
    public void SetUpShowsOnlyTheSelectedCarThemeAndLevel()
    {
        Open("GamePlay", "carselected=1 Themeselected=2 Level=3 Coins=40");
        // Where(Shown) keeps the active names in candidate order. carselected=1 picks Car1, and
        // Themeselected=2 picks the third theme, Snow. Level=3 shows the object Level4, and the
        // Level label reads "4".
        Assert.Equal(new[] { "Car1", "Snow", "Level4" }, new[] { "Car0", "Car1", "Car2", "Desert", "Grass", "Snow", "Lava", "City", "Water", "Level1", "Level3", "Level4", "Level5" }.Where(Shown));
        Assert.Equal("40", Text("Coins"));
        Assert.Equal("4", Text("Level"));
        Assert.DoesNotContain(Controller.instance.particle.Concat(Controller.instance.steam), p => p.emission.enabled);
        Assert.False(Emitting("CoinParticles") || Emitting("WoodParticles") || Emitting("FireworksParticles") || Emitting("OilParticles"));
        Assert.True(Playing("CarSound") && Playing("GamePlaySound"));
        Assert.Equal(new Vector3(0, 1, -10), GameObject.Find("Main Camera").transform.position);
        Assert.Same(GameObject.Find("RopeHolder").GetComponent<Rigidbody>(), Get<CharacterJoint>("Rope").connectedBody);
    }

    [Fact]
    public void GasBrakeAndTiltDriveTheCar()
    {
        Open("GamePlay", "Themeselected=1");
        CarController car = CarController.instance;
        // SpeedDown holds the gas for 50 frames. The score label shows the truncated x, so x 12.7
        // reads "12 M", and the same number is saved as "distance".
        Run("click Speedmanager SpeedDown", "frames 50");
        Assert.True(Playing("EngineSound"));
        Assert.True(Get<Animator>("Gas").GetBool("gaspress"));
        Assert.True(Emitting("Exhaust1") && Emitting("Steam1") && !Emitting("Exhaust0"));
        Assert.True(car.backWheel.useMotor && car.frontWheel.useMotor);
        Assert.Equal(-1000, car.backWheel.motor.motorSpeed);
        int distance = (int)car.transform.position.x;
        Assert.True(distance > 5);
        Assert.Equal(distance + " M", Text("Score"));
        Assert.Equal(distance, PlayerPrefs.GetInt("distance"));
        Assert.Equal(car.transform.position.x, GameObject.Find("Main Camera").transform.position.x);

        Run("click Speedmanager SpeedUp", "frames 1");
        // Releasing the gas takes a single frame to turn off both wheel motors, the exhaust and
        // the gas animation.
        Assert.False(car.backWheel.useMotor || car.frontWheel.useMotor);
        Assert.False(Emitting("Exhaust1") || Emitting("Steam1"));
        Assert.False(Get<Animator>("Gas").GetBool("gaspress"));

        float x = car.transform.position.x;
        Run("click Speedmanager BreakDown", "frames 10");
        Assert.True(Get<Animator>("Brake").GetBool("brakepress"));
        // While the brake is held the car must end up behind where it was when the brake was
        // pressed.
        Assert.True(car.transform.position.x < x);
        Run("click Speedmanager BreakUp", "frames 1");
        Assert.False(Get<Animator>("Brake").GetBool("brakepress"));

        Run("click Speedmanager leftRotationDown", "frames 2");
        float spin = car.rb.angularVelocity;
        Assert.True(spin > 0);
        // After the tilt is released the test expects the spin to stay unchanged over the next
        // five frames, and the opposite tilt to lower it.
        Run("click Speedmanager leftRotationUp", "frames 2");
        spin = car.rb.angularVelocity;
        Run("frames 5");
        Assert.Equal(spin, car.rb.angularVelocity);
        Run("click Speedmanager rightRotationDown", "frames 2");
        Assert.True(car.rb.angularVelocity < spin);
    }

    [Fact]
    public void PickupsAndHazards()
    {
        Open("GamePlay", "Coins=5");
        Run("touch coin");
        Assert.True(Playing("Coin"));
        // Coins=5 plus one coin pickup gives 15, both saved and shown in the label. Two coins must
        // still be active afterwards.
        Assert.Equal(15, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("15", Text("Coins"));
        Assert.Equal(2, Engine.objects.Count(go => go.tag == "coin" && go.activeInHierarchy));
        Assert.True(Emitting("CoinParticles"));
        Run("touch box", "touch oilbarrel");
        Assert.True(Playing("BoxSound") && Playing("OilboxSound"));
        Assert.False(Shown("Box") || Shown("OilBarrel"));
        Assert.True(Emitting("WoodParticles") && Emitting("OilParticles"));
        // Twenty frames are enough for the coin, wood and oil particle bursts to stop emitting.
        Run("frames 20");
        Assert.False(Emitting("CoinParticles") || Emitting("WoodParticles") || Emitting("OilParticles"));
        Run("touch dead");
        Assert.True(Playing("GameOver"));
        Assert.True(Shown("GameOver"));
        // Hitting an object tagged dead shows the game-over panel and freezes time at a time scale
        // of 0.
        Assert.Equal(0, Time.timeScale);

        // Open resets the engine, so the second half starts from a fresh scene with gas held.
        Open("GamePlay");
        Run("click Speedmanager SpeedDown", "touch Player");
        Assert.False(Playing("EngineSound") || Playing("CarSound"));
        Assert.True(Playing("GameOver") && Shown("GameOver"));
        Assert.False(Shown("Controls"));
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX, CarController.instance.rb.constraints);
        // The panel is hidden by hand, and it must stay hidden after the next Player contact, so
        // this game-over path is expected to fire once.
        Controller.instance.gameOver.SetActive(false);
        Run("touch Player");
        Assert.False(Shown("GameOver"));
    }

    [Fact]
    public void FinishCompletesTheLevel()
    {
        Open("GamePlay", "Level=2 Themeselected=1 GrassReached=2 DesertReached=4 Totaldistance=100 Coins=30");
        // The local user signs in first, because without it no achievement is reported, as the
        // next test shows.
        Social.localUser.Authenticate(success => { });
        Run("click Speedmanager SpeedDown", "frames 30", "touch levelcompleted");
        int distance = PlayerPrefs.GetInt("distance");
        Assert.True(distance > 0);
        Assert.False(Playing("EngineSound") || Playing("CarSound") || Playing("GamePlaySound"));
        Assert.True(Playing("Cmplt") && Playing("Fireworks") && Emitting("FireworksParticles"));
        Assert.False(Shown("Controls"));
        // The total is the seeded Totaldistance of 100 plus this run's distance.
        Assert.Equal("Total Distance : " + (100 + distance) + "M", Text("TotalDistance"));
        Assert.Equal("Current Distance : " + distance + "M", Text("Distance"));
        // The leading spaces are part of the expected label text.
        Assert.Equal("    Total coins : 30", Text("TotalCoins"));
        Assert.Equal("Level : 3", Text("LevelNumber"));
        Assert.Equal(3, PlayerPrefs.GetInt("GrassReached"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        // The expected 7 equals the new GrassReached of 3 plus the seeded DesertReached of 4.
        Assert.Equal(7, PlayerPrefs.GetInt("totalLevelReached"));
        Assert.Equal(new[] { "ACHIEVEMENT_ID_PLACEHOLDER_5" }, Social.achievements);
        Assert.Equal(100 + distance, Social.scores["LEADERBOARD_ID_PLACEHOLDER_DISTANCE"]);
        // A second finish must not add distance, advance the level again or report another
        // achievement.
        Run("touch levelcompleted");
        Assert.Equal(new[] { 100 + distance, 3, 3 }, new[] { PlayerPrefs.GetInt("Totaldistance"), PlayerPrefs.GetInt("GrassReached"), PlayerPrefs.GetInt("Level") });
        Assert.Single(Social.achievements);
    }

    [Fact]
    public void AchievementOfTheHighestTierReached()
    {
        Open("GamePlay", "totalLevelReached=60");
        // Not signed in yet, so calling achivment must report nothing.
        EndGame.instance.achivment();
        Assert.Empty(Social.achievements);
        Social.localUser.Authenticate(success => { });
        // Each row gives total levels, coins and the expected suffixes. Only the highest level
        // tier reached is reported, with the thresholds 60, 50, 40, 30, 20, 10 and 5. COINS is
        // added at 5000 coins or more: 45 levels with 9000 coins gives "40 COINS", and 4 with 4999
        // gives nothing.
        foreach ((int levels, int coins, string tiers) in new[] { (60, 0, "60"), (59, 0, "50"), (45, 9000, "40 COINS"), (30, 0, "30"), (29, 0, "20"), (10, 0, "10"), (9, 0, "5"), (4, 5000, "COINS"), (4, 4999, "") })
        {
            Social.achievements.Clear();
            PlayerPrefs.SetInt("totalLevelReached", levels);
            PlayerPrefs.SetInt("Coins", coins);
            EndGame.instance.achivment();
            // An empty tier string splits into no words, so that row expects no achievement.
            Assert.Equal(tiers.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(t => "ACHIEVEMENT_ID_PLACEHOLDER_" + t), Social.achievements);
        }
    }

    [Fact]
    public void InGameMenu()
    {
        Open("GamePlay", "Level=4");
        Social.localUser.Authenticate(success => { });
        Run("click Controller pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        // The URL is passed as a string argument, and the last two clicks should add two screens
        // to Social.shown.
        Run("click Controller resume", "click Controller moreGames http://games.test", "click Controller ShowAchievementUI", "click Controller ShowLeaderboardUI");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PausePanel"));
        Assert.Equal(new[] { "http://games.test" }, Application.openedUrls);
        Assert.Equal(2, Social.shown.Count);
        // Escape pauses the game the same way the pause button does and opens the escape panel.
        Run("key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("EscapePanel"));

        Controller before = Controller.instance;
        MeldeniaSdk.instance.interstitialLoaded = true;
        // With an interstitial loaded, Restart shows it once and reloads the scene. The reload
        // shows up as a new Controller, the Level5 object for Level=4, and a time scale of 1
        // again.
        Run("click Controller Restart", "frames 1");
        Assert.NotSame(before, Controller.instance);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("Level5") && !Shown("EscapePanel"));
        Assert.Equal(1, MeldeniaSdk.instance.interstitialsShown);

        before = Controller.instance;
        Run("click Controller playNextLevel", "frames 1");
        Assert.NotSame(before, Controller.instance);
        MeldeniaSdk.instance.interstitialLoaded = false;
        MeldeniaSdk.instance.videoLoaded = true;
        // With only a video loaded, going home shows the video instead of an interstitial.
        Run("click Controller home");
        Assert.Equal("HomePage", Engine.sceneName);
        Assert.Equal(1, MeldeniaSdk.instance.videosShown);
    }

    [Fact]
    public void LastLevelLeadsToLevelCleared()
    {
        // Level=9 is the last level. Finishing it saves Level 10, and playNextLevel then keeps the
        // same Controller and shows LevelCleared instead of reloading.
        Open("GamePlay", "Level=9");
        Run("touch levelcompleted");
        Assert.Equal(10, PlayerPrefs.GetInt("Level"));
        Controller before = Controller.instance;
        Run("click Controller playNextLevel", "frames 1");
        Assert.Same(before, Controller.instance);
        Assert.True(Shown("LevelCleared") && Emitting("FireworksParticles"));
        Assert.False(Shown("LevelCompleted") || Shown("Controls") || Playing("Fireworks"));
    }

    [Fact]
    public void TrackGimmicks()
    {
        Open("GamePlay");
        Assert.False(Shown("Plate0") || Shown("Plate1"));
        Assert.True(Shown("Circle0") && Shown("Circle1"));
        // Each circle touch swaps one circle for its plate, in order: the first touch reveals
        // Plate0 only.
        Run("touch circle");
        Assert.True(Shown("Plate0") && !Shown("Circle0"));
        Assert.False(Shown("Plate1"));
        Run("touch circle");
        Assert.True(Shown("Plate1") && !Shown("Circle1"));
        Transform boxes = GameObject.Find("BoxDestroyer").transform;
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, boxes.GetChild(0).GetComponent<Rigidbody2D>().constraints);
        Run("touch boxtrigger");
        // The constraints are combined with bitwise OR, so None means the box trigger freed both
        // boxes.
        Assert.Equal(RigidbodyConstraints2D.None, boxes.GetChild(0).GetComponent<Rigidbody2D>().constraints | boxes.GetChild(1).GetComponent<Rigidbody2D>().constraints);
    }

    [Fact]
    public void SoundButtonTurnsGameSoundsOffAndOn()
    {
        Open("GamePlay");
        // While muted, even a coin pickup must not play its sound.
        Run("click SoundButton change", "touch coin");
        Assert.False(Playing("GamePlaySound") || Playing("CarSound") || Playing("Coin"));
        Assert.Equal("SoundOff", Get<Image>("SoundButton").overrideSprite.name);
        Run("click SoundButton change");
        Assert.True(Playing("GamePlaySound") && Playing("CarSound"));
        Assert.Equal("SoundOn", Get<Image>("SoundButton").overrideSprite.name);
    }
}
