/*
 * Holds one named clip's settings, plus an AudioSource hidden from the Inspector.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    [Range(0f,1f)]
    public float volume;

    [HideInInspector]
    public AudioSource source;
    public bool loop;
    

}
