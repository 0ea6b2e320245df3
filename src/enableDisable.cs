/*
 * Toggles menu audio through a button. Each press increments the shared "sound" counter, and its
 * parity decides the state. An even count shows image1 and plays Theme; an odd count shows image2
 * and stops the menu sounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class enableDisable : MonoBehaviour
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
        // The counter is never reset, and it is the same key enabledisablesound and the in-game
        // sound checks read.
        PlayerPrefs.SetInt("sound",count + 1);
        Manager();
    }

    public void Manager()
    {
       
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            mybutton.image.overrideSprite = image1;
            FindObjectOfType<Audiomanager>().play("Theme");
        }
        else
        {
            mybutton.image.overrideSprite = image2;
            FindObjectOfType<Audiomanager>().stop("Theme");
            FindObjectOfType<Audiomanager>().stop("Click");
            FindObjectOfType<Audiomanager>().stop("Purchase");
            FindObjectOfType<Audiomanager>().stop("NotEnough");
        }
    }
}
