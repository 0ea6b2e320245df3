/*
 * Manages theme ownership, stored as PlayerPrefs "Theme"+i equal to 1, with the first theme
 * granted on first launch. setAll syncs each entry's lock image and animator with that flag.
 * releasedTheme(a) buys, selects, or reports too few coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeUnlocker : MonoBehaviour
{
    public GameObject noenoughcoin;
    public static ThemeUnlocker instance;
    public ThemeManager[] mycarmanager;
    void Start()
    {
        instance = this;
        // The HasKey check grants theme 0 only once, so at least one theme is always owned.
        if (!PlayerPrefs.HasKey("Theme0"))
        {
            PlayerPrefs.SetInt("Theme0",1); 
        }
        setAll();
    }
    public void setAll()
    {
         // The array index is used as the key suffix, so entries must be ordered by theme number.
         for(int i=0; i<mycarmanager.Length; i++)
        {
            ThemeManager thememanager = mycarmanager[i];
           if(PlayerPrefs.GetInt("Theme"+i) == 1)
            {
                
                thememanager.image.SetActive(false);
                thememanager.animator.enabled = true;
        
            }else
            {
                
                thememanager.image.SetActive(true);
                thememanager.animator.enabled = false;
        
        
            }
            
        }
    }

    /// <summary>
    /// If themeNo matches a and coins cover the price, an unowned theme is bought and an owned one
    /// is selected. Otherwise an owned theme is still selected, and an unowned one shows
    /// noenoughcoin. For example, at price 500, 300 coins shows the warning, while 800 coins leaves
    /// 300 and unlocks the theme without selecting it.
    /// </summary>
    public void releasedTheme(int a)
    {
        ThemeManager thememanager = mycarmanager[a];
        
        if(thememanager.themeNo == a && PlayerPrefs.GetInt("Coins") >= thememanager.themePrice)
        {
            if(PlayerPrefs.GetInt("Theme"+a) == 0)
            {
                if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    FindObjectOfType<Audiomanager>().play("Purchase");
                }
                PlayerPrefs.SetInt("Theme"+a,1);
                // Buying only deducts coins and unlocks the theme; selecting it takes a second
                // call.
                PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - thememanager.themePrice);
                UiManager.instance.enviromentLeftCoins.text = "Total Coins : "+PlayerPrefs.GetInt("Coins").ToString();
                thememanager.image.SetActive(false);
                thememanager.animator.enabled = true;
            }
            else
            {
                if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    FindObjectOfType<Audiomanager>().play("Click");
                }
                UiManager.instance.carLeftCoins.text = "Total Coins : "+PlayerPrefs.GetInt("Coins").ToString();
                PlayerPrefs.SetInt("Themeselected", a);
                // Refreshes the background only when UiManager.scriptload is set, since
                // EnviromentSelection.instance is assigned only in that component's Start.
                if(UiManager.instance.scriptload)
                {
                    EnviromentSelection.instance.setAll();
                }
                
            // Switches from the theme panel back to the car panel and resumes normal time.
            UiManager.instance.carUnlock.SetActive(true);
            UiManager.instance.enviromentUnlock.SetActive(false);
            Time.timeScale = 1f;
            }
            
        }else if(PlayerPrefs.GetInt("Theme"+a) == 1){
                // Reached when the theme is owned but coins are below its price or themeNo differs
                // from a; it performs the same selection steps as the owned case above.
                UiManager.instance.carLeftCoins.text = "Total Coins : "+PlayerPrefs.GetInt("Coins").ToString();
                PlayerPrefs.SetInt("Themeselected", a);
                if(UiManager.instance.scriptload)
                {
                    EnviromentSelection.instance.setAll();
                }
                
            UiManager.instance.carUnlock.SetActive(true);
            UiManager.instance.enviromentUnlock.SetActive(false);
            Time.timeScale = 1f;
        }
        else{
                if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    FindObjectOfType<Audiomanager>().play("NotEnough");
                }
                noenoughcoin.SetActive(true);
            }
    }
   
}
