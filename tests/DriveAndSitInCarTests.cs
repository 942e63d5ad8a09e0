/*
 * Tests driving and boarding a car. Car builds a kinematic player car with a steering front axle
 * and a motor rear axle, maximum torque 100 and maximum steering 30. One test covers the
 * handed-over car under the on-screen stick, one the failed driving test, and one the
 * door-and-seat sequence in and out of a car. Car hits are simulated by sending OnTriggerEnter
 * with a named object's collider.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using static PlaneObjects;

public class DriveAndSitInCarTests
{
    /// <summary>
    /// Each wheel gets its own child holding a WheelCollider.
    /// </summary>
    static WheelInfo Wheel(GameObject car) => new WheelInfo { collider = Scene.Child(car, "wheel").AddComponent<WheelCollider>(), mesh = Pt("mesh", 0, 0, car) };

    static GameObject Body(string name)
    {
        GameObject car = new GameObject(name) { layer = 8 };
        Rigidbody rb = car.AddComponent<Rigidbody>();
        // A kinematic body without gravity is left in place by the Rigidbody stub's fixed update,
        // so the car only moves when a script moves it.
        rb.isKinematic = true;
        rb.useGravity = false;
        return car;
    }

    static CarController Car()
    {
        GameObject car = Body("player_car");
        CarController c = car.AddComponent<CarController>();
        c.COM = Pt("COM", 0, -0.5f, car);
        c.maxMotorTorque = 100; c.maxSteeringAngle = 30;
        c.axleInfos = new List<AxleInfo> {
            new AxleInfo { leftWheel = Wheel(car), rightWheel = Wheel(car), steering = true },
            new AxleInfo { leftWheel = Wheel(car), rightWheel = Wheel(car), motor = true } };
        return c;
    }

    /// <summary>
    /// Axle 0 is the steering axle and axle 1 the motor axle; the right wheel stands for each.
    /// </summary>
    static WheelCollider W(CarController car, int axle) => car.axleInfos[axle].rightWheel.collider;

    static void Hit(CarController car, string name) => car.SendMessage("OnTriggerEnter", Obj(name).GetComponent<Collider>());

    [Fact]
    public void TheCarHandedOverDrivesByTheStickAfterTwoSecondsAndReachingTheStopIsDone()
    {
        using (var s = new Scene())
        {
            Level7Manager level = Scene.Add<Level7Manager>("Level7");
            CarController car = level.car = Car();
            car.enabled = false;
            level.Door = Obj("Door");
            Scene.Add<Level7DriveCar>("Drive");
            EngineHost.Frame();
            level.EnableCarDrive();
            CrossPlatformInputManager.SetAxis("Vertical", 1);
            CrossPlatformInputManager.SetAxis("Horizontal", -0.5f);
            // Driving starts between 1.9 and 2.1 s: torque 0 before, then Vertical 1 × 100 = 100,
            // and steering Horizontal -0.5 × 30 = -15.
            EngineHost.Run(1.9f);
            Assert.Equal(0, W(car, 1).motorTorque);
            EngineHost.Run(0.2f);
            Assert.Equal(100, W(car, 1).motorTorque);
            Assert.Equal(-15, W(car, 0).steerAngle);
            Hit(car, "RoadM_Stop (2)");
            Assert.True(s.Done && !s.Refs.CarUI.activeSelf);
            // The axis table is static and shared across tests, so the stick is zeroed again
            // before leaving.
            CrossPlatformInputManager.SetAxisZero("Vertical");
            CrossPlatformInputManager.SetAxisZero("Horizontal");
        }
    }

    [Fact]
    public void TheDrivingTestFailsAtTheStopAfterHittingACone()
    {
        using (var s = new Scene())
        {
            Scene.Add<Level18Manager>("Level18");
            CarController car = Car();
            EngineHost.Frame();
            // A cone alone does not end the level; reaching the stop after it loses.
            Hit(car, "RoadCone_3");
            Assert.False(s.Quest.isTaskEnded);
            Hit(car, "RoadM_Stop");
            Assert.True(s.Lost);
        }
    }

    [Fact]
    public void TheCarDoorSeatsThePlayerAtTheWheelAndExitingPutsHimBackOutsideUnlessSomethingBlocksIt()
    {
        using (var s = new Scene())
        {
            GameObject car = Body("car");
            car.AddComponent<TSSimpleCar>().enabled = false;
            car.AddComponent<AudioSource>();
            SitInsideCar sit = Scene.Child(car, "seat").AddComponent<SitInsideCar>();
            sit.gameObject.AddComponent<BoxCollider>().enabled = false;
            DoorOpener door = Scene.Child(car, "door").AddComponent<DoorOpener>();
            door.gameObject.AddComponent<BoxCollider>();
            door.targetName = "SitInSideTheCar";
            door.doorMesh = door.gameObject.AddComponent<DoorMesh>();
            sit.gameObject.layer = door.gameObject.layer = 8;
            // Sets each named Transform field of SitInsideCar through reflection, so one list
            // covers all six.
            foreach (var (field, x, y) in new[] { ("handle_pos", 1f, 1f), ("DoorOpenPosition", 2, 0), ("cam_follow", 0, 3), ("carInPos", 0.5f, 0), ("carOutPos", 1.5f, 0), ("targetPos", 1, 1) })
                typeof(SitInsideCar).GetField(field).SetValue(sit, Pt(field, x, y, car));
            sit.sitAnimator = new RuntimeAnimatorController();
            sit.characterScaleInCar = 0.7f;
            sit.PlayerAnimatorStates = new string[0];
            sit.radious = 0.5f;
            sit.maxDistance = 2;
            Scene.Child(s.Player, "Hips");
            Animator anim = s.Player.GetComponent<Animator>();
            RuntimeAnimatorController walk = anim.runtimeAnimatorController = new RuntimeAnimatorController();
            CharacterIK ik = s.Player.GetComponent<CharacterIK>();
            EngineHost.Frame();

            // Using the door opens it, puts the left-hand IK target on the handle and hides the
            // gameplay UI.
            s.Use(door.gameObject);
            Assert.True(door.isOpen && ik.isActiveIK && ik.Hand_Target_L == sit.handle_pos && !s.Refs.GamePlayUI.activeSelf);
            // After 2.1 s the sitting animator and the car camera are in use, and the player
            // stands at carInPos.
            EngineHost.Run(2.1f);
            Assert.True(anim.runtimeAnimatorController == sit.sitAnimator && Cam == sit.cam_follow);
            Assert.Equal(sit.carInPos.position, s.Player.transform.position);
            // EndSit seats the player: he becomes a child of the car, the car controls show, the
            // car script runs and the door shuts.
            s.Player.SendMessage("EndSit");
            Assert.True(UserPrefs.CurrentCarInPlayerUse == sit && s.Player.transform.parent == car.transform);
            Assert.True(s.Refs.CarUI.activeSelf && car.GetComponent<TSSimpleCar>().enabled && !door.isOpen);

            // While the wall, at x 2.5 and raised by one, is active, OnExitFromCar keeps the
            // player seated with the door shut; once the wall is deactivated, the same call opens
            // the door and hides the car UI.
            GameObject wall = Obj("wall", 2.5f);
            wall.transform.position += Vector3.up;
            sit.OnExitFromCar();
            EngineHost.Run(2);
            Assert.True(s.Refs.CarUI.activeSelf && !door.isOpen);
            wall.SetActive(false);
            sit.OnExitFromCar();
            Assert.True(door.isOpen && !s.Refs.CarUI.activeSelf);
            EngineHost.Run(2.6f);
            s.Player.SendMessage("EndSit");
            EngineHost.Frame();
            Assert.Null(s.Player.transform.parent);
            // The player ends unparented at carOutPos, given as 1.5, 0 above, with the walking
            // animator, his CharacterController and the gameplay UI back, and the car script off.
            Assert.Equal(new Vector3(1.5f, 0, 0), s.Player.transform.position);
            Assert.True(anim.runtimeAnimatorController == walk && s.Player.GetComponent<CharacterController>().enabled && !car.GetComponent<TSSimpleCar>().enabled);
            Assert.True(s.Refs.GamePlayUI.activeSelf && !door.isOpen && !s.Player.GetComponent<PlayerController>().isBusy);
        }
    }
}
