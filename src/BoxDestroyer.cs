/*
 * Frees a stack of boxes: once the wheel script reports a box hit whose count equals this group's
 * boxId, every child's Rigidbody2D loses its constraints so the boxes can move and fall.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BoxDestroyer : MonoBehaviour
{
    public int boxId;
    GameObject[] boxes;
    void Update()
    {
        if (WheelCollisionDetection.instance.findBoxes && boxId== WheelCollisionDetection.instance.boxcollisioncount)
        {
            boxes = new GameObject[transform.childCount];
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i] = transform.GetChild(i).gameObject;
            }
            foreach (var item in boxes)
            {
                item.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            }
        }
     
    }
    
}
