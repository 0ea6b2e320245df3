/*
 * Shows a loading panel and loads the GamePlay scene asynchronously while mirroring load progress
 * on a slider. Activation is held back until progress reaches 0.9, where Unity pauses a load that
 * has allowSceneActivation set to false. At that point the slider is filled and the scene is
 * allowed to switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LoadingScreen : MonoBehaviour
{
    public GameObject LoadScreenObj;
    public Slider slider;
    AsyncOperation async;
    public static LoadingScreen instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }
    
    public void LoadScreenExample()
    {
        LoadScreenObj.SetActive(true);
        StartCoroutine(LoadGamePlay());
    }
    IEnumerator LoadGamePlay()
    {
        async = SceneManager.LoadSceneAsync("GamePlay");
        async.allowSceneActivation = false;
        while (async.isDone == false)
        {
            slider.value = async.progress;        
            if(async.progress == 0.9f)
            {
                slider.value = 1f;
                async.allowSceneActivation = true;
                // Restores normal time in case the menu had paused it.
                Time.timeScale = 1f;
            }
            yield return null;
        }
    }   

}
