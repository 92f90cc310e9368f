// Stand-in for the Unity scenes, whose files can't be had here: for each scene name, LoadScene builds
// just the objects that its scripts find, with the components that they get, in the state that the
// code expects, and wires each button to the handler of its name. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using DragonBones;

public static class Scenes
{
    static GameObject canvas;

    static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
    {
        ["Scenes/00Start"] = () => new GameObject("Main Camera").AddComponent<Scene00>(),
        ["Scenes/01Main"] = MainMenu,
        ["Scenes/02Mode"] = Mode,
        ["Scenes/03Standard"] = Standard,
        ["Scenes/04Cockroach"] = () =>
        {
            Scene04Result result = Display<Scene04Result>();
            Field(result.ButtonConfirm).AddComponent<Scene04>().btn = Insect<MoveCockroach>("Cockroach");
        },
        ["Scenes/05Beetle"] = () =>
        {
            Scene05Result result = Display<Scene05Result>();
            Field(result.ButtonConfirm).AddComponent<Scene05>().btn = Insect<MoveBeetle>("Beetle");
        },
        ["Scenes/06Mosquito"] = () =>
        {
            Scene06Result result = Display<Scene06Result>();
            Field(result.ButtonConfirm).AddComponent<Scene06>().btn = Insect<MoveMosquito>("Mosquito");
        },
        ["Scenes/07Ant"] = () =>
        {
            Scene07Result result = Display<Scene07Result>();
            Field(result.ButtonConfirm).AddComponent<Scene07>().btn = Insect<MoveAnt>("Ant");
        },
        ["Scenes/08TigerBeetle"] = () =>
        {
            Scene08Result result = Display<Scene08Result>();
            Field(result.ButtonConfirm).AddComponent<Scene08>().btn = Insect<MoveTigerBeetle>("TigerBeetle");
        },
        ["Scenes/09Cricket"] = () =>
        {
            Scene09Result result = Display<Scene09Result>();
            Field(result.ButtonConfirm).AddComponent<Scene09>().btn = Insect<MoveCricket>("Cricket");
        },
        ["Scenes/10Score"] = Score,
        ["Scenes/11Support"] = () => Canvas(),
        ["Scenes/Temp"] = () =>
        {
            Add(Add(Canvas(), "PanelResult"), "ImageResult").SetActive(false);
            Field(null).AddComponent<TempScene>().btn = Insect<TempMove>("Temp");
        },
    };

    public static bool Has(string name)
    {
        return builders.ContainsKey(name);
    }

    public static void Build(string name)
    {
        builders[name]();
    }

    static void MainMenu()
    {
        Scene01 script = new GameObject("Main Camera").AddComponent<Scene01>();
        GameObject image = Add(Canvas(), "Image");
        Button(image, "ButtonPlay", script.ButtonPlay);
        Button score = Button(image, "ButtonScore", script.ButtonScore);
        score.enabled = false;
        score.gameObject.AddComponent<Image>();
        Label(score.gameObject, "Text", "记 录");
        Button(image, "ButtonSupport", script.ButtonSupport);
    }

    static void Mode()
    {
        Scene02 script = new GameObject("Main Camera").AddComponent<Scene02>();
        GameObject main = Button(Canvas(), "ButtonMain", script.ButtonMain).gameObject;
        Button(main, "ButtonStandard", script.ButtonStandard);
        Button(main, "ButtonCockroach", script.ButtonCockroach);
        Button(main, "ButtonBeetle", script.ButtonBeetle);
        Button(main, "ButtonMosquito", script.ButtonMosquito);
        Button(main, "ButtonAnt", script.ButtonAnt);
        Button(main, "ButtonTigerBeetle", script.ButtonBedbug);
        Button(main, "ButtonCricket", script.ButtonCricket);
    }

    /// <summary>
    /// The guide waits over the round, whose spawner and result script start disabled; its button is
    /// hidden until the guide shows it.
    /// </summary>
    static void Standard()
    {
        Scene03Result result = Display<Scene03Result>();
        result.enabled = false;
        Scene03 spawner = Field(result.ButtonConfirm).AddComponent<Scene03>();
        spawner.enabled = false;
        spawner.btnCockroach = Insect<MoveCockroach>("Cockroach");
        spawner.btnBeetle = Insect<MoveBeetle>("Beetle");
        spawner.btnMosquito = Insect<MoveMosquito>("Mosquito");
        spawner.btnAnt = Insect<MoveAnt>("Ant");
        spawner.btnTigerBeetle = Insect<MoveTigerBeetle>("TigerBeetle");
        spawner.btnCricket = Insect<MoveCricket>("Cricket");
        GameObject card = Add(canvas, "ImageBackground");
        Label(card, "TextTitle", "");
        Label(card, "TextContent", "");
        Label(card, "TextNotes", "");
        Add(card, "ImageInsect").AddComponent<Image>();
        Scene03Guide guide = Add(canvas, "PanelGuide").AddComponent<Scene03Guide>();
        GameObject board = Add(guide.gameObject, "ImageBG");
        board.AddComponent<PlayableDirector>();
        Label(board, "Text1", "");
        Button(board, "Button", guide.ButtonConfirm).gameObject.SetActive(false);
    }

    static void Score()
    {
        SceneResult script = new GameObject("Main Camera").AddComponent<SceneResult>();
        GameObject main = Button(Canvas(), "ButtonMain", script.ButtonMain).gameObject;
        for (int i = 1; i <= 7; i++)
        {
            Image bar = Add(main, "Image" + i, 200, 1500 - 150 * i).AddComponent<Image>();
            bar.rectTransform.sizeDelta = new Vector2(0, 40);
            bar.enabled = false;
            Add(main, "Image" + i * 10, 100, 1500 - 150 * i).AddComponent<Image>().enabled = false;
            Label(main, "Text (" + i + ")", "0", 200, 1500 - 150 * i).enabled = false;
        }
    }

    static GameObject Canvas()
    {
        canvas = new GameObject("Canvas");
        return canvas;
    }

    /// <summary>A round's canvas, beginning with the object that holds its result script.</summary>
    static T Display<T>() where T : Component, new()
    {
        return Add(Canvas(), "GameObject-ResultDisplay").AddComponent<T>();
    }

    /// <summary>
    /// The result panel, hidden until the round ends, unless there is no confirm; the 24
    /// edge points; the count; and the spawner's object, which is returned.
    /// </summary>
    static GameObject Field(Action confirm)
    {
        if (confirm != null)
        {
            GameObject board = Add(Add(canvas, "PanelResult"), "ImageBG");
            Label(board, "Text", "0");
            GameObject list = Add(Add(board, "ImageResult"), "ImageResult");
            for (int i = 1; i <= 5; i++)
            {
                Label(list, "Text" + i, "0");
            }
            Button(board, "ButtonConfirm", confirm);
            board.SetActive(false);
        }
        // Points 1-12 on the left and 13-24 on the right; 1-6 and 19-24 in the lower half, 7-18 in
        // the upper, so that every start has its end on the other side.
        for (int i = 1; i <= 24; i++)
        {
            Add(canvas, "Image" + i, i <= 12 ? 0 : 1080, (i >= 7 && i <= 18 ? 1060 : 100) + 150 * ((i - 1) % 6));
        }
        Label(canvas, "TextCount", "0");
        return Add(canvas, "GameObject-CopyControl");
    }

    /// <summary>An insect template: its mover disabled, with a hidden bar, a sound and an armature.</summary>
    static GameObject Insect<T>(string name) where T : Behaviour, new()
    {
        GameObject insect = Add(canvas, name, 590, 1010);
        insect.AddComponent<T>().enabled = false;
        Add(insect, "Image").AddComponent<Image>().enabled = false;
        Add(insect, "AudioSource").AddComponent<AudioSource>();
        Add(insect, "Armature").AddComponent<UnityArmatureComponent>();
        return insect;
    }

    static GameObject Add(GameObject parent, string name, float x = 0, float y = 0)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.transform.position = new Vector2(x, y);
        return child;
    }

    static Text Label(GameObject parent, string name, string text, float x = 0, float y = 0)
    {
        Text label = Add(parent, name, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Button(GameObject parent, string name, Action handler)
    {
        Button button = Add(parent, name).AddComponent<Button>();
        button.onClick = handler;
        return button;
    }
}
