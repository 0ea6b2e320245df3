/*
 * Drives the menu panel flow from home to environment, car and level, along with the coin text,
 * exit panel, help panel, ads and Play Games screens. Escape steps back one panel at a time by
 * checking which panel is active, deepest first, and opens the exit panel when none is. Entering
 * the environment panel lets the spark emission burst for half a second before the panel appears.
 * Other scripts such as CarUnlocker reach these objects through the static instance set in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public static UiManager instance;
    public GameObject notEnoughCoins;
    public GameObject enviromentUnlock;
    public GameObject carUnlock;
    public GameObject LevelUnlocker;
    public GameObject ExitPanel;
    public GameObject lightimage;
    public GameObject helpPanel;
    public Text enviromentLeftCoins;
    public Text carLeftCoins;
    public bool scriptload;
    public ParticleSystem spark;
    public ParticleSystem.EmissionModule sparkle;
    void Start()
    {

           // Theme music starts only when the saved sound counter is even.
           if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            FindObjectOfType<Audiomanager>().play("Theme");
        }

        // The emission module is a handle onto the live particle system, so toggling
        // sparkle.enabled switches the real emitter on and off.
        sparkle = spark.emission;
        sparkle.enabled = false;
        instance = this;
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
           instance.lightimage.SetActive(false);

            if(LevelUnlocker.activeInHierarchy)
            {
                backToCar();
            }else if(carUnlock.activeInHierarchy)
           {
               backToEnviroment();
           }else if(enviromentUnlock.activeInHierarchy)
           {
               backToHome();
           }else{
               ExitPanel.SetActive(true);
           }
        }
    }

    public void enviromentUnlockPanel()
    {
         if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            FindObjectOfType<Audiomanager>().play("Click");
        }
        lightimage.SetActive(false);
        sparkle.enabled = true;
        enviromentLeftCoins.text="Total Coins : "+PlayerPrefs.GetInt("Coins").ToString();
        // The coroutine reveals the panel after 0.5 s. Time.timeScale is reset to 1 because
        // WaitForSeconds runs on scaled time and would stall while time is paused.
        StartCoroutine(wait());
        Time.timeScale = 1f;
        // The interstitial is shown only when the SDK reports it ready.
        if(MeldeniaSdk.instance.IsReady())
        {
            MeldeniaSdk.instance.ShowInterstitial();
        }
    }

    public void backToHome()
    {
        lightimage.SetActive(true);
        enviromentUnlock.SetActive(false);
        notEnoughCoins.SetActive(false);
        Time.timeScale = 1f;
    }

    public void backToEnviroment()
    {
        enviromentLeftCoins.text="Total Coins : "+PlayerPrefs.GetInt("Coins").ToString();
        carUnlock.SetActive(false);
        enviromentUnlock.SetActive(true);
        Time.timeScale = 1f;
    }

    public void ok()
    {
        notEnoughCoins.SetActive(false);
        Time.timeScale = 1f;
    }

    public void backToCar()
    {
        scriptload = true;
        carLeftCoins.text="Total Coins : "+PlayerPrefs.GetInt("Coins").ToString();
        LevelUnlocker.SetActive(false);
        carUnlock.SetActive(true);
        Time.timeScale = 1f;
    }

    public void MoreGames(string Url)
   {
       Application.OpenURL(Url);
   }

   public void noExit()
   {
       ExitPanel.SetActive(false);
       // When no interstitial is ready, a video ad is tried instead; if neither is available,
       // nothing is shown.
       if(MeldeniaSdk.instance.IsReady())
       {
           MeldeniaSdk.instance.ShowInterstitial();
       }else if(MeldeniaSdk.instance.isMeldeniaAdsVideoAvailable())
       {
           MeldeniaSdk.instance.ShowMeldeniaVideoAds();
       }
       
   }

   public void yesExit()
   {
       Application.Quit();
   }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        sparkle.enabled = false;
        enviromentUnlock.SetActive(true);
    }

    public void Helppanel(int i)
    {
        // Any value other than 1 hides the help panel.
        if(i == 1)
        {
            helpPanel.SetActive(true);   
        }else{
            helpPanel.SetActive(false);
        }
    }

    public void coinPurchase()
    {
        if(MeldeniaSdk.instance.isMeldeniaAdsVideoAvailable()) MeldeniaSdk.instance.ShowMeldeniaVideoAdsOnCoinPurchase();
    }

    public void ShowAchievementUI(){
        // The achievements screen opens only for a signed-in local user; otherwise the call does
        // nothing.
        if(Social.localUser.authenticated)
        PlayGameScript.ShowAchievementsUI();

    }
    public void ShowLeaderboardUI(){
        // The leaderboard screen follows the same sign-in check.
        if(Social.localUser.authenticated)
        PlayGameScript.ShowLeaderboardsUI();

    }

    
}
