/*
 * Tests four story levels, each added beside the scene's LevelTargets through SceneHelpers.Level
 * and driven by EngineHost time steps. Each test checks what the player sees at set moments: which
 * dialog line is up, where the player stands, whether the player is busy, whether the HUD and
 * target marker show, and what the camera follows. Each ends with the task complete. The
 * purse-snatcher tests share Robbery, which plays the snatch until the chase starts; they then
 * attack the thief from within or beyond reach.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneHelpers;

// The robbery story, the police report, the purse snatcher and the thief caught.
public class RobberyStoryTests
{
    [Fact]
    public void RobberyStoryTakesTheCameraAndHudThenGivesThemBackAndCompletesTheTask()
    {
        using Scene s = new Scene();
        AudioSource music = s.Quest.GetComponent<AudioSource>();
        // The music plays first, so the story's start can be seen stopping it.
        music.Play();
        Level7_Story story = Level<Level7_Story>(out GameObject marker);
        story.roomCam = At("RoomCam");
        EngineHost.Frame();
        CanvasGroup map = s.Refs.MiniMapUI.GetComponent<CanvasGroup>();
        // One frame in, the story has silenced the music, hidden the HUD and faded the minimap
        // out.
        Assert.False(music.isPlaying || s.Refs.GamePlayUI.activeSelf || map.alpha > 0);
        Assert.True(s.Busy());
        Assert.Same(story.roomCam, s.Follow());
        EngineHost.Run(4.6f);
        Assert.False(marker.activeSelf);
        // By 18.6 s the story is over: HUD and minimap are back, the marker shows, the task is
        // complete and the camera is back on the player's CameraFollow point.
        EngineHost.Run(14);
        Assert.True(s.Refs.GamePlayUI.activeSelf && map.alpha == 1 && marker.activeSelf && s.Done);
        Assert.Equal("CameraFollow", s.Follow().name);
    }

    [Fact]
    public void PoliceReportShowsThreeDialogLinesThenCompletesTheTask()
    {
        using Scene s = new Scene();
        Level7_PoliceReport report = Level<Level7_PoliceReport>(out _);
        report.Policeman = new GameObject("police man");
        report.policeCam = At("PoliceCam");
        report.finalposition = At("Final", 3, 0, 3);
        report.initPos = At("Init", 1);
        Scene.Add<DirectionalArrowController>("Arrow");
        // After 4.6 s the player stands at initPos.
        EngineHost.Run(4.6f);
        Assert.True(s.PlayerAt(report.initPos));
        // Using the policeman moves the player to finalposition, keeps them busy and starts the
        // first line.
        s.Use(report.Policeman);
        Assert.Equal("Help me Sir! There was a robbery at my place last night.", s.Dialog());
        Assert.True(s.PlayerAt(report.finalposition) && s.Busy());
        // Lines change about every 4 s; 5 s after the third line the dialog is hidden and the task
        // ends.
        EngineHost.Run(4.1f);
        Assert.Equal("I’m so sorry to hear about that, Sir. ", s.Dialog());
        EngineHost.Run(4);
        Assert.Equal("Tell me in detail what happened, and I'll make a report of it. ", s.Dialog());
        EngineHost.Run(5);
        Assert.Null(s.Dialog());
        Assert.True(s.Done && !s.Busy());
    }

    // The robbery after the thief has snatched the bag and runs.
    static Level9_Robbery Robbery(Scene s)
    {
        new GameObject("DadCar");
        Level9_Robbery rob = Level<Level9_Robbery>(out _);
        rob.camSwitch = new[] { At("Cam0"), At("Cam1") };
        rob.Thief = At("Thief", 10).gameObject;
        rob.Thief.AddComponent<Animator>();
        rob.Thief.AddComponent<NavMeshAgent>();
        rob.Lady = At("Lady", 0, 0, 2).gameObject;
        rob.points = new[] { At("Snatch", 0, 0, 1), At("P1"), At("End", 1, 0, 2) };
        // StartRobbery puts the player at reachPoints[0]; reachPoints[1] starts hidden and shows
        // once the thief is downed.
        rob.reachPoints = new[] { At("Reach0", 0, 0, -1).gameObject, Off("Reach1") };
        rob.handBag = Scene.Child(rob.Lady, "HandBag");
        rob.handbagPosDavid = Scene.Child(rob.Thief, "Hand").transform;
        rob.handbagPosMom = Scene.Child(rob.Lady, "Arm").transform;
        rob.endScene = Off("EndScene");
        rob.theifMarker = Off("ThiefMarker");
        rob.MomMarker = Off("MomMarker");
        rob.runPoints = new[] { At("Run0", 10), At("Run1", 10, 0, 10) };
        EngineHost.Frame();
        // The first call starts the snatch; the reach test calls it again to return the bag.
        rob.StartRobbery();
        Assert.True(s.Busy() && s.PlayerAt(rob.reachPoints[0].transform));
        // After 7 s the bag is in the thief's hand, the attack button and thief marker are up, and
        // the player is free to chase.
        EngineHost.Run(7);
        Assert.Same(rob.handbagPosDavid, rob.handBag.transform.parent);
        Assert.True(s.Refs.AttackButton.activeSelf && rob.theifMarker.activeSelf && !s.Busy());
        return rob;
    }

    [Fact]
    public void PurseSnatcherAttackedInReachGivesTheBagBackToTheLadyAndCompletesTheTask()
    {
        using Scene s = new Scene();
        Level9_Robbery rob = Robbery(s);
        // 0.5 units from the thief is within reach; 1.2 units, in the next test, is not.
        s.Player.transform.position = rob.Thief.transform.position + new Vector3(0.5f, 0, 0);
        s.Press("attack");
        Assert.False(s.Refs.AttackButton.activeSelf);
        Assert.True(rob.Thief.GetComponent<Animator>().GetBool("Fall") && rob.reachPoints[1].activeSelf);
        // 1.1 s after the fall, the bag becomes the item to pick up.
        EngineHost.Run(1.1f);
        Assert.Same(rob.handBag, s.Interaction.ToPickUp);
        // The second call hands the bag back: thief and HUD are hidden, thanks are shown and the
        // bag goes under the lady's arm.
        rob.StartRobbery();
        Assert.False(rob.Thief.activeSelf || s.Refs.GamePlayUI.activeSelf);
        Assert.Equal("Thank you so much :) ", s.Dialog());
        Assert.Same(rob.handbagPosMom, rob.handBag.transform.parent);
        // 8.1 s later the HUD is back and the task is complete.
        EngineHost.Run(8.1f);
        Assert.True(s.Refs.GamePlayUI.activeSelf && !s.Busy() && s.Done);
    }

    [Fact]
    public void PurseSnatcherAttackedOutOfReachKeepsRunning()
    {
        using Scene s = new Scene();
        Level9_Robbery rob = Robbery(s);
        Vector3 was = rob.Thief.transform.position;
        s.Player.transform.position = was + new Vector3(1.2f, 0, 0);
        s.Press("attack");
        EngineHost.Run(1.1f);
        Assert.True(s.Refs.AttackButton.activeSelf);
        Assert.False(rob.reachPoints[1].activeSelf || s.Busy());
        // The thief kept running, more than a unit from where it was.
        Assert.True(Vector3.Distance(was, rob.Thief.transform.position) > 1);
    }

    [Fact]
    public void ThiefCaughtCallAndStationDialogsRunInOrderAndCompleteTheTask()
    {
        using Scene s = new Scene();
        // The walk button carries an ETCButton so the test can later see isOnPress cleared.
        ETCButton walk = s.Refs.walkButton.AddComponent<ETCButton>();
        Level10_TheifCaught tc = Level<Level10_TheifCaught>(out GameObject marker);
        tc.DadSpeech = (tc.DadText = TestHelpers.Ui<Text>("Dad")).gameObject;
        tc.PolicemanSpeech = (tc.PolicemanText = TestHelpers.Ui<Text>("Policeman")).gameObject;
        tc.FinalSpeech = (tc.FinalText = TestHelpers.Ui<Text>("Final")).gameObject;
        tc.camerasToDisable = new GameObject("PhoneCams");
        tc.glow = Off("Glow");
        tc.initPos = At("Init", 2);
        tc.policePos = At("PolicePos", 5, 0, 5);
        tc.policeCam = At("PoliceCam");
        EngineHost.Frame();
        // The call starts at once: HUD hidden and the policeman's first line shown.
        Assert.False(s.Refs.GamePlayUI.activeSelf);
        Assert.Equal("Hello there, am I talking to Mr. Brown?", tc.PolicemanText.text);
        // At 35.1 s the dad answers; 5.1 s later the call ends, with the player back at initPos
        // and the marker shown.
        EngineHost.Run(35.1f);
        Assert.Equal("Sure, I'll visit the Police Station right away.", tc.DadText.text);
        EngineHost.Run(5.1f);
        Assert.False(tc.DadSpeech.activeSelf || tc.camerasToDisable.activeSelf);
        Assert.True(s.Refs.GamePlayUI.activeSelf && marker.activeSelf && s.PlayerAt(tc.initPos));
        // Walk is pressed before the station is reached, so the test shows PoliceStationReached
        // releasing it.
        walk.isOnPress = true;
        tc.PoliceStationReached();
        Assert.True(s.Busy() && s.PlayerAt(tc.policePos));
        Assert.False(walk.isOnPress || s.Refs.GamePlayUI.activeSelf);
        // 7.1 s on, the final speech starts with the glow on. 20.1 s later comes the thanks, with
        // the glow off and the task not yet done. It ends 3.1 s after that.
        EngineHost.Run(7.1f);
        Assert.Equal("We have successfully collected your lost items from him.", tc.FinalText.text);
        Assert.True(tc.glow.activeSelf);
        EngineHost.Run(20.1f);
        Assert.Equal("Thank you so much for your help officer!", tc.FinalText.text);
        Assert.False(s.Done || tc.glow.activeSelf);
        EngineHost.Run(3.1f);
        Assert.False(tc.FinalSpeech.activeSelf || s.Busy());
        Assert.True(s.Refs.GamePlayUI.activeSelf && s.Done);
    }

    [Fact]
    public void ThiefCaughtStationPoliceClosesTheFrontDoorTellsThreeLinesAndHandsTheStuffBack()
    {
        using Scene s = new Scene();
        // The front door starts open, so the test shows level10_Police closing it and its mesh at
        // start-up.
        DoorOpener door = Scene.Add<DoorOpener>("FrontDoor");
        door.targetName = "Front_Door";
        door.isOpen = true;
        door.doorMesh = door.gameObject.AddComponent<DoorMesh>();
        door.doorMesh.isDoorOpen = true;
        level10_Police police = Level<level10_Police>(out GameObject marker);
        police.policeScene = new GameObject("PoliceScene");
        police.glow = Off("Glow");
        police.dropPos = Off("DropPos");
        police.policeCam = At("PoliceCam");
        police.finalposition = At("Final", 4, 0, 4);
        EngineHost.Frame();
        Assert.False(door.isOpen || door.doorMesh.isDoorOpen);
        // PlayerReached hides the HUD, places the player at finalposition and starts the first
        // line.
        police.PlayerReached();
        Assert.False(s.Refs.GamePlayUI.activeSelf);
        Assert.True(s.Busy() && s.PlayerAt(police.finalposition));
        Assert.Equal("Hello there, We've caught the thief who robbed your house...", s.Dialog());
        EngineHost.Run(10.1f);
        Assert.Equal("Have a good day... ", s.Dialog());
        EngineHost.Run(5);
        Assert.Null(s.Dialog());
        // When the dialog ends, the glow and drop point show, HUD and marker come back, the police
        // scene goes, and the camera follows the player again.
        Assert.True(police.glow.activeSelf && police.dropPos.activeSelf && s.Refs.GamePlayUI.activeSelf && marker.activeSelf);
        Assert.False(police.policeScene.activeSelf || s.Busy());
        Assert.Equal("CameraFollow", s.Follow().name);
    }
}
