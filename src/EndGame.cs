/*
 * Reacts to 2D trigger contacts on this object. A "Player"-tagged collider ends the run, a
 * "levelcompleted" collider finishes the level, and a "coin" collider is collected. All progress
 * lives in PlayerPrefs keys such as sound, Coins, distance, Totaldistance, Level, Themeselected
 * and six per-theme reached counters. The UI is driven through Controller.instance and the car
 * body through CarController.instance. On completion it updates progress first and then calls
 * achivment and leaderboard, which report to the social platform only when the local user is
 * authenticated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class EndGame : MonoBehaviour {
    
    /// <summary>
    /// Assigned in Start, so it stays null until an EndGame has started; with several instances,
    /// the last one to start is kept.
    /// </summary>
    public static EndGame instance;
    /// <summary>
    /// Latches that let the game-over and completion branches run at most once, until dead is
    /// cleared again in Start.
    /// </summary>
    public bool dead, cmplt;

    private void Start()
    {
        dead = false;
        instance = this;
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Player" && dead == false)
        {
            FindObjectOfType<Audiomanager>().stop("EngineSound");
            FindObjectOfType<Audiomanager>().stop("CarSound");
            // An even "sound" counter means sound is on; the toggle scripts increment it, so only
            // its parity matters.
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("GameOver");
            }
            
            dead = true;
            // Puts time back to normal speed so the game-over screen does not inherit a changed
            // time scale.
            Time.timeScale = 1f;
            Controller.instance.gameOver.SetActive(true);
            Controller.instance.HideControllers.SetActive(false);
            // Only horizontal motion is frozen here, so the car can still fall and rotate, unlike
            // the full freeze on completion.
            CarController.instance.rb.constraints = RigidbodyConstraints2D.FreezePositionX;
        }
        if(col.tag == "levelcompleted" && cmplt == false)
        {
            FindObjectOfType<Audiomanager>().stop("EngineSound");
            FindObjectOfType<Audiomanager>().stop("CarSound");
            FindObjectOfType<Audiomanager>().stop("GamePlaySound");
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("Cmplt");
                FindObjectOfType<Audiomanager>().play("Fireworks");
            }
            
            cmplt = true;
            Controller.instance.cmpltLevelSparkle.enabled = true;
            Controller.instance.HideControllers.SetActive(false);
            Controller.instance.levelcompleted.SetActive(true);
            // Adds this run's distance to the running total, e.g. Totaldistance 120 plus distance
            // 30 stores 150.
            PlayerPrefs.SetInt("Totaldistance",PlayerPrefs.GetInt("Totaldistance") + PlayerPrefs.GetInt("distance"));
            Controller.instance.totalDistance.text="Total Distance : "+PlayerPrefs.GetInt("Totaldistance").ToString() + "M";
            Controller.instance.distance.text="Current Distance : "+PlayerPrefs.GetInt("distance").ToString() + "M";
            Controller.instance.totalCoins.text="    Total coins : "+PlayerPrefs.GetInt("Coins").ToString();
            // Level is read before it is incremented below, so completing Level 0 shows "Level :
            // 1".
            Controller.instance.levelCompleted.text="Level : "+(PlayerPrefs.GetInt("Level")+ 1).ToString();
            CarController.instance.rb.constraints = RigidbodyConstraints2D.FreezeAll;
            // For the selected theme, that theme's reached counter advances only when the played
            // level equals it. For example, with DesertReached 3, finishing Level 3 makes it 4,
            // while replaying Level 1 leaves it at 3.
            if(PlayerPrefs.GetInt("Themeselected") == 0){
                int levelReached = PlayerPrefs.GetInt("DesertReached");
                if(levelReached == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("DesertReached",PlayerPrefs.GetInt("DesertReached") +1);
                }
            }else if(PlayerPrefs.GetInt("Themeselected") == 1){
                int levelReached = PlayerPrefs.GetInt("GrassReached");
                if(levelReached == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("GrassReached",PlayerPrefs.GetInt("GrassReached") +1);
                }
            }else if(PlayerPrefs.GetInt("Themeselected") == 2){
                int levelReached = PlayerPrefs.GetInt("SnowReached");
                if(levelReached == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("SnowReached",PlayerPrefs.GetInt("SnowReached") +1);
                }
            }else if(PlayerPrefs.GetInt("Themeselected") == 3){
                int levelReached = PlayerPrefs.GetInt("LavaReached");
                if(levelReached == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("LavaReached",PlayerPrefs.GetInt("LavaReached") +1);
                }
            }else if(PlayerPrefs.GetInt("Themeselected") == 4){
                int levelReached = PlayerPrefs.GetInt("CityReached");
                if(levelReached == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("CityReached",PlayerPrefs.GetInt("CityReached") +1);
                }
            }else if(PlayerPrefs.GetInt("Themeselected") == 5){
                int levelReached = PlayerPrefs.GetInt("WaterReached");
                if(levelReached == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("WaterReached",PlayerPrefs.GetInt("WaterReached") +1);
                }
            }
            // Level is raised only while it is 9 or less, so it tops out at 10: 9 becomes 10, and
            // 10 stays 10.
            if(PlayerPrefs.GetInt("Level") <= 9)
            {
                PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level") + 1);
            }
            // Stores the sum of all six theme counters, which achivment reads as its progress
            // measure.
            PlayerPrefs.SetInt("totalLevelReached",PlayerPrefs.GetInt("DesertReached")+ PlayerPrefs.GetInt("GrassReached")+ PlayerPrefs.GetInt("SnowReached")
            + PlayerPrefs.GetInt("LavaReached")+ PlayerPrefs.GetInt("CityReached")+ PlayerPrefs.GetInt("WaterReached"));
            // Called after totalLevelReached is written so the achievement check sees the updated
            // total.
            achivment();
            leaderboard();
        }

        // The coin branch has no latch, so every coin contact adds 10 coins and refreshes the
        // counter text.
        if(col.tag == "coin")
        {
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("Coin");
            }
            Controller.instance.sparkle.enabled = true;
            // Turns the sparkle back off after a short delay while this trigger handler returns
            // immediately.
            StartCoroutine(WaitForParticles());
            Destroy(col.gameObject);
            PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+10);
            Controller.instance.Coins.text=PlayerPrefs.GetInt("Coins").ToString();
        }
    }
    IEnumerator WaitForParticles()
    {
        // WaitForSeconds uses scaled time, so the sparkle stays on for as long as the time scale
        // is 0.
        yield return new WaitForSeconds(0.3f);
        Controller.instance.sparkle.enabled = false;
    }

    /// <summary>
    /// The else-if chain unlocks only the highest tier reached on each call, e.g. a total of 25
    /// unlocks just the 20 tier. The coin achievement is checked on its own, at 5000 coins or more.
    /// </summary>
    public void achivment()
    {
        int level = PlayerPrefs.GetInt("totalLevelReached");
        if(level >= 60)
        {
            if(Social.localUser.authenticated) PlayGameScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_60");
        }else if(level >= 50)
        {
            if(Social.localUser.authenticated) PlayGameScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_50");
        }else if(level >= 40)
        {
            if(Social.localUser.authenticated) PlayGameScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_40");
        }else if(level >= 30)
        {
            if(Social.localUser.authenticated) PlayGameScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_30");
        }
        else if(level >= 20)
        {
            if(Social.localUser.authenticated) PlayGameScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_20");
        }else if(level >= 10)
        {
            if(Social.localUser.authenticated) PlayGameScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_10");
        }else if(level >= 5)
        {
            if(Social.localUser.authenticated) PlayGameScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_5");
        }
        if(PlayerPrefs.GetInt("Coins") >= 5000)
        {
            if(Social.localUser.authenticated) PlayGameScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_COINS");
        }
    }
    /// <summary>
    /// Posts the cumulative Totaldistance, not the distance of the current run.
    /// </summary>
    public void leaderboard()
    {
        if(Social.localUser.authenticated)  PlayGameScript.AddScoreToLeaderboard("LEADERBOARD_ID_PLACEHOLDER_DISTANCE",PlayerPrefs.GetInt("Totaldistance"));
    }
}
