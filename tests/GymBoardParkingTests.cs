using UnityEngine;
using Xunit;

// Jobs 14 (gym), 15 (electricity board), 16 (parking puzzle).
public class GymBoardParkingTests
{
    static Transform At(string name, float x = 0, bool active = true)
    {
        var t = new GameObject(name).transform;
        t.position = new Vector3(x, 0, 2);
        t.gameObject.SetActive(active);
        return t;
    }

    static GameObject Off(string name) => At(name, 0, false).gameObject;

    [Fact]
    public void InstructorThenFourExercisesOfFifteenSecondsCompleteTheGym()
    {
        using (var s = new Scene())
        {
            var coach = Scene.Add<TriggerDialog>("Instructor");
            coach.cam = At("CoachCam");
            coach.player = At("CoachSpot", 1);
            string[] bools = { "Jogging", "Pushup", "WeightLift", "Boxing" };
            string[] names = { "treadmill", "pushups", "weightLift", "Boxing" };
            coach.gym = new GameObject[4];
            for (int i = 0; i < 4; i++) coach.gym[i] = At("Excercise_" + names[i], 5 + i, false).gameObject;
            var gym = Scene.Add<Level14_Gym>("Gym");
            gym.gameObject.AddComponent<LevelTargets>();
            gym.TreamillCam = At("TreadmillCam");
            gym.WeightCam = gym.BoxingCam = gym.PushupsCam = At("Cam");
            gym.punchingBag = new GameObject("Bag").AddComponent<Animator>();
            gym.weights = At("Weights");
            GameObject equipment = new GameObject("pasted__group5");
            new GameObject("pasted__pasted__barbell");
            SmoothFollow follow = s.Camera.GetComponent<SmoothFollow>();
            Animator anim = s.Player.GetComponent<Animator>();
            PlayerController pc = s.Player.GetComponent<PlayerController>();
            AudioSource loop = s.Tutorial.GetComponents<AudioSource>()[1];
            EngineHost.Frame();
            s.Use(coach.gameObject);
            Assert.True(pc.isBusy && follow.target == coach.cam && !equipment.activeSelf);
            EngineHost.Run(4.1f);
            Assert.Equal("Your today's task will be to complete 4 exercises.", s.Tutorial.DialogText.text);
            EngineHost.Run(10.1f);
            Assert.False(s.Tutorial.Dialog.activeSelf || pc.isBusy);
            Assert.True(coach.gym[3].activeSelf);
            for (int i = 0; i < 4; i++)
            {
                s.Use(coach.gym[i]);
                Assert.True(anim.GetBool(bools[i]) && pc.isBusy && !s.Refs.GamePlayUI.activeSelf);
                Assert.Equal(coach.gym[i].transform.position, s.Player.transform.position);
                if (i == 0) Assert.True(follow.target == gym.TreamillCam && loop.isPlaying);
                EngineHost.Run(14.9f);
                Assert.True(anim.GetBool(bools[i]));
                EngineHost.Run(0.2f);
                Assert.False(anim.GetBool(bools[i]) || loop.isPlaying);
                Assert.Equal(i == 3, pc.isBusy);
                Assert.True(s.Refs.GamePlayUI.activeSelf && follow.target.name == "CameraFollow");
            }
            EngineHost.Run(1.8f);
            Assert.False(s.Quest.isTaskEnded);
            EngineHost.Run(0.3f);
            Assert.True(s.Done && equipment.activeSelf && !pc.isBusy);
        }
    }

    [Fact]
    public void OpeningTheElectricBoardShowsThePuzzleWonOrLost()
    {
        foreach (bool won in new[] { true, false })
            using (var s = new Scene())
            {
                DoorMesh front = Scene.Add<DoorMesh>("FrontDoor");
                var m = Scene.Add<Level15_Electricity>("Level15");
                m.Puzzle = Off("Puzzle");
                m.darkness = Off("Darkness");
                m.pos = At("BoardSpot", 4);
                m.handle = At("Handle", 5);
                m.door = Scene.Add<DoorOpener>("BoardDoor");
                (m.door.doorMesh = m.door.gameObject.AddComponent<DoorMesh>()).Name = "ElectricBoard";
                EngineHost.Run(1.6f);
                s.Use(new GameObject("BoardSwitch"));
                Assert.True(front.isDoorOpen && m.door.isOpen && m.darkness.activeSelf);
                Assert.Equal(m.pos.position, s.Player.transform.position);
                CharacterIK ik = s.Player.GetComponent<CharacterIK>();
                Assert.True(ik.isActiveIK && ik.Hand_Target_R == m.handle);
                EngineHost.Run(1.05f);
                Assert.False(ik.isActiveIK || m.Puzzle.activeSelf);
                EngineHost.Run(1);
                Assert.True(m.Puzzle.activeSelf && !m.darkness.activeSelf && s.Player.GetComponent<PlayerController>().isBusy);
                if (won) m.EndTaskWon(); else m.EndTaskLost();
                Assert.True(won ? s.Done : s.Lost && m.darkness.activeSelf);
                Assert.False(s.Player.GetComponent<PlayerController>().isBusy);
            }
    }

    // The finger moves (30, 60) over a tenth of a second.
    static void Drag(MoveCarPuzzle_Level16 piece)
    {
        Input.mousePosition = new Vector3(100, 100, 0);
        piece.ImageMouseDown();
        Input.mousePosition += new Vector3(30, 60, 0);
        piece.ImageMouseDrag();
        EngineHost.Frame(0.1f);
        piece.ImageMouseUp();
        Input.mousePosition = Vector3.zero;
    }

    static Level16_Parking Parking(int restarts, out MoveCarPuzzle_Level16 vertical)
    {
        UserPrefs.restartedCarPuzzle = restarts;
        new GameObject("DadCar");
        var m = Scene.Add<Level16_Parking>("Level16");
        m.gameObject.AddComponent<LevelTargets>().targets = new[] { new GameObject("Marker") };
        m.blockingCars = new[] { new GameObject("Blocker") };
        m.puzzleDifficult = Off("PuzzleDifficult");
        m.puzzleEasy = Off("PuzzleEasy");
        vertical = Scene.Child(restarts % 2 == 0 ? m.puzzleDifficult : m.puzzleEasy, "Car").AddComponent<MoveCarPuzzle_Level16>();
        vertical.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        (m.difficult = m.easy = new GameObject("Fx").AddComponent<ParticleSystem>()).Play();
        m.carCam = At("CarCam");
        (m.carControls = Scene.Add<TSSimpleCar>("PlayerCar")).enabled = false;
        m.carControls.gameObject.AddComponent<AudioSource>();
        m.carControls.gameObject.AddComponent<Rigidbody>();
        m.DiffSwipeTutHorizontal = m.DiffSwipeTutVertical = Off("DiffTut");
        m.EasySwipeTutHorizontal = m.EasySwipeTutVertical = Off("EasyTut");
        m.reachHome = m.dadInCar = m.returnHomeText = Off("ReachHome");
        Scene.Ui("Arrow").AddComponent<MapArrow>().transform.SetParent(Scene.Ui("Map").AddComponent<MapCanvasController>().transform, false);
        EngineHost.Frame();
        m.OnPlayerReached();
        EngineHost.Run(2.1f);
        return m;
    }

    [Fact]
    public void ParkingPuzzleSolvedHandsOverTheCarAndReachingHomeCompletesTheTask()
    {
        using (var s = new Scene())
        {
            var m = Parking(0, out var car);
            GameObject marker = m.GetComponent<LevelTargets>().targets[0];
            Assert.False(GameObject.Find("DadCar") || s.Refs.GamePlayUI.activeSelf || marker.activeSelf || m.puzzleEasy.activeSelf);
            Assert.True(m.puzzleDifficult.activeSelf);
            Drag(car);
            Assert.Equal(new Vector3(0, 6, 2), car.transform.position);
            Assert.True(m.DiffSwipeTutHorizontal.activeSelf && car.GetComponent<Rigidbody2D>().isKinematic);
            car.isReached = true;
            Drag(car);
            Assert.Equal(new Vector3(0, 6, 2), car.transform.position);
            Assert.False(m.DiffSwipeTutHorizontal.activeSelf);
            m.PuzzleCompleted();
            Assert.False(m.difficult.isPlaying || m.puzzleDifficult.activeSelf || m.blockingCars[0].activeSelf);
            Assert.True(s.Refs.CarUI.activeSelf && m.carControls.enabled && m.reachHome.activeSelf);
            Assert.Same(m.carCam, s.Camera.GetComponent<SmoothFollow>().target);
            Assert.Same(m.carControls.transform, MapCanvasController.Instance.playerTransform);
            m.EndTask();
            Assert.False(m.carControls.enabled || s.Refs.CarUI.activeSelf);
            EngineHost.Run(3.9f);
            Assert.False(s.Quest.isTaskEnded);
            EngineHost.Run(0.2f);
            Assert.True(s.Done && s.Refs.GamePlayUI.activeSelf && marker.activeSelf);
        }
    }

    [Fact]
    public void OddRestartCountGivesTheEasyPuzzle()
    {
        using (new Scene())
        {
            var m = Parking(1, out var car);
            Drag(car);
            UserPrefs.restartedCarPuzzle = 0;
            Assert.True(m.puzzleEasy.activeSelf && !m.puzzleDifficult.activeSelf);
            Assert.True(m.EasySwipeTutHorizontal.activeSelf && !m.DiffSwipeTutHorizontal.activeSelf);
        }
    }
}
