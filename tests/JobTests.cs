using System;
using System.Collections.Generic;
using System.Linq;
using DragonBones;
using Together;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of JOBS.md, each from the scene that the code reaches.</summary>
public class JobTests : Play
{
    [Fact]
    public void SplashLoadsTheMainMenuAfterThreeSeconds()
    {
        Open("Scenes/00Start");
        Engine.Run(2.9f);
        Assert.Equal("Scenes/00Start", Engine.scene);
        Engine.Run(0.2f);
        Assert.Equal("Scenes/01Main", Engine.scene);
    }

    [Fact]
    public void MainMenuRestylesTheScoreButtonAndPlayOpensTheModes()
    {
        Open("Scenes/01Main", ("No1", 11));
        Assert.True(Component<Button>("Canvas/Image/ButtonScore").enabled);
        Assert.Equal("Button1", Component<Image>("Canvas/Image/ButtonScore").overrideSprite.name);
        Assert.Equal("<color=#26BCD5FF>记 录</color>", Text("Canvas/Image/ButtonScore/Text").text);
        Assert.True(Engine.Click("ButtonPlay"));
        Assert.Equal("Scenes/02Mode", Engine.scene);
    }

    [Fact]
    public void ModeSelectShowsEveryModeAtTheTopTierAndEachButtonLoadsItsScene()
    {
        var modes = new Dictionary<string, string>
        {
            ["ButtonStandard"] = "Scenes/03Standard", ["ButtonCockroach"] = "Scenes/04Cockroach", ["ButtonBeetle"] = "Scenes/05Beetle",
            ["ButtonMosquito"] = "Scenes/06Mosquito", ["ButtonAnt"] = "Scenes/07Ant", ["ButtonTigerBeetle"] = "Scenes/08TigerBeetle",
            ["ButtonCricket"] = "Scenes/09Cricket", ["ButtonMain"] = "Scenes/01Main",
        };
        foreach (var mode in modes)
        {
            Open("Scenes/02Mode", ("No1", 200));
            Assert.True(Engine.Click(mode.Key), mode.Key);
            Assert.Equal(mode.Value, Engine.scene);
        }
    }

    [Fact]
    public void StandardModeStartsOnConfirmAndAnEscapeShowsTheResult()
    {
        Open("Scenes/03Standard");
        Assert.Contains("按住", Text("Canvas/PanelGuide/ImageBG/Text1").text);
        Assert.Equal(PlayState.Playing, Component<PlayableDirector>("Canvas/PanelGuide/ImageBG").state);
        Engine.Run(2.9f);
        Assert.False(Engine.Click("Button"));
        Engine.Run(0.2f);
        Assert.Empty(Engine.Insects());
        Assert.True(Engine.Click("Button"));
        Assert.True(Component<Scene03>("Canvas/GameObject-CopyControl").enabled);
        Assert.True(Component<Scene03Result>("Canvas/GameObject-ResultDisplay").enabled);
        Assert.Null(GameObject.Find("Canvas/PanelGuide/ImageBG"));
        Engine.Run(2f);
        Assert.NotNull(Engine.Insects().Single().GetComponent<MoveCockroach>());
        Text("Canvas/TextCount").text = "3";
        RunToEscape(20f);
        Engine.Frame();
        Assert.Equal("3", Text("Canvas/PanelResult/ImageBG/Text").text);
        Assert.Equal("3", Text("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text1").text);
        Assert.Equal(Color.red, Text("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text1").color);
        Assert.Equal(3, PlayerPrefs.GetInt("No1"));
        Assert.True(Engine.Click("ButtonConfirm"));
        Assert.Equal("Scenes/01Main", Engine.scene);
    }

    [Fact]
    public void CockroachMode()
    {
        Hold<MoveCockroach>("Scenes/04Cockroach", 1f, 1);
        Escape("Scenes/04Cockroach", "Cockroach", Facing);
    }

    [Fact]
    public void BeetleMode()
    {
        Hold<MoveBeetle>("Scenes/05Beetle", 4f, 1);
        Escape("Scenes/05Beetle", "Beetle", Facing);
    }

    [Fact]
    public void MosquitoModeTurnsOnceOnTheWay()
    {
        Hold<MoveMosquito>("Scenes/06Mosquito", 0.02f, 1);
        // The turn leads away from the facing group, to neither the start's group nor the facing one.
        Escape("Scenes/06Mosquito", "Mosquito", (start, end) => Group(end) != Group(start) && !Facing(start, end));
    }

    [Fact]
    public void AntModeSendsWavesOfThreeToFive()
    {
        Hold<MoveAnt>("Scenes/07Ant", 1f, 3, 5);
        Escape("Scenes/07Ant", "Ant", Facing);
    }

    [Fact]
    public void TigerBeetleMode()
    {
        Hold<MoveTigerBeetle>("Scenes/08TigerBeetle", 5f, 1);
        Escape("Scenes/08TigerBeetle", "TigerBeetle", Facing);
    }

    [Fact]
    public void CricketModeHopsWithTwoPauses()
    {
        Hold<MoveCricket>("Scenes/09Cricket", 3f, 1);
        Open("Scenes/09Cricket");
        Engine.Run(2.02f);
        GameObject cricket = Engine.Insects().Single();
        int pauses = 0, still = 0;
        while (PlayerPrefs.GetInt("SpeedControl") == 0)
        {
            Vector3 at = cricket.transform.position;
            Engine.Frame();
            still = at == cricket.transform.position ? still + 1 : 0;
            pauses += still == 45 ? 1 : 0;
        }
        Assert.Equal(2, pauses);
        Escape("Scenes/09Cricket", "Cricket", Facing);
    }

    [Fact]
    public void PressStopsTheInsectAndShrinksItsBarAndReleaseLetsItRunOn()
    {
        Open("Scenes/05Beetle");
        Engine.Run(2.02f);
        GameObject beetle = Engine.Insects().Single();
        Image bar = beetle.transform.GetComponentInChildren<Image>();
        Assert.False(bar.enabled);
        Engine.Press(beetle);
        Vector3 at = beetle.transform.position;
        Engine.Run(1f);
        Assert.Equal(at, beetle.transform.position);
        Assert.True(bar.enabled);
        Assert.Equal(60f - 0.3f * 51, bar.rectTransform.sizeDelta.x, 2);
        Engine.Release(beetle);
        Assert.Equal(2f, beetle.transform.GetComponentInChildren<UnityArmatureComponent>().animation.timeScale);
        at = beetle.transform.position;
        Engine.Frame();
        Assert.Equal(150f * Engine.step, Vector2.Distance(at, beetle.transform.position), 3);
        Engine.Run(3f);
        Assert.False(Alive(beetle));
        Assert.Equal("1", Text("Canvas/TextCount").text);
    }

    [Fact]
    public void ScoreScreenDrawsABarForEachKindUpToTheHighest()
    {
        Open("Scenes/01Main", ("No1", 20), ("Cockroach1", 10), ("Cricket1", 5));
        Assert.True(Engine.Click("ButtonScore"));
        Assert.Equal("Scenes/10Score", Engine.scene);
        Engine.Frame();
        Image bar = Component<Image>("Canvas/ButtonMain/Image1");
        Assert.True(bar.enabled);
        Assert.Equal(710 * 20 / 35, bar.rectTransform.sizeDelta.x);
        Assert.Equal("20", Text("Canvas/ButtonMain/Text (1)").text);
        Assert.Equal(200 + 710 * 20 / 35 - 10, Text("Canvas/ButtonMain/Text (1)").transform.position.x);
        Assert.True(Component<Image>("Canvas/ButtonMain/Image40").enabled);
        Assert.False(Component<Image>("Canvas/ButtonMain/Image50").enabled);
        Assert.True(Engine.Click("ButtonMain"));
        Assert.Equal("Scenes/01Main", Engine.scene);
        Open("Scenes/10Score");
        Assert.Equal(0, Component<Image>("Canvas/ButtonMain/Image1").rectTransform.sizeDelta.x);
        Assert.True(Text("Canvas/ButtonMain/Text (1)").enabled);
    }

    [Fact]
    public void TemplateRoundEndsWhenAnInsectEscapesAtItsSecondEndPoint()
    {
        Open("Scenes/Temp");
        Engine.Run(2f);
        GameObject first = Engine.Insects().Single();
        Assert.Equal(new Vector3(-155, 2120, 0), first.transform.position);
        Engine.Frame();
        Engine.Press(first);
        Engine.Run(5f);
        Assert.Equal("1", Text("Canvas/TextCount").text);
        Open("Scenes/Temp");
        var (start, end) = Escaped(RunToEscape(30f));
        Engine.Frame();
        Assert.True(Group(end) != Group(start) && !Facing(start, end));
        Assert.Null(GameObject.Find("Canvas/GameObject-CopyControl"));
        Assert.NotNull(GameObject.Find("Canvas/PanelResult/ImageResult"));
        Transform panel = GameObject.Find("Canvas/PanelResult").transform;
        Assert.Equal(panel.parent.childCount - 1, panel.GetSiblingIndex());
    }

    [Fact]
    public void SupportOpensFromTheMainMenu()
    {
        Open("Scenes/01Main");
        Assert.True(Engine.Click("ButtonSupport"));
        Assert.Equal("Scenes/11Support", Engine.scene);
        Assert.NotNull(GameObject.Find("Canvas"));
    }

    /// <summary>
    /// The first wave is pressed: it stops and is destroyed after its hold, each adding 1 to the count.
    /// </summary>
    static void Hold<T>(string scene, float hold, int least, int most = 1) where T : MonoBehaviour
    {
        Open(scene);
        Engine.Run(2f);
        List<GameObject> wave = Engine.Insects();
        Assert.InRange(wave.Count, least, Math.Max(least, most));
        Assert.All(wave, insect => Assert.True(insect.GetComponent<T>().enabled));
        Engine.Frame();
        wave.ForEach(Engine.Press);
        if (hold > 0.5f)
        {
            Engine.Run(hold - 0.2f);
            Assert.All(wave, insect => Assert.True(Alive(insect)));
        }
        Engine.Run(0.4f);
        Assert.All(wave, insect => Assert.False(Alive(insect)));
        Assert.Equal(wave.Count.ToString(), Text("Canvas/TextCount").text);
    }

    /// <summary>
    /// Unpressed insects run from an edge point until one reaches its end point: every insect freezes,
    /// the spawner stops, and the count of 3 takes first place over a saved 2.
    /// </summary>
    static void Escape(string scene, string key, Func<int, int, bool> path)
    {
        Open(scene, (key + "1", 2));
        Text("Canvas/TextCount").text = "3";
        var (start, end) = Escaped(RunToEscape(40f));
        Engine.Frame();
        Assert.True(path(start, end));
        List<Vector3> at = Engine.Insects().Select(i => i.transform.position).ToList();
        Engine.Run(0.5f);
        Assert.Equal(at, Engine.Insects().Select(i => i.transform.position));
        Assert.Null(GameObject.Find("Canvas/GameObject-CopyControl"));
        Assert.Equal("3", Text("Canvas/PanelResult/ImageBG/Text").text);
        Assert.Equal(new[] { 3, 2 }, new[] { PlayerPrefs.GetInt(key + "1"), PlayerPrefs.GetInt(key + "2") });
        Assert.Equal("2", Text("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text2").text);
        Assert.Equal(Color.red, Text("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text1").color);
        Assert.True(Engine.Click("ButtonConfirm"));
        Assert.Equal("Scenes/02Mode", Engine.scene);
    }
}
