/*
 * Covers three levels that react to picking up and dropping objects, using PlaneObjects.Obj to
 * create the items, targets and markers. Gifts are picked up through the player's trigger and the
 * pickup button, then the level's ItemPicked and OnGiftDropped are called in that order. The book
 * is taken while mom sleeps or while she is awake, which decides a win or a loss. For the boxes,
 * the neighbour's animation events are stood in for by hand, frame by frame.
 */
using UnityEngine;
using Xunit;
using static PlaneObjects;

// Placing the gifts, hiding mom's book and the neighbour's boxes.
public class HomeTasksTests
{
    [Fact]
    public void FiveGiftsDroppedOnTheirTargetsCompleteTheTask()
    {
        using (var s = new Scene())
        {
            var m = Scene.Add<Level11bManager>("Level11b");
            m.items = new GameObject[5];
            m.targets = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                m.items[i] = Obj("Gift" + i, i, 0, true, "Glow");
                m.targets[i] = Obj("Target" + i, i, 5, true, "Mark");
            }
            m.items[0].tag = "PickupItem";
            // The PickUp button starts hidden, so the gift entering the player's trigger is what
            // shows it.
            s.Refs.PickUp.SetActive(false);
            EngineHost.Frame();
            for (int i = 0; i < 5; i++)
            {
                // Each target's first child is its mark, which must show while a gift is held and
                // hide again once it is dropped.
                GameObject mark = m.targets[i].transform.GetChild(0).gameObject;
                s.Player.SendMessage("OnTriggerEnter", m.items[i].GetComponent<Collider>());
                Assert.True(s.Refs.PickUp.activeSelf);
                s.Press("pickup", s.Refs.PickUp);
                Assert.True(s.Interaction.ToPickUp == m.items[i] && m.items[i].transform.parent == s.Player.transform.Find("RightHand"));
                m.ItemPicked();
                Assert.True(mark.activeSelf);
                // Dropping a gift moves it onto its target's exact position.
                m.OnGiftDropped();
                Assert.False(mark.activeSelf);
                Assert.Equal(m.targets[i].transform.position, m.items[i].transform.position);
            }
            // The task completes within 3.1 s of the fifth drop.
            EngineHost.Run(3.1f);
            Assert.True(s.Done);
        }
    }

    static Level12aManager Mom()
    {
        var m = Scene.Add<Level12aManager>("Level12a");
        m.Mom = new GameObject("Mom").AddComponent<Animator>();
        m.book = new GameObject("Book");
        // The in-hand book copy starts inactive.
        m.bookInHand = Obj("BookInHand", 0, 0, false);
        EngineHost.Frame();
        return m;
    }

    [Fact]
    public void BookHiddenWhileMomSleepsThenAskingHerOutWinsTheTask()
    {
        using (var s = new Scene())
        {
            var m = Mom();
            // At the start mom is asleep, so picking the book is allowed. bookHidden is set
            // directly instead of hiding the book.
            m.OnBookPicked();
            m.bookHidden = true;
            s.Use(m.Mom.gameObject);
            // Using mom with the book hidden starts the invitation line, and the task is won
            // within 6.05 s.
            Assert.Equal("Hey Mom, let's go out and play...", s.Tutorial.DialogText.text);
            EngineHost.Run(6.05f);
            Assert.True(s.Done);
        }
    }

    [Fact]
    public void BookTakenWhileMomIsAwakeLosesTheTask()
    {
        using (var s = new Scene())
        {
            var m = Mom();
            // She wakes at 11 s at the latest and sleeps again no earlier than 16 s (8 s after the
            // earliest wake), so 11.5 s always finds her awake.
            EngineHost.Run(11.5f); // she wakes 8 to 11 s in and sleeps again 8 to 11 s later
            m.OnBookPicked();
            Assert.Equal("Hey, where are you taking my book? ", s.Tutorial.DialogText.text);
            // The complaint leads to a loss within 4.05 s.
            EngineHost.Run(4.05f);
            Assert.True(s.Lost);
        }
    }

    [Fact]
    public void ThreeBoxesEachSideBringTheThanksDialogAndCompleteTheTask()
    {
        using (var s = new Scene())
        {
            var shift = Scene.Add<Level13_NeighborShift>("Level13");
            shift.Boxes = new GameObject[3];
            shift.drops = new GameObject[3];
            shift.glows = new GameObject[3];
            // The neighbour needs an Animator, a NavMeshAgent and CharacterIK, and each of his
            // boxes carries LHand and RHand children.
            GameObject n = new GameObject("Neighbor", typeof(Animator), typeof(NavMeshAgent), typeof(CharacterIK));
            var nc = n.AddComponent<NeighborController_Level13>();
            nc.boxes = new GameObject[3];
            nc.DropPos = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                shift.Boxes[i] = Obj("Box" + i, 0, 0);
                shift.drops[i] = Obj("Drop" + i, -5, i, false);
                shift.glows[i] = Obj("Glow" + i, 0, 0);
                Scene.Child(nc.boxes[i] = Obj("NeighborBox" + i, 3, i), "LHand");
                Scene.Child(nc.boxes[i], "RHand");
                nc.DropPos[i] = Obj("NeighborDrop" + i, 8, i).transform;
            }
            nc.finalPos = Obj("Final", 0, -4).transform;
            nc.boxHoldPos = Scene.Child(n, "Hold").transform;
            EngineHost.Frame();
            for (int i = 0; i < 3; i++)
            {
                shift.BoxPicked();
                shift.BoxDropped();
                EngineHost.Run(1.05f);
                Assert.Equal(shift.drops[i].transform.position, shift.Boxes[i].transform.position);
            }
            // The neighbour's pick and drop animations each end with their PickInHand event.
            Animator anim = n.GetComponent<Animator>();
            // The loop runs at 30 frames per second and stops when the neighbour's controller
            // disables itself, or after 40 simulated seconds. Each raised Pick or Drop trigger is
            // reset before PickInHand is sent, so each trigger is answered once.
            for (float t = 0; t < 40 && nc.enabled; t += 1f / 30)
            {
                EngineHost.Frame(1f / 30);
                foreach (string trigger in new[] { "Pick", "Drop" })
                    if (anim.GetBool(trigger))
                    {
                        anim.ResetTrigger(trigger);
                        n.SendMessage("PickInHand");
                    }
            }
            Assert.Equal("TY for your help..  :)", s.Tutorial.DialogText.text);
            EngineHost.Run(3.05f);
            // The thanks dialog ends the task within 3.05 s and releases the player.
            Assert.True(s.Done && !s.Player.GetComponent<PlayerController>().isBusy);
        }
    }
}
