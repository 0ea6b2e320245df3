/*
 * Shows one child of this object as the background. setAll gathers every child, hides them all,
 * then activates the child whose index is the saved Themeselected value, which is 0 when the key
 * is unset. ThemeUnlocker calls setAll again after a theme is chosen.
 */
using UnityEngine;

public class EnviromentSelection : MonoBehaviour
{
  
    GameObject[] BackgroundList;
    int index;
    public static EnviromentSelection instance;
    void Start()
    {
        instance = this;
        setAll();
    }
    public void setAll()
    {
         index = PlayerPrefs.GetInt("Themeselected");
        BackgroundList = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            BackgroundList[i] = transform.GetChild(i).gameObject;
        }
        foreach(GameObject background in BackgroundList)
            background.SetActive(false);
        // Themeselected must be below the child count, or the array access throws.
        if(BackgroundList[index])
            BackgroundList[index].SetActive(true);
    }
}
