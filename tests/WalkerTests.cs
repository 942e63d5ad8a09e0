/*
 * One long scenario in a single Scene. A girl with BookFind walks to the player and asks for a
 * book. A friend follows the player. A path walker, a Level18Manager and a bus are added. A
 * stopper and a deer react to simulated trigger contacts. A cat carries a ball until the task is
 * done. Positions after Run are checked with tolerances.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;
using static PlaneObjects;

// NPCs that walk up, fetch, follow or drive.
public class WalkerTests
{
    [Fact]
    public void KidsWalkUpToSpeakOthersFollowOrStopRightAndTheCatFetchesTheBallEndingTheTask()
    {
        using var s = new Scene();
        Walker("Girl", 10).AddComponent<BookFind>().Target = s.Player.transform;
        Run(3);
        Assert.Equal("Can You find me History Book Father", s.Tutorial.DialogText.text);

        var friend = Walker("Friend", 0, -20).AddComponent<NPC_Follow_Level5>();
        (friend.target, friend.follow) = (s.Player.transform, true);
        var walker = Walker("Walker", 0).AddComponent<MoveAtPath>();
        (walker.path, walker.speed, walker.enableMove) = (new[] { Scene.Add<Transform>("A", new Vector3(2, 0, 0)), Scene.Add<Transform>("B", new Vector3(2, 0, 2)) }, 2, true);
        new GameObject("Level").AddComponent<Level18Manager>();
        var bus = Scene.Add<BussMove>("Bus", new Vector3(50, 0, 0));
        (bus.wheel, bus.kids, bus.BusMove) = (new[] { Scene.Add<WheelRotate>("Wheel") }, new[] { new GameObject("Kid") }, true);
        Run(1);
        // In the first second the friend covers about two units from z = -20.
        Assert.InRange(friend.transform.position.z, -18.1f, -17.9f);
        s.Press("Run");
        Run(1);
        // After "Run" is pressed, the friend covers about 3.3 to 3.6 units in one second.
        Assert.InRange(friend.transform.position.z, -14.7f, -14.4f);
        Assert.Equal("second", s.Objectives.ObjectiveText.text);
        // Two seconds in, the bus starting at z = 0 is near z = 8, compared to one decimal place.
        Assert.Equal(8, bus.transform.position.z, 1);
        Assert.False(bus.kids[0].activeSelf || !bus.wheel[0].move);

        var stopper = Walker("Stopper", 0).AddComponent<TriggerEnterScript>();
        // A collider named ParkPointAndTrigger2 entering the stopper disables its NavMeshAgent.
        stopper.SendMessage("OnTriggerEnter", Scene.Add<BoxCollider>("ParkPointAndTrigger2"));
        Assert.False(stopper.GetComponent<NavMeshAgent>().enabled);
        var deer = Scene.Add<Rigidbody>("Deer");
        var zone = Scene.Child(deer.gameObject, "Zone");
        zone.AddComponent<PlayerDetection>();
        // The player's CharacterController entering the child zone makes the parent deer's
        // rigidbody kinematic.
        zone.SendMessage("OnTriggerEnter", s.Player.GetComponent<CharacterController>());
        Assert.True(deer.isKinematic);

        new GameObject("Garden").AddComponent<PlayTask>();
        var ball = Scene.Add<Rigidbody>("Ball", new Vector3(0, 0, 6));
        var cat = Walker("Cat", 8).AddComponent<CatBallTask>();
        (ball.useGravity, cat.Target, cat.Player, cat.active) = (false, ball.transform, s.Player.transform, true);
        cat.catMout = Scene.Child(cat.gameObject, "Mouth").transform;
        // By 2.5 seconds the ball hangs from the cat's mouth, but the task is done only after two
        // more seconds.
        Run(2.5f);
        Assert.Equal(cat.catMout, ball.transform.parent);
        Assert.False(s.Done);
        Run(2);
        Assert.True(s.Done);
    }
}
