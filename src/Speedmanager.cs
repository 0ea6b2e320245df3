/*
 * Turns press and release calls into four shared flags that other scripts read through the static
 * instance: speed, brake, left rotation and right rotation. Each Down method sets its flag and
 * each Up method clears it. The speed and brake pairs also start and stop EngineSound when the
 * sound counter is even.
 */
using UnityEngine;
using UnityEngine.EventSystems;



public class Speedmanager : MonoBehaviour
{
    public static Speedmanager instance;
    public bool speedDown;
    public bool breakDown;
    public bool leftRotation;
    public bool rightRotation;
    // Start is called before the first frame update
    void Start()
    {
        // instance is assigned only in Start, so reads of Speedmanager.instance before that see no
        // object.
        instance = this;
        speedDown = false;
        breakDown = false;
        leftRotation = false;
        rightRotation = false;
    }

    public void SpeedDown()
    {
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            FindObjectOfType<Audiomanager>().play("EngineSound");
        }
        speedDown = true;
    }

    public void SpeedUp()
    {
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            // The stop call uses the same even-counter check as play, so with sound off nothing is
            // stopped.
            FindObjectOfType<Audiomanager>().stop("EngineSound");
        }
        speedDown = false;
    }

    public void BreakDown()
    {
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            // Brake and speed share the single EngineSound clip, so releasing either one stops it
            // even while the other is still held.
            FindObjectOfType<Audiomanager>().play("EngineSound");
        }
        breakDown = true;
    }

    public void BreakUp()
    {
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            FindObjectOfType<Audiomanager>().stop("EngineSound");
        }
        breakDown = false;
    }

    public void leftRotationDown()
    {
        leftRotation = true;
    }
    public void leftRotationUp()
    {
        leftRotation = false;
    }
    
    public void rightRotationDown()
    {
        rightRotation = true;
    }
    public void rightRotationUp()
    {
        rightRotation = false;
    }
}
