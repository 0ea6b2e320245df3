/*
 * Handles the car's collisions with tagged objects. A "dead" tag freezes the game and shows the
 * game-over panel. "oilbarrel" and "box" objects are destroyed and briefly switch on a sparkle
 * emission through Controller.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackWheelScript : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "dead")
        {
            // Sound plays when the stored "sound" value is even, so an unset key, which reads as
            // 0, counts as on.
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("GameOver");
            }
            Controller.instance.gameOver.SetActive(true);
            Time.timeScale = 0;
        }

        if (col.gameObject.tag == "oilbarrel")
        {
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("OilboxSound");
            }
            Destroy(col.gameObject);
            Controller.instance.oilBoilerSparkle.enabled = true;
            StartCoroutine(WaitForParticles());
        }

        if (col.gameObject.tag == "box")
        {

            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("BoxSound");
            }

            Destroy(col.gameObject);

            Controller.instance.woodSparkle.enabled = true;
            StartCoroutine(WaitForParticles());
            
        }
    
    }

    IEnumerator WaitForParticles()
    {
        
        // WaitForSeconds counts scaled time, so with timeScale at 0 the sparkles stay on until
        // time resumes.
        yield return new WaitForSeconds(0.3f);
        Controller.instance.sparkle.enabled = false;
        Controller.instance.woodSparkle.enabled = false;
        Controller.instance.oilBoilerSparkle.enabled = false;
    }

}
