/*
 * Runs a timed loading bar: each frame currentAmount grows by speed times deltaTime and is shown
 * as a whole percent and as the image fill, amount divided by 100. Once it reaches 100, HomePage
 * is loaded; with speed 50 that takes about two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class homepageprogressbar : MonoBehaviour
{
    public Transform loadingBar;
    public float currentAmount;
    public Text text;
    public float speed;
    void Start()
    {
        currentAmount = 0;

    }

    // Update is called once per frame
    void Update()
    {
        if(currentAmount < 100f)
        {
            currentAmount += speed * Time.deltaTime;
            text.text = ((int)currentAmount).ToString()+"%";
            loadingBar.GetComponent<Image>().fillAmount = currentAmount / 100;

        }else{
            SceneManager.LoadScene("HomePage");
        }
    }
}
