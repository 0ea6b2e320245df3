/*
 * Plays sounds by name: at wake each Sound entry gets its own AudioSource, and each control method
 * finds an entry by name and acts on its source.
 */
using System;
using UnityEngine;

public class Audiomanager : MonoBehaviour
{
    public static Audiomanager instance;
    public Sound[] sounds;
    void Awake()
    {
       
            foreach (Sound sound in sounds)
            {
                // One source per entry lets sounds play and mute independently.
                sound.source = gameObject.AddComponent<AudioSource>();
                sound.source.clip = sound.clip;
                sound.source.loop = sound.loop;
                sound.source.volume = sound.volume;
            }
        
    }
    public void play(string name)
    {
        // Array.Find returns the first matching entry, or null for an unknown name, which then
        // throws on the next line.
        Sound sound = Array.Find(sounds, item => item.name == name);
        sound.source.Play();
    }
    public void stop(string name)
    {
        Sound sound = Array.Find(sounds, item => item.name == name);
        sound.source.Stop();
    }
    public void pause(string name)
    {
        Sound sound = Array.Find(sounds, item => item.name == name);
        sound.source.Pause();
    }
    public void unPause(string name)
    {
        Sound sound = Array.Find(sounds, item => item.name == name);
        sound.source.UnPause();
    }
    public void mute(string name)
    {
        Sound sound = Array.Find(sounds, item => item.name == name);
        sound.source.volume=0;
    }
    public void unmute(string name)
    {
        Sound sound = Array.Find(sounds, item => item.name == name);
        // Mute only zeroed the source, so the entry's stored volume restores it.
        sound.source.volume = sound.volume;
    }

}
