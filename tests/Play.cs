using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the player as the example does; the engine's state is static, as Unity's is.</summary>
public abstract class Play : IDisposable
{
    /// <summary>Opens the scene on an empty PlayerPrefs store holding only prefs, and runs its first frame.</summary>
    protected static void Open(string scene, params (string key, int value)[] prefs)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
        {
            PlayerPrefs.SetInt(key, value);
        }
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    protected static Text Text(string path)
    {
        return GameObject.Find(path).GetComponent<Text>();
    }

    protected static T Component<T>(string path)
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    protected static bool Alive(GameObject o)
    {
        return Engine.Objects().Contains(o);
    }

    /// <summary>The edge point within the distance of p, or 0.</summary>
    protected static int Point(Vector3 p, float within)
    {
        return Enumerable.Range(1, 24).FirstOrDefault(i => Vector2.Distance(p, GameObject.Find("Canvas/Image" + i).transform.position) <= within);
    }

    /// <summary>Runs frames until the round ends, noting the edge point that each insect started on.</summary>
    protected static Dictionary<GameObject, int> RunToEscape(float seconds)
    {
        Dictionary<GameObject, int> starts = new Dictionary<GameObject, int>();
        for (int frame = 0; frame < seconds / Engine.step && PlayerPrefs.GetInt("SpeedControl") == 0; frame++)
        {
            Engine.Frame();
            foreach (GameObject insect in Engine.Insects().Where(i => !starts.ContainsKey(i) && Point(i.transform.position, 31) > 0))
            {
                starts[insect] = Point(insect.transform.position, 31);
            }
        }
        Assert.Equal(1, PlayerPrefs.GetInt("SpeedControl"));
        return starts;
    }

    /// <summary>The start and end points of the insect that escaped.</summary>
    protected static (int start, int end) Escaped(Dictionary<GameObject, int> starts)
    {
        GameObject escaped = starts.Keys.Where(Alive).Single(i => Point(i.transform.position, 0.01f) is int end && end > 0 && end != starts[i]);
        return (starts[escaped], Point(escaped.transform.position, 0.01f));
    }

    /// <summary>Ends the round as an escape does, with that count on the screen.</summary>
    protected static void EndRound(int count)
    {
        Text("Canvas/TextCount").text = count.ToString();
        PlayerPrefs.SetInt("SpeedControl", 1);
        Engine.Frame();
    }

    protected static int Group(int point)
    {
        return (point - 1) / 6;
    }

    protected static bool Facing(int start, int end)
    {
        return Group(end) == (Group(start) + 2) % 4;
    }

    public void Dispose()
    {
        Assert.Empty(Engine.errors);
    }
}
