/*
 * Holds the level's UI panels, texts and particle effects as a static instance that the car and
 * collision scripts reach into. It also handles the pause, restart, next-level, home and
 * leaderboard buttons. Start caches each particle system's emission module and switches every
 * emission off, so other scripts only toggle the cached modules later. Several buttons reset
 * Time.timeScale, because pausing and game over freeze it and the value persists across scene
 * loads; some of them then show an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Controller : MonoBehaviour
{
    public GameObject HideControllers;
    public GameObject pausePanel;
    public GameObject gameOver;
    public GameObject levelcompleted;
    public GameObject escapePanel;
    public GameObject levelCleared;
    public Text Coins;
    public Text Score;
    public Text Level;
    public Text totalDistance;
    public Text distance;
    public Text totalCoins;
    public Text levelCompleted;
    public static Controller instance;
    public Animator Gas;
    public Animator Brake;

    public ParticleSystem CoinParticles;
    public ParticleSystem woodBlastParticles;
    public ParticleSystem cmpltLevelParticle;
    public ParticleSystem oilBoilerParticles;

    /// <summary>
    /// Emission modules are Unity structs that write through to their particle system, so setting
    /// enabled on these cached copies starts or stops emission.
    /// </summary>
    public ParticleSystem.EmissionModule sparkle;
    public ParticleSystem.EmissionModule woodSparkle;
    public ParticleSystem.EmissionModule cmpltLevelSparkle;
    public ParticleSystem.EmissionModule oilBoilerSparkle;
    /// <summary>
    /// Both arrays need at least six entries, one per theme, read at indexes 0 to 5 in Start.
    /// </summary>
    public ParticleSystem[] particle;
    public ParticleSystem[] steam;
    public ParticleSystem.EmissionModule p1;
    public ParticleSystem.EmissionModule p2;
    public ParticleSystem.EmissionModule p3;
    public ParticleSystem.EmissionModule p4;
    public ParticleSystem.EmissionModule p5;
    public ParticleSystem.EmissionModule p6;
    public ParticleSystem.EmissionModule s1;
    public ParticleSystem.EmissionModule s2;
    public ParticleSystem.EmissionModule s3;
    public ParticleSystem.EmissionModule s4;
    public ParticleSystem.EmissionModule s5;
    public ParticleSystem.EmissionModule s6;
    public bool re_start;
    
   
    public void Start()
    {
        // Runs before instance is assigned. An unset "sound" key reads 0 and counts as on.
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            FindObjectOfType<Audiomanager>().play("CarSound");
        }
        instance = this;
        sparkle = CoinParticles.emission;
        woodSparkle = woodBlastParticles.emission;
        cmpltLevelSparkle = cmpltLevelParticle.emission;
        oilBoilerSparkle = oilBoilerParticles.emission;
        p1 = particle[0].emission;
        p2 = particle[1].emission;
        p3 = particle[2].emission;
        p4 = particle[3].emission;
        p5 = particle[4].emission;
        p6 = particle[5].emission;
        s1 = steam[0].emission;
        s2 = steam[1].emission;
        s3 = steam[2].emission;
        s4 = steam[3].emission;
        s5 = steam[4].emission;
        s6 = steam[5].emission;
        p1.enabled = false;
        p2.enabled = false;
        p3.enabled = false;
        p4.enabled = false;
        p5.enabled = false;
        p6.enabled = false;
        s1.enabled = false;
        s2.enabled = false;
        s3.enabled = false;
        s4.enabled = false;
        s5.enabled = false;
        s6.enabled = false;
        sparkle.enabled = false;
        woodSparkle.enabled = false;
        cmpltLevelSparkle.enabled = false;
        oilBoilerSparkle.enabled = false;

        Coins.text =PlayerPrefs.GetInt("Coins").ToString();
        Score.text = PlayerPrefs.GetInt("Score").ToString();
        // The saved level is displayed plus one, so a stored 0 shows as 1.
        Level.text =(PlayerPrefs.GetInt("Level")+1).ToString();

        

    }

    public void Update()
    {
        // Escape freezes time and opens the escape panel rather than the pause panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 0;
            escapePanel.SetActive(true);
        }
    }


    public void home()
    {
       

        // LoadScene finishes on the next frame, so the lines below still run. The time scale is
        // restored before the home scene starts, and an interstitial ad is tried first, with a
        // video ad as the fallback.
        SceneManager.LoadScene("HomePage");

        Time.timeScale = 1;
        if (MeldeniaSdk.instance.IsReady())
        {
            MeldeniaSdk.instance.ShowInterstitial();
        }
        else if (MeldeniaSdk.instance.isMeldeniaAdsVideoAvailable())
        {
            MeldeniaSdk.instance.ShowMeldeniaVideoAds();
        }
    }

    
    public void Restart()
    {
        re_start = true;
        Time.timeScale = 1;
        instance.gameOver.SetActive(false);
        LoadingScreen.instance.LoadScreenExample();

        if (MeldeniaSdk.instance.IsReady())
        {
            MeldeniaSdk.instance.ShowInterstitial();
        }
    }

    public void playNextLevel()
    {
        FindObjectOfType<Audiomanager>().stop("Fireworks");
        // Stored levels up to 9 continue through the loading screen. Beyond that, the completion
        // panel is replaced by the level-cleared panel, the controls are hidden and the completion
        // sparkle is switched on.
        if (PlayerPrefs.GetInt("Level") <= 9)
        {
            LoadingScreen.instance.LoadScreenExample();
            Time.timeScale = 1;
        }
        else
        {
            instance.cmpltLevelSparkle.enabled = true;
            levelcompleted.SetActive(false);
            HideControllers.SetActive(false);
            instance.levelCleared.SetActive(true);
            Time.timeScale = 1;

        }
         
        if (MeldeniaSdk.instance.IsReady())
        {
            MeldeniaSdk.instance.ShowInterstitial();
        }
        else if (MeldeniaSdk.instance.isMeldeniaAdsVideoAvailable())
        {
            MeldeniaSdk.instance.ShowMeldeniaVideoAds();
        }
    }
    
    public void pause()
    {
        // pause and resume are paired: resume hides this panel and restores normal time.
        Time.timeScale = 0;
        pausePanel.SetActive(true);
    }
    public void resume()
    {
        pausePanel.SetActive(false);
        Time.timeScale = 1;
    }


    public void moreGames(string url)
    {

        Application.OpenURL(url);
    }

  

    public void ShowAchievementUI()
    {
        // When the local user isn't authenticated, the button does nothing.
        if (Social.localUser.authenticated)
        {
          
            PlayGameScript.ShowAchievementsUI();
        }
        
    }

    public void ShowLeaderboardUI()
    {
        if (Social.localUser.authenticated)
        {
           
            PlayGameScript.ShowLeaderboardsUI();
        }
       
    }
}
