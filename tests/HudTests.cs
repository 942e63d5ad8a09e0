/*
 * Checks menu and HUD code that reads shared state. The star bars read UserPrefs.LevelsStars.
 * References toggles buttons, the minimap and fades. The HUD buttons reach the door, pickup, run
 * and OK handlers, and Use reaches task components. Static state is saved and restored around the
 * test that changes it. References fields are gathered by reflection so that showing one button
 * can be checked against every other GameObject field.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;

// Main-menu stars, the HUD References and starting fade, and the HUD buttons.
public class HudTests
{
    [Fact]
    public void StarBarsFillFromSavedStarsEmptyWithoutAndKeepTheirValueOutsideZeroToThree()
    {
        int[] saved = UserPrefs.LevelsStars;
        // These values cover 0 to 3 stars and one value out of range (4).
        UserPrefs.LevelsStars = new[] { 0, 1, 2, 3, 4 };
        try
        {
            using var s = new Scene();
            // Bars 0 and 4 start at 0.3. Bar 0 (0 stars) must drop to 0, while bar 4 (4 stars)
            // must keep 0.3.
            var bars = new[] { 0.3f, 0, 0, 0, 0.3f }.Select((f, i) => { var b = Scene.Ui("Stars" + i).AddComponent<Image>(); b.fillAmount = f; return b; }).ToArray();
            new GameObject("MainMenu").AddComponent<MainMenuListener>().BrightStarsForAllLevels = bars;
            Run(0.2f);
            Assert.Equal((0f, 0.3f), (bars[0].fillAmount, bars[4].fillAmount));
            Run(4);
            // After 4 s each bar shows stars divided by three, for example 2 stars give about
            // 0.667.
            for (int i = 1; i < 4; i++) Assert.Equal(i / 3f, bars[i].fillAmount, 0.01f);
        }
        finally { UserPrefs.LevelsStars = saved; }
    }

    [Fact]
    public void HudShowsEachButtonAloneHidesTheMiniMapByItsGroupAndFadesTheScreen()
    {
        using var s = new Scene();
        var r = s.Refs;
        var buttons = new[] { r.Open, r.Use, r.PickUp, r.Talk, r.HelpButton, r.AttackButton, r.DuckButton, r.ThrowBallButton, r.PauseButton, r.walkButton, r.runButton, r.OkButton };
        // Reflection collects every GameObject field of References.
        var all = typeof(References).GetFields().Where(f => f.FieldType == typeof(GameObject)).Select(f => (GameObject)f.GetValue(r)).ToArray();
        for (int i = 0; i < buttons.Length; i++)
        {
            foreach (var g in all) g.SetActive(false);
            // ButtonType value i must match position i in the buttons array, and showing it must
            // leave exactly that one object active.
            r.ShowHideButton((ButtonType)i, true);
            Assert.Equal(new[] { buttons[i] }, all.Where(g => g.activeSelf));
        }
        var map = r.MiniMapUI.GetComponent<CanvasGroup>();
        // Hiding the minimap works through its CanvasGroup: alpha 0, not interactable and not
        // blocking raycasts.
        r.ShoHideMiniMap(false);
        Assert.Equal((0f, false, false), (map.alpha, map.interactable, map.blocksRaycasts));

        var fade = r.Fade.GetComponent<Image>();
        Frame();
        // FadeIn deactivates the fade within 1.2 s; FadeIne leaves it active but fully transparent
        // within 1.5 s.
        r.StartCoroutine(r.FadeIn());
        Run(1.2f);
        Assert.False(r.Fade.activeSelf);
        r.FadeIne();
        Run(1.5f);
        Assert.Equal((true, 0f), (r.Fade.activeSelf, fade.color.a));
        var start = Scene.Ui("Curtain").AddComponent<StartFade>();
        (start.img, start.startDelay, start.fadeSpeed) = (start.gameObject.AddComponent<Image>(), 1, 0.5f);
        Run(2);
        Assert.InRange(start.img.color.a, 0.45f, 0.55f);
        Run(1.1f);
        Assert.Null(GameObject.Find("Curtain"));
    }

    [Fact]
    public void HudButtonsOpenTheDoorPickUpToggleRunAndOkEndsTheSnowmanTask()
    {
        using var s = new Scene();
        Frame();
        var door = new GameObject("Door");
        door.AddComponent<OpenBehaviour>();
        door.AddComponent<DoorOpener>().doorMesh = Scene.Child(door, "Mesh").AddComponent<DoorMesh>();
        s.Player.SendMessage("OnTriggerEnter", door.AddComponent<BoxCollider>());
        // Pressing open through the trigger hides the Open button and turns the door's mesh child
        // to yaw 90 within 1 s.
        s.Press("open", s.Refs.Open);
        Run(1);
        Assert.False(s.Refs.Open.activeSelf);
        Assert.Equal(90, door.transform.GetChild(0).localEulerAngles.y, 1);
        var cup = new GameObject("Cup") { tag = "PickupItem" };
        s.Player.SendMessage("OnTriggerEnter", cup.AddComponent<BoxCollider>());
        s.Press("pickup", s.Refs.PickUp);
        Assert.False(s.Refs.PickUp.activeSelf);
        Assert.Equal(s.Player.GetComponent<HandPosition>().RightHand, cup.transform.parent);
        (s.Refs.runSprite, s.Refs.walkSprite) = (new Sprite(), new Sprite());
        s.Press("Run");
        Assert.Equal(s.Refs.runSprite, s.Refs.runButton.GetComponent<Image>().sprite);
        // OkButton ends nothing until a Level6Manager exists; with an empty snowmanParts array,
        // the press completes the task.
        s.Press("OkButton");
        Assert.False(s.Quest.isTaskEnded);
        new GameObject("Level").AddComponent<Level6Manager>().snowmanParts = new GameObject[0];
        s.Press("OkButton");
        Assert.True(s.Done);
    }

    [Fact]
    public void UseReachesTaskComponentsByTypeAndTheAntsByNameEndingTheTaskAtTheLast()
    {
        using var s = new Scene();
        Frame();
        var tv = new GameObject("Tv").AddComponent<TvTask>();
        tv.screen = Scene.Child(tv.gameObject, "Screen");
        // Use finds TvTask by its component type and hides its screen.
        s.Use(tv.gameObject);
        Assert.False(tv.screen.activeSelf);
        GameObject ant1 = new GameObject("AntsPosition1"), ant2 = new GameObject("AntsPosition2");
        new GameObject("Ants").AddComponent<AntInfestation>().antsObjects = new() { ant1, ant2 };
        // The ants are matched by object name: the first one is hidden without ending the task,
        // and the last one ends it.
        s.Use(ant1);
        Assert.False(ant1.activeSelf || s.Quest.isTaskEnded);
        s.Use(ant2);
        Assert.True(s.Done);
    }
}
