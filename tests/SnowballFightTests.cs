/*
 * Tests the snowball fight, the player against three boys. Fight builds the start trigger, the
 * player's disabled throwing script, and each boy with a hidden ball in hand, then walks the
 * player in. Buttons are tapped through DuckThrowListener. Fly steps frames and itself sends each
 * nearby ball's trigger to its target. One test throws three balls and lets the last hit or miss;
 * the other ducks, then lets the boys hit the player.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The snowball fight.
public class SnowballFightTests
{
    static GameObject Ball(GameObject hand)
    {
        GameObject ball = Scene.Child(hand, "Snowball");
        ball.AddComponent<Rigidbody>();
        // The collider starts off; Fly counts a ball only once it is detached, its collider is on
        // and it is visible.
        ball.AddComponent<SphereCollider>().enabled = false;
        ball.AddComponent<MeshRenderer>();
        ball.AddComponent<SnowballScript>().particle = Scene.Child(ball, "Splash");
        ball.SetActive(false);
        return ball;
    }

    static StartSnowballFight Fight(Scene s)
    {
        s.Interaction.SnowballPointer = new GameObject("SnowballPointer");
        s.Refs.walkButton.AddComponent<ETCButton>();
        var f = Scene.Add<StartSnowballFight>("FightStart", new Vector3(2, 0, 3));
        f.gameObject.AddComponent<BoxCollider>();
        GameObject snowPlayer = Scene.Child(s.Player, "SnowPlayer");
        snowPlayer.AddComponent<SphereCollider>();
        (f.player = snowPlayer.AddComponent<PlayerSnowBall>()).enabled = false;
        f.player.snowball = Ball(s.Player.GetComponent<HandPosition>().RightHand.gameObject);
        var boys = new SnowBallFight[3];
        for (int i = 0; i < 3; i++)
        {
            // The boys stand at x = −3, 0 and 3, twelve units ahead.
            boys[i] = Scene.Add<SnowBallFight>("Boy" + i, new Vector3(3 * i - 3, 0, 12));
            boys[i].gameObject.AddComponent<BoxCollider>();
            boys[i].snowball = Ball(Scene.Child(boys[i].gameObject, "Hand"));
        }
        f.boy1 = boys[0];
        f.boy2 = boys[1];
        f.boy3 = boys[2];
        EngineHost.Frame();
        // Entering the start trigger begins the fight; the first test then finds the player's
        // throwing script, disabled at build, turned on.
        f.SendMessage("OnTriggerEnter", s.Player.GetComponent<CharacterController>());
        return f;
    }

    /// <summary>
    /// A listener on a new UI object named after the button receives a pointer down.
    /// </summary>
    static void Tap(string button) => Scene.Ui(button).AddComponent<DuckThrowListener>().OnPointerDown(new PointerEventData(EventSystem.current));

    // The engine's trigger: a flying snowball whose collider is on touches a target within reach.
    static void Fly(float seconds, params Component[] targets)
    {
        // Steps 1/60 s frames, so 1.5 s is about 90 frames. After each frame, a qualifying ball
        // within 1.2 units of a target hits that target's collider.
        for (float t = 0; t < seconds; t += 1f / 60)
        {
            EngineHost.Frame();
            foreach (SnowballScript ball in Object.FindObjectsOfType<SnowballScript>())
                if (!ball.transform.parent && ball.GetComponent<SphereCollider>().enabled && ball.GetComponent<MeshRenderer>().enabled)
                    foreach (Component target in targets)
                        if (Vector3.Distance(ball.transform.position, target.transform.position) < 1.2f)
                            ball.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
        }
    }

    // Three balls, and a boy's ball goes while the last is in flight: a last ball that hits wins, one that misses loses.
    [Fact]
    public void EveryBoyHitBySnowballsWinsTheFight()
    {
        foreach (bool lastMisses in new[] { false, true })
            using (var s = new Scene())
            {
                var f = Fight(s);
                Assert.True(s.Refs.ThrowBallButton.activeSelf && !s.Refs.walkButton.activeSelf && f.player.enabled);
                // Three balls only, so the third throw is the last.
                f.player.snowballLeft = 3;
                Component[] boys = { f.boy1, f.boy2, f.boy3 };
                for (int i = 0; i < 2; i++)
                {
                    Tap("ThrowButton");
                    Fly(1.5f, boys);
                }
                Tap("ThrowButton");
                GameObject boyBall = Ball(f.boy1.gameObject);
                boyBall.SetActive(true);
                // The boy's ball lasts 0.7 s, so it is in flight together with the player's last
                // ball.
                Object.Destroy(boyBall, 0.7f);
                Fly(3.5f, lastMisses ? new Component[0] : boys);
                // A hit with the last ball completes the task; a miss loses it, with boy3 still
                // unhit.
                Assert.True(lastMisses ? s.Lost && !f.boy3.isHit : s.Done);
            }
    }

    [Fact]
    public void FiveHitsOnThePlayerLoseTheFightAndDuckingHoldsTheThrow()
    {
        using (var s = new Scene())
        {
            var f = Fight(s);
            Tap("DuckButton");
            Tap("ThrowButton");
            // Duck is pressed before Throw, so this covers a throw tried while ducking.
            Assert.True(s.Player.GetComponent<Animator>().GetBool("Duck") && f.player.snowballLeft == 10);
            // Releasing the duck button clears the Duck flag.
            Scene.Ui("DuckButton").AddComponent<DuckThrowListener>().OnPointerUp(null);
            Assert.False(s.Player.GetComponent<Animator>().GetBool("Duck"));
            // For 20 s only the player is a target, so the boys' balls hit until the fight is
            // lost.
            Fly(20, f.player);
            Assert.True(s.Lost && s.Player.GetComponent<Animator>().GetBool("Hit"));
        }
    }
}
