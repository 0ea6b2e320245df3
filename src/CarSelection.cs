/*
 * Shows only the child object whose position matches the saved carselected index: it gathers every
 * child into CharacterList, hides them all, then activates that one.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour {
public static CarSelection instance;
public GameObject[] CharacterList;
int index;
void Start()
{
    index = PlayerPrefs.GetInt("carselected");
    CharacterList = new GameObject[transform.childCount];
    for (int i = 0; i < transform.childCount; i++)
    {
        CharacterList[i] = transform.GetChild(i).gameObject;
    }
    foreach(GameObject chr in CharacterList)
        chr.SetActive(false);
    if(CharacterList[index])
        CharacterList[index].SetActive(true);
}
   

 
}
