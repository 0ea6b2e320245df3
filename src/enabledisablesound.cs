/*
 * Toggles gameplay audio through a button, sharing the "sound" counter with the menu toggle. Each
 * press increments the counter. An even count shows image1 and resumes the background and car
 * loops; an odd count shows image2 and stops every gameplay sound.
 */
using UnityEngine;
using UnityEngine.UI;


public class enabledisablesound : MonoBehaviour
{
    public Button mybutton;
    public Sprite image1;
    public Sprite image2;
    int count;

    void Start()
    {
        Manager();
    }
    public void change()
    {
        count = PlayerPrefs.GetInt("sound");
        // Because the key is shared, one press here also flips sound for the menu and for every
        // parity check in EndGame and ThemeUnlocker.
        PlayerPrefs.SetInt("sound",count + 1);
        Manager();
    }

    public void Manager()
    {
       
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            mybutton.image.overrideSprite = image1;
            // Only the looping sounds restart here; one-shot effects such as Coin resume the next
            // time their event fires, since callers check the same parity.
            FindObjectOfType<Audiomanager>().play("GamePlaySound");
            FindObjectOfType<Audiomanager>().play("CarSound");
        }
        else
        {
            mybutton.image.overrideSprite = image2;
            FindObjectOfType<Audiomanager>().stop("GamePlaySound");
            FindObjectOfType<Audiomanager>().stop("CarSound");
            FindObjectOfType<Audiomanager>().stop("Coin");
            FindObjectOfType<Audiomanager>().stop("EngineSound");
            FindObjectOfType<Audiomanager>().stop("BoxSound");
            FindObjectOfType<Audiomanager>().stop("OilboxSound");
            FindObjectOfType<Audiomanager>().stop("GameOver");
            FindObjectOfType<Audiomanager>().stop("Cmplt");
            FindObjectOfType<Audiomanager>().stop("Fireworks");
        }
    }
}
