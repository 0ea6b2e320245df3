/*
 * Locks the level buttons beyond the furthest level reached in the chosen theme, and starts a
 * level when one is picked. Start maps Themeselected 0 to 5 onto a per-theme key, and selectScene
 * saves the level number before handing off to LoadingScreen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public Button[] buttonList;
    public Image[] imageList;
    int levelReached;
    void Start()
    {
        // Any other theme value leaves levelReached at its default 0, so only the first button
        // stays open.
        if(PlayerPrefs.GetInt("Themeselected") == 0){
            levelReached = PlayerPrefs.GetInt("DesertReached");
        }else if(PlayerPrefs.GetInt("Themeselected") == 1){
            levelReached = PlayerPrefs.GetInt("GrassReached");
        }
        else if(PlayerPrefs.GetInt("Themeselected") == 2){
            levelReached = PlayerPrefs.GetInt("SnowReached");
        }else if(PlayerPrefs.GetInt("Themeselected") == 3){
            levelReached = PlayerPrefs.GetInt("LavaReached");
        }else if(PlayerPrefs.GetInt("Themeselected") == 4){
            levelReached = PlayerPrefs.GetInt("CityReached");
        }else if(PlayerPrefs.GetInt("Themeselected") == 5){
            levelReached = PlayerPrefs.GetInt("WaterReached");
        }
        for(int i =0; i < buttonList.Length; i++)
        {
            // Index i stays open when i <= levelReached; for example, levelReached 2 opens buttons
            // 0, 1 and 2. imageList must be at least as long as buttonList.
            if(i > levelReached)
            {
                buttonList[i].interactable = false;
                imageList[i].enabled = true;
            }else{
                imageList[i].enabled = false;
            }
        }
    }
    public void selectScene(int a)
    {
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            FindObjectOfType<Audiomanager>().play("Click");
        }
        // The chosen level is stored in PlayerPrefs under Level before loading starts.
        PlayerPrefs.SetInt("Level",a);
       LoadingScreen.instance.LoadScreenExample();   
        Time.timeScale = 1f;   
    }
}
