/*
 * Follows the car chosen by the saved "carselected" index. It moves in LateUpdate, after the cars
 * have moved, and keeps the camera's own z depth.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour
{
    public Transform target;
    public Transform[] AllCar;
    public Vector3 offset;

    private void Start()
    {
        target = AllCar[PlayerPrefs.GetInt("carselected")];
        
    }
        
    
    void LateUpdate()
    {
        Vector3 pos = target.position + offset;
        pos.z = transform.position.z;
        transform.position = pos;
        

    }
}
