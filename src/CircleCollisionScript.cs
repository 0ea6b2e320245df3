/*
 * Start hides every plate and enables its paired collider. When the wheel script raises its circle
 * flag, Update shows the plate at the reported index, disables that collider and clears the flag,
 * so each hit swaps only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CircleCollisionScript : MonoBehaviour
{
    public GameObject[] hiddenPlate;
    public GameObject[] hiddencollider;
    private void Start()
    {
        for (int i = 0; i < hiddenPlate.Length; i++)
        {
            hiddenPlate[i].SetActive(false);
            hiddencollider[i].SetActive(true);
        }
    }


    void Update()
    {
        if (WheelCollisionDetection.instance.circlecollision)
        {
            hiddenPlate[WheelCollisionDetection.instance.circlecollisioncount].SetActive(true);
            hiddencollider[WheelCollisionDetection.instance.circlecollisioncount].SetActive(false);
            
            WheelCollisionDetection.instance.circlecollision = false;
        }
    }
}
