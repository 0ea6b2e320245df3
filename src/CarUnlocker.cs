/*
 * Runs the car shop, where each CarManager entry stands for one car and its unlocked state is kept
 * in PlayerPrefs under Car plus its array index. Start marks Car0 unlocked when the key is unset,
 * then setAll matches each entry's cover image and animator to its saved state. releasedCar either
 * buys a locked car with Coins, or saves an owned car as carselected and swaps the car panel for
 * the level panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarUnlocker : MonoBehaviour
{
    public GameObject noenoughcoin;
    public static CarUnlocker instance;
    public CarManager[] mycarmanager;
    void Start()
    {
        instance = this;
        // Set only when absent, so the first car is free on a fresh install and an existing value
        // is never overwritten.
        if (!PlayerPrefs.HasKey("Car0"))
        {
            PlayerPrefs.SetInt("Car0",1); 
        }
        setAll();
    }
    public void setAll()
    {
         for(int i=0; i<mycarmanager.Length; i++)
        {
            CarManager carmanager = mycarmanager[i];
           
           // Any value other than 1, including the default 0 for a missing key, shows the car as
           // locked.
           if(PlayerPrefs.GetInt("Car"+i) == 1)
            {
                
                carmanager.carimage.SetActive(false);
                carmanager.animator.enabled = true;
        
            }else
            {
                
                carmanager.carimage.SetActive(true);
                carmanager.animator.enabled = false;
        
        
            }
            
        }
    }

    public void releasedCar(int a)
    {
        CarManager carmanager = mycarmanager[a];
        
        // carNo must equal the index passed in; on a mismatch or too few coins, control falls to
        // the branches below.
        if(carmanager.carNo == a && PlayerPrefs.GetInt("Coins") >= carmanager.carPrice)
        {
            // A locked car is bought here; an owned one is selected instead.
            if(PlayerPrefs.GetInt("Car"+a) == 0)
            {
                 // Sound plays only when the saved sound counter is even, so the default 0 counts
                 // as on.
                 if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    FindObjectOfType<Audiomanager>().play("Purchase");
                }
                PlayerPrefs.SetInt("Car"+a,1);
                // For example, 500 coins and a price of 300 leave 200.
                PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - carmanager.carPrice);
                UiManager.instance.carLeftCoins.text = "Total Coins : "+PlayerPrefs.GetInt("Coins").ToString();
                carmanager.carimage.SetActive(false);
                carmanager.animator.enabled = true;
            }
            else
            {
                 if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    FindObjectOfType<Audiomanager>().play("Click");
                }
                PlayerPrefs.SetInt("carselected", a);
                UiManager.instance.LevelUnlocker.SetActive(true);
                UiManager.instance.carUnlock.SetActive(false);
                Time.timeScale = 1f;
            }
            
        }else if(PlayerPrefs.GetInt("Car"+a) == 1){
                // This branch runs when carNo differs or coins fall short, so an owned car can
                // still be picked by a player without enough coins.
                PlayerPrefs.SetInt("carselected", a);
                UiManager.instance.LevelUnlocker.SetActive(true);
                UiManager.instance.carUnlock.SetActive(false);
                Time.timeScale = 1f;
        }
        else{
                // The car is locked and unaffordable, so nothing is saved and the not-enough-coins
                // panel opens.
                if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    FindObjectOfType<Audiomanager>().play("NotEnough");
                }
                noenoughcoin.SetActive(true);
            }
    }
   
}
