/*
 * Counts trigger entries against objects tagged boxtrigger and circle, and exposes the most
 * recently started instance through a static field. Both counters start at -1 in Start, so the
 * first hit makes them 0.
 */
using UnityEngine;

public class WheelCollisionDetection : MonoBehaviour
{
    public static WheelCollisionDetection instance;
    public bool findBoxes;
    public int boxcollisioncount;
    public bool circlecollision;
    public int circlecollisioncount;

    void Start()
    {
        instance = this;
        boxcollisioncount = -1;
        circlecollisioncount = -1;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "boxtrigger")
        {
            boxcollisioncount++;
            findBoxes = true;
        }
        if (col.tag == "circle")
        {
            circlecollisioncount++;
            circlecollision = true;
        }
    }
}
