/*
 * Plays through the jogging level and the spreading fire level using SceneHelpers builders, Use
 * interactions and simulated time. Jogging goes through a fixed chain of a talk, a run to the
 * park, a coffee scene and the way home, each step checked by dialog text, busy state, active
 * markers and camera target. The fire tests share a builder and differ in how far away the fire's
 * target is: far for the spraying win, and 5 units for the loss when the fire grows big. The fire
 * bar shows progress as hits over 150.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneHelpers;

// Jogging and the spreading fire.
public class JoggingFireTests
{
    [Fact]
    public void JoggingNeighbourFollowsToTheParkThenCoffeeAndHomeCompletesTheTask()
    {
        using Scene s = new Scene();
        new GameObject("DadCar");
        // The player gets a "man" child with a MeshRenderer.
        Scene.Child(s.Player, "man").AddComponent<MeshRenderer>();
        s.Refs.walkButton.AddComponent<ETCButton>();
        level8_Jogging jog = Level<level8_Jogging>(out GameObject marker);
        jog.joggingTexure = new Material();
        jog.neighbor = At("david", 4).gameObject;
        Animator neighbour = jog.neighbor.AddComponent<Animator>();
        jog.neighbor.AddComponent<NavMeshAgent>();
        // Index 0 is the end point, 1 the park and 2 the coffee spot, and the asserts below rely
        // on that order.
        jog.ReachPoint = new[] { Off("EndPos"), Off("ParkPos"), Off("CoffeePos") };
        jog.coffeeScene = Off("CoffeeScene");
        jog.coffeeDad = new GameObject("CoffeeDad");
        jog.coffeeCam = At("CoffeeCam");
        jog.coffeePos = At("CoffeePosition", 7, 0, 7);
        EngineHost.Frame();
        s.Use(jog.neighbor);
        Assert.Equal("Hey, Let's go for jogging!", s.Dialog());
        Assert.True(s.Busy());
        // The invitation clears within 2.6 s, the player is freed, the park point shows and the
        // neighbour runs. The player reaches him 2 s later, when he stops.
        EngineHost.Run(2.6f);
        Assert.Null(s.Dialog());
        Assert.True(!s.Busy() && jog.ReachPoint[1].activeSelf && neighbour.GetBool("Run"));
        EngineHost.Run(2);
        Assert.True(s.PlayerAt(jog.neighbor.transform) && !neighbour.GetBool("Run"));
        // Ending at the park hides the park point and the level marker; the coffee invitation
        // comes within 15.1 s.
        jog.EndTask("ParkPos");
        Assert.False(jog.ReachPoint[1].activeSelf || marker.activeSelf);
        EngineHost.Run(15.1f);
        Assert.Equal("Let's go for a cup of coffee!", s.Dialog());
        // Using the coffee point switches to the coffee scene and camera, shows the end point and
        // hides the neighbour and the gameplay UI. About 10 s later the player is back at
        // coffeePos.
        s.Use(jog.ReachPoint[2]);
        Assert.True(jog.coffeeScene.activeSelf && jog.ReachPoint[0].activeSelf);
        Assert.False(jog.neighbor.activeSelf || s.Refs.GamePlayUI.activeSelf);
        Assert.Same(jog.coffeeCam, s.Follow());
        EngineHost.Run(10.1f);
        Assert.True(s.Refs.GamePlayUI.activeSelf && s.PlayerAt(jog.coffeePos));
        Assert.False(jog.coffeeDad.activeSelf || s.Busy());
        Assert.Equal("It's enough for today. I'm going back home.", s.Dialog());
        // Reaching home hides the end point and keeps the player busy until Done comes within 3.1
        // s.
        jog.EndTask("EndPos");
        Assert.True(s.Busy() && !jog.ReachPoint[0].activeSelf);
        EngineHost.Run(3.1f);
        Assert.True(s.Done && !s.Busy());
    }

    /// <summary>
    /// Builds the fire with a playing small fire, a hidden big fire, a moving NavMeshAgent and a
    /// target at the given x. The spray point's collider starts disabled. One frame must show the
    /// fill bar titled "Spreading Fire" before the fire is returned.
    /// </summary>
    static Level10Manager Fire(Scene s, float targetX)
    {
        Level10Manager fire = Scene.Add<Level10Manager>("Fire");
        fire.fire = fire.gameObject.AddComponent<ParticleSystem>();
        fire.fire.Play();
        fire.fire2 = Off("BigFire");
        fire.MovingFire = Scene.Add<NavMeshAgent>("MovingFire");
        fire.target = At("Curtains", targetX);
        GameObject sprayer = new GameObject("SprayPoint");
        fire.SprayPoint = sprayer.AddComponent<BoxCollider>();
        fire.SprayPoint.enabled = false;
        fire.mortein = sprayer.AddComponent<MorteinController>();
        fire.mortein.spray = sprayer.AddComponent<ParticleSystem>();
        fire.finalCam = At("FinalCam");
        fire.finalCamPos = At("FinalCamPos", 0, 5, -5);
        EngineHost.Frame();
        Assert.True(s.Tutorial.FillBarFlies.activeSelf);
        Assert.Equal("Spreading Fire", s.Refs.BarText.text);
        return fire;
    }

    // Won only when the scene clears fireMoving short of the target (reaching it loses first).
    [Fact]
    public void SpreadingFireSprayedWith150HitsGoesOutAndCompletesTheTask()
    {
        using Scene s = new Scene();
        Level10Manager fire = Fire(s, 100);
        // Clearing fireMoving makes the next frame switch to the big fire stage and enable the
        // spray point.
        fire.fireMoving = false;
        EngineHost.Frame();
        Assert.Equal("Big Fire", s.Refs.BarText.text);
        Assert.True(fire.SprayPoint.enabled);
        s.Use(fire.SprayPoint.gameObject);
        Assert.True(fire.mortein.spray.isPlaying && s.Busy());
        Image bar = s.Tutorial.FillBarFlies.GetComponent<Image>();
        // Each particle hit adds 1/150 to the bar. After 149 hits the fill is 149/150 with the
        // fire still burning; the 150th hit fills it and puts the fire out.
        for (int i = 1; i < 150; i++) fire.SendMessage("OnParticleCollision", fire.SprayPoint.gameObject);
        Assert.True(bar.fillAmount == 149f / 150 && fire.fire.isPlaying);
        fire.SendMessage("OnParticleCollision", fire.SprayPoint.gameObject);
        Assert.Equal(1, bar.fillAmount);
        Assert.False(fire.fire.isPlaying);
        // Within 2.1 s the spray stops, the player is freed, the bar hides and the task is done.
        EngineHost.Run(2.1f);
        Assert.False(fire.mortein.spray.isPlaying || s.Busy() || s.Tutorial.FillBarFlies.activeSelf);
        Assert.True(s.Done);
    }

    [Fact]
    public void SpreadingFireReachingItsTargetFirstBecomesBigAndLoses()
    {
        using Scene s = new Scene();
        // With the target only 5 units away, the big fire appears between 1 s and 1.5 s in. The
        // task is lost 2 s later, the final camera moves to finalCamPos and the fill bar hides.
        Level10Manager fire = Fire(s, 5);
        EngineHost.Run(1);
        Assert.False(fire.fire2.activeSelf);
        EngineHost.Run(0.5f);
        Assert.True(fire.fire2.activeSelf);
        Assert.Equal("Big Fire", s.Refs.BarText.text);
        Assert.False(s.Quest.isTaskEnded);
        EngineHost.Run(2);
        Assert.True(s.Lost);
        Assert.True(Near(fire.finalCamPos.position, fire.finalCam.position));
        Assert.False(s.Tutorial.FillBarFlies.activeSelf);
    }
}
