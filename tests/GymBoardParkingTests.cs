/*
 * Plays through three level scripts by driving their public methods, Use interactions and
 * simulated time. The gym test checks the instructor's talk and then four timed exercises. The
 * electricity test opens a board door and wins its puzzle. The parking test swipes a puzzle car,
 * hands over the player's car and drives home. Every wiring field a level reads is set by hand
 * before the first frame, and the asserts check the player's busy flag, the camera target, active
 * objects and the scene's Done flag after fixed amounts of time.
 */
using UnityEngine;
using Xunit;
using static SceneHelpers;

// The gym, the electricity board and the parking puzzle.
public class GymBoardParkingTests
{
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
            // The exercise stations start inactive; the instructor's talk is what reveals them.
            for (int i = 0; i < 4; i++) coach.gym[i] = Off("Excercise_" + names[i]);
            var gym = Level<Level14_Gym>(out _);
            gym.TreamillCam = At("TreadmillCam");
            // One camera object is shared by three exercise camera fields, because only the
            // treadmill camera is told apart.
            gym.WeightCam = gym.BoxingCam = gym.PushupsCam = At("Cam");
            gym.punchingBag = new GameObject("Bag").AddComponent<Animator>();
            gym.weights = At("Weights");
            // This object is only created under this name, yet it is expected to be hidden during
            // the talk and shown again once the gym is finished.
            GameObject equipment = new GameObject("pasted__group5");
            new GameObject("pasted__pasted__barbell");
            SmoothFollow follow = s.Camera.GetComponent<SmoothFollow>();
            Animator anim = s.Player.GetComponent<Animator>();
            PlayerController pc = s.Player.GetComponent<PlayerController>();
            // One frame runs before the first Use so the scene's components have updated once.
            EngineHost.Frame();
            s.Use(coach.gameObject);
            // Using the instructor makes the player busy, points the follow camera at the coach
            // camera and hides the equipment.
            Assert.True(pc.isBusy && follow.target == coach.cam && !equipment.activeSelf);
            // By 14.2 s the talk has ended, the last station is visible and the player is free
            // again.
            EngineHost.Run(14.2f);
            Assert.True(coach.gym[3].activeSelf && !pc.isBusy);
            // Each exercise sets its own Animator bool for 15 s. The bool is still true at 14.9 s
            // and false by 15.1 s. The bools array lines up index by index with the stations.
            for (int i = 0; i < 4; i++)
            {
                s.Use(coach.gym[i]);
                Assert.True(anim.GetBool(bools[i]) && pc.isBusy);
                EngineHost.Run(14.9f);
                Assert.True(anim.GetBool(bools[i]));
                EngineHost.Run(0.2f);
                Assert.False(anim.GetBool(bools[i]));
            }
            // About 2 s after the last exercise ends, the task completes and the equipment
            // reappears.
            EngineHost.Run(2.1f);
            Assert.True(s.Done && equipment.activeSelf && !pc.isBusy);
        }
    }

    [Fact]
    public void OpeningTheElectricBoardShowsThePuzzleAndWinningItCompletesTheTask()
    {
        using (var s = new Scene())
        {
            var m = Scene.Add<Level15_Electricity>("Level15");
            m.Puzzle = Off("Puzzle");
            m.darkness = Off("Darkness");
            m.pos = At("BoardSpot", 4);
            m.handle = At("Handle", 5);
            m.door = Scene.Add<DoorOpener>("BoardDoor");
            (m.door.doorMesh = m.door.gameObject.AddComponent<DoorMesh>()).Name = "ElectricBoard";
            // A wait of 1.6 s comes before the switch is used.
            EngineHost.Run(1.6f);
            // Using the switch opens the board door and turns the darkness on; about 2 s later the
            // darkness goes and the puzzle shows.
            s.Use(new GameObject("BoardSwitch"));
            Assert.True(m.door.isOpen && m.darkness.activeSelf);
            EngineHost.Run(2.1f);
            Assert.True(m.Puzzle.activeSelf && !m.darkness.activeSelf);
            // EndTaskWon is called directly, standing in for solving the puzzle, and it must both
            // finish the task and release the player.
            m.EndTaskWon();
            Assert.True(s.Done && !s.Player.GetComponent<PlayerController>().isBusy);
        }
    }

    [Fact]
    public void ParkingPuzzleSolvedHandsOverTheCarAndReachingHomeCompletesTheTask()
    {
        using (var s = new Scene())
        {
            new GameObject("DadCar");
            var m = Level<Level16_Parking>(out _);
            m.blockingCars = new[] { new GameObject("Blocker") };
            m.puzzleDifficult = Off("PuzzleDifficult");
            m.puzzleEasy = Off("PuzzleEasy");
            var car = Scene.Child(m.puzzleDifficult, "Car").AddComponent<MoveCarPuzzle_Level16>();
            // The puzzle car gets a kinematic Rigidbody2D.
            car.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
            (m.difficult = m.easy = new GameObject("Fx").AddComponent<ParticleSystem>()).Play();
            m.carCam = At("CarCam");
            (m.carControls = Scene.Add<TSSimpleCar>("PlayerCar")).enabled = false;
            m.carControls.gameObject.AddComponent<AudioSource>();
            m.carControls.gameObject.AddComponent<Rigidbody>();
            m.DiffSwipeTutHorizontal = m.DiffSwipeTutVertical = Off("DiffTut");
            m.EasySwipeTutHorizontal = m.EasySwipeTutVertical = Off("EasyTut");
            // Several fields share one object, so a single activeSelf check covers all of them.
            m.reachHome = m.dadInCar = m.returnHomeText = Off("ReachHome");
            Scene.Ui("Map").AddComponent<MapCanvasController>().mapArrow = Scene.Ui("Arrow").AddComponent<MapArrow>();
            EngineHost.Frame();
            // Once the player arrives, 2.1 s later the difficult puzzle is shown, the easy one
            // stays hidden and the gameplay UI is hidden.
            m.OnPlayerReached();
            EngineHost.Run(2.1f);
            Assert.True(m.puzzleDifficult.activeSelf && !m.puzzleEasy.activeSelf && !s.Refs.GamePlayUI.activeSelf);
            // The finger moves (30, 60) over a tenth of a second.
            Input.mousePosition = new Vector3(100, 100, 0);
            car.ImageMouseDown();
            // The vertical part of the drag (60) is larger than the horizontal part (30), and the
            // expected end position (0, 6, 0) moves the car along y only.
            Input.mousePosition += new Vector3(30, 60, 0);
            car.ImageMouseDrag();
            EngineHost.Frame(0.1f);
            car.ImageMouseUp();
            // The mouse position is reset so later input starts from zero.
            Input.mousePosition = Vector3.zero;
            Assert.Equal(new Vector3(0, 6, 0), car.transform.position);
            // DiffSwipeTutHorizontal and DiffSwipeTutVertical are one object, so this only checks
            // that the shared tutorial is showing.
            Assert.True(m.DiffSwipeTutHorizontal.activeSelf);
            // Finishing the puzzle hides it and the blocking car, then enables the car controls,
            // the car UI and the reach-home marker.
            m.PuzzleCompleted();
            Assert.False(m.puzzleDifficult.activeSelf || m.blockingCars[0].activeSelf);
            Assert.True(s.Refs.CarUI.activeSelf && m.carControls.enabled && m.reachHome.activeSelf);
            // Reaching home turns the car controls and the car UI off; the task completes and the
            // gameplay UI returns within 4.1 s.
            m.EndTask();
            Assert.False(m.carControls.enabled || s.Refs.CarUI.activeSelf);
            EngineHost.Run(4.1f);
            Assert.True(s.Done && s.Refs.GamePlayUI.activeSelf);
        }
    }
}
