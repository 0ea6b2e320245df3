/*
 * Base class for the scene tests. Open clears the engine, registers the scenes again, seeds
 * integer PlayerPrefs, loads the scene and steps one frame, and Run sends commands through
 * Program.Execute. The other helpers look up active objects by name. Parallel runs are off because
 * the engine, PlayerPrefs, Social and MeldeniaSdk all hold static state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens a scene as the host does, with the given PlayerPrefs ("Key=value ..."), and drives it with host commands.
public abstract class GameTest
{
    protected static void Open(string scene, string prefs = "")
    {
        Engine.Reset();
        Scenes.Register();
        foreach (string pref in prefs.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            // Each entry must be "Key=value" with an integer value. Otherwise int.Parse throws, or
            // the missing '=' leaves no second part to read.
            PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
        }
        Engine.Load(scene);
        Run("frames 1");
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static bool Playing(string sound)
    {
        // First throws if the scene's Audiomanager has no sound with that name.
        return Object.FindObjectOfType<Audiomanager>().sounds.First(s => s.name == sound).source.isPlaying;
    }

    protected static GameObject Lock(string name)
    {
        // The lock overlay is taken to be the first child of the named object.
        return GameObject.Find(name).transform.GetChild(0).gameObject;
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}

public class SplashTests : GameTest
{
    [Fact]
    public void BarFillsThenHomePageLoads()
    {
        Open("Splash");
        // Open already ran one frame, so 60 frames give 60%. Another 41 frames, 101 in all, reach
        // HomePage.
        Run("frames 59");
        Assert.Equal("60%", Get<UnityEngine.UI.Text>("Percent").text);
        Assert.Equal(0.6f, Get<UnityEngine.UI.Image>("Bar").fillAmount, 3);
        Run("frames 41");
        Assert.Equal("HomePage", Engine.sceneName);
    }
}
