// The start: does the Unity player's part and no more. It loads the first scene, Scenes/00Start,
// then reads commands, one a line, from standard input until its end:
// Each command but show and wait takes one frame of 0.02 s, as input does in the player.
//   wait S           runs S seconds of frames
//   click NAME       clicks the button of that name, if its object is active and the Button enabled
//   press N          sends pointer down to live insect N (as numbered by show)
//   release N        sends pointer up to live insect N
//   load SCENE       opens a scene as the editor would, such as Scenes/06Mosquito
//   show             prints the scene, the clickable buttons, the texts shown and the live insects
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.LoadScene("Scenes/00Start");
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    try
    {
        switch (words[0])
        {
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "click":
                if (!Engine.Click(words[1]))
                {
                    Console.WriteLine("nothing happened: no active, enabled button " + words[1]);
                }
                break;
            case "press":
                Engine.Press(Engine.Insects()[int.Parse(words[1]) - 1]);
                break;
            case "release":
                Engine.Release(Engine.Insects()[int.Parse(words[1]) - 1]);
                break;
            case "load":
                SceneManager.LoadScene(words[1]);
                Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Console.WriteLine("commands: wait S, click NAME, press N, release N, load SCENE, show");
                break;
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
    {
        Console.WriteLine("not done: " + e.Message);
    }
}

static void Show()
{
    Console.WriteLine("scene " + Engine.scene);
    var shown = Engine.Objects().Where(o => o.activeInHierarchy).ToList();
    Console.WriteLine("buttons: " + string.Join(", ", shown.Where(o => o.GetComponent<Button>() is Button b && b.enabled).Select(o => o.name)));
    foreach (GameObject o in shown.Where(o => o.GetComponent<Text>() is Text t && t.enabled))
    {
        Console.WriteLine("text " + Path(o.transform) + ": " + o.GetComponent<Text>().text);
    }
    var insects = Engine.Insects();
    for (int i = 0; i < insects.Count; i++)
    {
        Console.WriteLine("insect " + (i + 1) + " " + insects[i].name + " " + insects[i].transform.position);
    }
}

static string Path(Transform t)
{
    return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
}
