/*
 * Covers two puzzles. Wire makes a UI image with a PipeObject that has a target angle. Board gives
 * handle_Connectivity four houses, their wire lists, four hidden particle effects and objects it
 * can find by name. Tap sends OnMouseDown. For the homework, using homework_book shows the
 * request, and an "outdoor_game(Clone)" object then appears. Puzzle fills that object with eight
 * pieces and their places. Drop selects a piece, sets the mouse position, calls Drag and OnDrop,
 * and reports where the piece ended up.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static PlaneObjects;

public class WireAndHomeworkTests
{
    static GameObject Wire(float rightAngle)
    {
        GameObject w = Scene.Ui("wire");
        w.AddComponent<Image>();
        PipeObject p = w.AddComponent<PipeObject>();
        p.rightAngle = rightAngle;
        p.connected = new Sprite();
        return w;
    }

    static move_particles Particle()
    {
        move_particles m = Scene.Add<move_particles>("particle");
        // All four paths share the same three points at x = 0, 100 and 200.
        m.path1 = m.path2 = m.path3 = m.path4 = System.Array.ConvertAll(new[] { 0f, 100, 200 }, x => Pt("p", x));
        m.particles = Scene.Child(m.gameObject, "fx").transform;
        m.gameObject.SetActive(false);
        return m;
    }

    static GameObject House(string name) => Scene.Ui(name).AddComponent<Image>().gameObject;

    // The board of four houses; a house given no wires never lights.
    static handle_Connectivity Board(Scene s, GameObject[] w1, GameObject[] w2, GameObject[] w3, GameObject[] w4)
    {
        // These exist only to be found by name. The first test expects SparksElectrical to be gone
        // at the end.
        foreach (string n in new[] { "Jump Indicator", "ShevySilverado", "SparksElectrical" }) new GameObject(n);
        Scene.Add<AudioSource>("spark");
        s.Refs.MiniMapUI.AddComponent<Canvas>();
        Scene.Add<restoring_electricity>("Electricity");
        handle_Connectivity h = Scene.Add<handle_Connectivity>("Board");
        h.house1_wires = w1; h.house2_wires = w2; h.house3_wires = w3; h.house4_wires = w4;
        h.H1 = House("H1"); h.H2 = House("H2"); h.H3 = House("H3"); h.H4 = House("H4");
        h.lightedHouses = new Sprite();
        h.effect_particles = new[] { Particle(), Particle(), Particle(), Particle() };
        h.soundEffect = Scene.Add<AudioSource>("sound").gameObject;
        EngineHost.Frame();
        return h;
    }

    /// <summary>
    /// The message calls the handler directly, with no raycast or real click.
    /// </summary>
    static void Tap(GameObject wire) => wire.SendMessage("OnMouseDown");

    [Fact]
    public void AHouseLightsWhenAllItsWiresStandAtTheirAngleAndFourSecondsAfterTheFourthTheTaskIsDone()
    {
        using (var s = new Scene())
        {
            // One tap brings a 270 wire to its angle. House 4's 180 wire needs a second tap, so
            // for now it keeps three houses lit and one dark.
            GameObject[] w1 = { Wire(270), Wire(270) }, w2 = { Wire(270) }, w3 = { Wire(270) }, w4 = { Wire(180) };
            handle_Connectivity h = Board(s, w1, w2, w3, w4);
            GameObject route = Scene.Add<particle_move_along>("route").gameObject;
            Tap(w1[0]);
            Assert.False(h.house1);
            Tap(w1[1]);
            Assert.Same(h.lightedHouses, h.H1.GetComponent<Image>().sprite);
            Tap(w2[0]); Tap(w3[0]); Tap(w4[0]);
            // Five seconds with three houses lit leave the task open.
            EngineHost.Run(5);
            Assert.False(h.house4 || s.Quest.isTaskEnded);
            Tap(w4[0]);
            Assert.Same(h.lightedHouses, h.H4.GetComponent<Image>().sprite);
            // The task ends four seconds after the fourth house lights: not yet at 3.9 s, done by
            // 4.1 s.
            EngineHost.Run(3.9f);
            Assert.False(s.Quest.isTaskEnded);
            EngineHost.Run(0.2f);
            Assert.True(s.Done);
            // The ?? passes only if both SparksElectrical and the board are destroyed.
            Assert.Null(GameObject.Find("SparksElectrical") ?? GameObject.Find("Board"));
            Assert.False(h.effect_particles[0].particles.gameObject.activeSelf || GameObject.Find("spark").GetComponent<AudioSource>().enabled);
            // The route object is deactivated within another 1.5 seconds.
            EngineHost.Run(1.5f);
            Assert.False(route.activeSelf);
        }
    }

    /// <summary>
    /// Piece i's place is created at (200·i, 500).
    /// </summary>
    static readonly string[] Pieces = { "bird", "squirrel", "cloud", "window", "fence", "ladder", "lac", "tyre" };

    // The homework prefab's content: eight pieces and their places 200 units apart.
    static manage_DRAG_N_DROP Puzzle(GameObject game)
    {
        game.AddComponent<complete_homework>();
        manage_DRAG_N_DROP m = game.AddComponent<manage_DRAG_N_DROP>();
        m.tutorial = Scene.Child(game, "tutorial");
        for (int i = 0; i < Pieces.Length; i++)
        {
            Scene.Ui(Pieces[i]).transform.SetParent(game.transform, false);
            Pt(Pieces[i] + "_place", 200 * i, 500, game);
        }
        EngineHost.Frame();
        return m;
    }

    static Vector3 Drop(manage_DRAG_N_DROP m, string piece, float x, float y)
    {
        EventSystem.current.SetSelectedGameObject(GameObject.Find(piece));
        Input.mousePosition = new Vector3(x, y, 0);
        m.Drag();
        m.OnDrop();
        // If a piece + "Done" object exists, its position is reported, otherwise the piece's own.
        return GameObject.Find(piece + "Done")?.transform.position ?? GameObject.Find(piece).transform.position;
    }

    [Fact]
    public void HomeworkAskedOpensThePuzzleAndEightPiecesDroppedWithinFiftyUnitsOfTheirPlacesStayAndAreDone()
    {
        using (var s = new Scene())
        {
            new GameObject("Jump Indicator");
            EngineHost.Frame();
            s.Use(new GameObject("homework_book"));
            Assert.Equal("HEY DAD! PLEASE HELP ME IN MY HOMEWORK", s.Tutorial.DialogText.text);
            // After 2.1 seconds both the dialog and the gameplay UI are hidden.
            EngineHost.Run(2.1f);
            Assert.False(s.Tutorial.Dialog.activeSelf || s.Refs.GamePlayUI.activeSelf);
            manage_DRAG_N_DROP m = Puzzle(GameObject.Find("outdoor_game(Clone)"));
            // (40,530) is exactly 50 units from the bird's place at (0,500), so the bird does not
            // stay and remains at the origin. The first drop also hides the tutorial.
            Assert.Equal(Vector3.zero, Drop(m, "bird", 40, 530));
            Assert.False(m.tutorial.activeSelf);
            for (int i = 0; i < Pieces.Length; i++)
            {
                Assert.False(s.Quest.isTaskEnded);
                // (200·i + 30, 530) is about 42.4 units from the place, so each piece snaps onto
                // it.
                Assert.Equal(new Vector3(200 * i, 500, 0), Drop(m, Pieces[i], 200 * i + 30, 530));
            }
            EngineHost.Run(0.1f);
            Assert.True(s.Done);
            // Finishing destroys both the puzzle instance and the Jump Indicator.
            Assert.Null(GameObject.Find("outdoor_game(Clone)") ?? GameObject.Find("Jump Indicator"));
        }
    }
}
