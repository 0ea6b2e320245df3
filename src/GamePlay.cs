/*
 * At Start, hides every child of this object and activates only the one at the index given by the
 * saved Level.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    
   GameObject[] GameList;
   int index;
    void Start()
    {
        // An unset Level reads as 0, selecting the first child; Level must stay below the child
        // count.
        index = PlayerPrefs.GetInt("Level");
        GameList = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            GameList[i] = transform.GetChild(i).gameObject;
        }
        foreach(GameObject game in GameList)
            game.SetActive(false);
        if(GameList[index])
            GameList[index].SetActive(true);
    }
}
