/*
 * Plays through four household jobs (the antenna, the seeds, the stove and the vacuum) with
 * SceneHelpers builders, engine messages sent by name and simulated time. Each level's fields are
 * wired by hand and one frame runs before interaction starts. The tests then check UI visibility,
 * animator bools, follow targets, dialog text and Done at the edges of each timed step. Shared
 * setup for the stove and the junk piles is in small static builders, so their tests differ only
 * in their inputs.
 */
using System;
using UnityEngine;
using Xunit;
using static SceneHelpers;

// The antenna, the seeds, boiling water and vacuuming the junk.
public class HomeJobsTests
{
    // The antenna leans 60 degrees; at yaw 0 its up points straight against the target's forward.
    [Fact]
    public void AntennaSignalFollowsTheAngleOnlyWobblesWhenReleasedAndPastTheThresholdShowsTheTvAndIsDone()
    {
        using Scene s = new Scene();
        Level3_FixAntenna l = Level<Level3_FixAntenna>(out _);
        l.AntennaCam = At("AntennaCam");
        l.AntennaPos = At("AntennaPos", 2, 3);
        l.startPos = l.left = l.right = At("Start", 1);
        l.Antenna = At("Antenna");
        l.Antenna.eulerAngles = new Vector3(60, 90, 0);
        l.AntennaTarget = At("AntennaTarget");
        // This target forward is a unit vector, so the angle to the antenna's up vector is well
        // defined.
        l.AntennaTarget.forward = new Vector3(0, -0.5f, -0.866f);
        l.TVImage = Off("TVImage");
        // The antenna UI starts hidden, so PlayerReached is what has to show it.
        s.Refs.AntennaUI.SetActive(false);
        EngineHost.Frame();
        // Using the ladder starts the Climb animation, moves the player to AntennaPos and marks
        // them busy.
        s.Use(new GameObject("Antenna_Ladder"));
        Assert.True(s.Player.GetComponent<Animator>().GetBool("Climb"));
        Assert.True(s.PlayerAt(l.AntennaPos) && s.Busy());
        l.SendMessage("PlayerReached");
        Assert.True(s.Refs.AntennaUI.activeSelf);
        float start = s.Refs.SignalFillImage.fillAmount;
        // Holding right for 1 s must lower the signal by more than 0.1.
        s.Press("AntennaRightDown");
        EngineHost.Run(1);
        s.Press("AntennaRightUp");
        float held = s.Refs.SignalFillImage.fillAmount, yaw = l.Antenna.eulerAngles.y;
        Assert.True(held < start - 0.1f);
        // The fill equals the angle between the antenna's up vector and the target's forward,
        // divided by 180. For example, at yaw 0 the vectors are opposite, the angle is 180 and the
        // fill is 1, while an angle of 90 gives 0.5.
        Assert.Equal(Vector3.Angle(l.Antenna.up, l.AntennaTarget.forward) / 180, held, 3);
        // Over 120 frames after release, the fill may drift by no more than about 0.01 either side
        // of the held value. Afterwards the yaw must match the yaw at release.
        for (int i = 0; i < 120; i++)
        {
            EngineHost.Frame();
            Assert.InRange(s.Refs.SignalFillImage.fillAmount, held - 0.0101f, held + 0.0101f);
        }
        Assert.Equal(yaw, l.Antenna.eulerAngles.y, 3);
        // Holding left for 2.5 s brings the fill above 0.96 and closes the antenna UI. The TV
        // appears only after another 2.5 s, and the task completes within 8 s after that.
        s.Press("AntennaLeftDown");
        EngineHost.Run(2.5f);
        Assert.True(s.Refs.SignalFillImage.fillAmount > 0.96f);
        Assert.False(s.Refs.AntennaUI.activeSelf || l.TVImage.activeSelf);
        EngineHost.Run(2.5f);
        Assert.True(l.TVImage.activeSelf);
        Assert.False(s.Done);
        EngineHost.Run(8);
        Assert.True(s.Done);
    }

    [Fact]
    public void SeedsPlantedAtEveryPointMoveTheDadOnAndCompleteTheTaskTwoSecondsAfterTheLast()
    {
        using Scene s = new Scene();
        Level4_Seeds l = Level<Level4_Seeds>(out GameObject marker);
        // The area and the arrow are one object, so hiding either one shows in both fields.
        l.area = l.arrow = new GameObject("Area");
        l.init = At("Init", 1).gameObject;
        l.plantingCam = At("PlantingCam");
        l.dad = Off("DAD_End");
        Animator dad = l.dad.AddComponent<Animator>();
        l.dad.AddComponent<NavMeshAgent>();
        Collider dadBody = l.dad.AddComponent<BoxCollider>();
        // Two planting points are placed at (4, 0, 4) and (8, 0, 8).
        l.points = Array.ConvertAll(new[] { 4, 8 }, x => Scene.Add<WateringPlantingTrigger_Level4>("Point", new Vector3(x, 0, x)).transform);
        EngineHost.Frame();
        l.PlantSeeds();
        Assert.Same(l.plantingCam, s.Follow());
        Assert.False(s.Refs.GamePlayUI.activeSelf || l.arrow.activeSelf);
        // The dad walks to each point in turn. After 2 s he is near it, and the trigger switches
        // him from Walk to Plant. The point is destroyed by the next frame, and calling the ending
        // behaviour's OnStateExit by hand stands in for the planting animation finishing, which
        // sends him on.
        foreach (Transform point in l.points)
        {
            Assert.True(dad.GetBool("Walk"));
            EngineHost.Run(2);
            Assert.True(Near(point.position, l.dad.transform.position));
            point.SendMessage("OnTriggerEnter", dadBody);
            Assert.True(!dad.GetBool("Walk") && dad.GetBool("Plant"));
            EngineHost.Frame();
            Assert.True(point == null);
            new PlantingWateringEnding_Level4().OnStateExit(dad, default, 0);
        }
        // The task completes 2 s after the last planting: not at 1.9 s, but by 2.1 s.
        EngineHost.Run(1.9f);
        Assert.False(s.Done);
        EngineHost.Run(0.2f);
        Assert.True(s.Done && s.Refs.GamePlayUI.activeSelf && marker.activeSelf && !s.Busy());
    }

    /// <summary>
    /// Builds Level7Manager and a stove, with the fire, the jug and the glow hidden. The addedWater
    /// flag decides which branch the Use takes. The digital clock is hidden first, so it becomes
    /// visible only if the stove starts counting. One frame runs before the stove is used.
    /// </summary>
    static BoilWater Stove(Scene s, bool water)
    {
        Level7Manager l7 = Scene.Add<Level7Manager>("Level7");
        l7.Door = Off("Door");
        l7.throwWaterGlow = Off("ThrowWaterGlow");
        BoilWater stove = Scene.Add<BoilWater>("Stove");
        stove.FireSmoke = Off("FireSmoke");
        stove.WaterJug = Off("WaterJug");
        stove.window = new GameObject("Window", typeof(BoxCollider));
        stove.addedWater = water;
        s.Refs.DigitalClockSprite.SetActive(false);
        EngineHost.Frame();
        s.Use(stove.gameObject);
        return stove;
    }

    [Fact]
    public void BoilWaterWithWaterCountsThirtySecondsThenShowsTheJugAndWaterOnTheWindowRaisesOnDropped()
    {
        using Scene s = new Scene();
        BoilWater stove = Stove(s, true);
        Assert.True(s.Refs.DigitalClockSprite.activeSelf && stove.FireSmoke.activeSelf);
        // After 29.5 s the timer reads 00:29 and the jug is still hidden; by 30.5 s the clock and
        // the fire are off and the jug shows.
        EngineHost.Run(29.5f);
        Assert.Equal("00:29", s.Refs.DigitalTimer.text);
        Assert.False(stove.WaterJug.activeSelf);
        EngineHost.Run(1);
        Assert.False(s.Refs.DigitalClockSprite.activeSelf || stove.FireSmoke.activeSelf);
        Level7Manager l7 = UnityEngine.Object.FindObjectOfType<Level7Manager>();
        Assert.True(stove.WaterJug.activeSelf && l7.throwWaterGlow.activeSelf);
        int dropped = 0;
        // OnDropped is a static event reached through the type, so the counting handler is removed
        // straight away to keep it from firing in other tests.
        BoilWater.WaterDroppedOnWindow count = () => dropped++;
        BoilWater.OnDropped += count;
        stove.WaterDroppedOnScreen();
        BoilWater.OnDropped -= count;
        Assert.Equal(1, dropped);
        Assert.True(l7.Door.activeSelf && s.Busy());
    }

    [Fact]
    public void BoilWaterWithoutWaterAsksForItAndTheStoveStaysUsable()
    {
        using Scene s = new Scene();
        BoilWater stove = Stove(s, false);
        // The expected prompt ends with a space, and the comparison is exact.
        Assert.Equal("Add water in pan. ", s.Dialog());
        Assert.False(s.Refs.DigitalClockSprite.activeSelf || stove.FireSmoke.activeSelf);
        // The prompt clears within 2.1 s, and a second Use with water then starts the clock.
        EngineHost.Run(2.1f);
        Assert.Null(s.Dialog());
        stove.addedWater = true;
        s.Use(stove.gameObject);
        Assert.True(s.Refs.DigitalClockSprite.activeSelf);
    }

    /// <summary>
    /// Sets the level's junk count to the number of piles and places the piles 3 units apart along
    /// x. One frame runs before they are returned.
    /// </summary>
    static JunkPile[] Junk(int piles)
    {
        Scene.Add<Level11aClean>("Level11a").junk = piles;
        JunkPile[] junk = new JunkPile[piles];
        for (int i = 0; i < piles; i++) junk[i] = Scene.Add<JunkPile>("Junk", new Vector3(i * 3, 0, 0));
        EngineHost.Frame();
        return junk;
    }

    [Fact]
    public void JunkVacuumedPileByPileGoesAndTheTaskIsDone()
    {
        using Scene s = new Scene();
        JunkPile[] junk = Junk(2);
        // The PickupItem tag lets the player's trigger offer it for pick-up, and the pickup press
        // puts it in the right hand.
        GameObject vacuum = new GameObject("vacuum_cleaner") { tag = "PickupItem" };
        GameObject air = Scene.Child(vacuum, "Air");
        // The Air child starts inactive; vacuuming is what turns it on.
        air.SetActive(false);
        s.Player.SendMessage("OnTriggerEnter", vacuum.AddComponent<BoxCollider>());
        s.Press("pickup");
        Assert.Same(s.Player.GetComponent<HandPosition>().RightHand, vacuum.transform.parent);
        foreach (JunkPile pile in junk)
        {
            pile.SendMessage("OnTriggerEnter", s.Player.GetComponent<CharacterController>());
            Assert.True(s.Busy() && air.activeSelf && s.Player.GetComponent<Animator>().GetBool("vacuum"));
            // Each pile takes up to 1.7 s: the air turns off, the player is freed and the pile is
            // destroyed.
            EngineHost.Run(1.7f);
            Assert.False(air.activeSelf || s.Busy());
            Assert.True(pile == null);
        }
        Assert.False(s.Done);
        // Done comes within another 1.4 s after the last pile.
        EngineHost.Run(1.4f);
        Assert.True(s.Done);
    }

    [Fact]
    public void JunkPileWithoutTheVacuumShowsADialogAndStays()
    {
        using Scene s = new Scene();
        JunkPile pile = Junk(1)[0];
        Collider player = s.Player.GetComponent<CharacterController>();
        // The item held is a broom, not the vacuum, so the pile only shows the dialog and does not
        // make the player busy.
        s.Interaction.ToPickUp = new GameObject("broom");
        pile.SendMessage("OnTriggerEnter", player);
        Assert.Equal("clean this dirt patch", s.Dialog());
        Assert.False(s.Busy());
        EngineHost.Run(2);
        Assert.True(pile != null);
        // Leaving the trigger clears the dialog, and the task stays unfinished.
        pile.SendMessage("OnTriggerExit", player);
        Assert.Null(s.Dialog());
        Assert.False(s.Done);
    }
}
