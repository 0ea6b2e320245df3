/*
 * Holds a car's number, price, image object and animator as public fields for other scripts to
 * read.
 */
using UnityEngine;

[SerializeField]

public class CarManager : MonoBehaviour
{
    public int carNo;
    public int carPrice;
    public GameObject carimage;
    public Animator animator; 
}
