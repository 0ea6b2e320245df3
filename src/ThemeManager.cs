/*
 * Data holder for one theme: its number, price, cover image and animator.
 */
using UnityEngine;

[SerializeField]

public class ThemeManager : MonoBehaviour
{
    public int themeNo;
    public int themePrice;
    public GameObject image;
    public Animator animator; 
}
