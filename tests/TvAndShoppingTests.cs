/*
 * Two household tasks, each driven through Scene.Use. Switching the TV on calls three walkers,
 * placed at x = 2, 4 and 7, to the lounge point. The task ends once all three have arrived. In the
 * shopping task, mom's trigger handler is fed the Pos1, shop and end colliders by SendMessage, and
 * david's ToWalking flag shows when he waits and when he walks on.
 */
using UnityEngine;
using Xunit;
using static PlaneObjects;

public class TvAndShoppingTests
{
    [Fact]
    public void TheTvSwitchedOnCallsTheFamilyAndWhenAllThreeSitTheTaskIsDone()
    {
        using (var s = new Scene())
        {
            TVTurnOn tv = Obj("TV").AddComponent<TVTurnOn>();
            tv.TVImage = Off("TVImage");
            Transform lounge = Pt("TVLoudge", 0, 5);
            PresentsTaskNPC[] family = System.Array.ConvertAll(new[] { 2f, 4f, 7f }, x => Walker("npc", x).AddComponent<PresentsTaskNPC>());
            foreach (PresentsTaskNPC npc in family) npc.TVLoudge = lounge;
            tv.Dad = family[0]; tv.Boy = family[1]; tv.Girl = family[2];
            Level9Manager gifts = Scene.Add<Level9Manager>("Level9");
            gifts.items = new[] { Obj("Gift_0", 3) };
            gifts.places = new[] { Pt("place", -3) };
            EngineHost.Frame();
            s.Use(tv.gameObject);
            // Switching on shows the TV image and disables its box collider.
            Assert.True(tv.TVImage.activeSelf && !tv.GetComponent<BoxCollider>().enabled);
            EngineHost.Run(1.3f);
            // The call to the family appears in the tutorial dialog by 1.3 seconds.
            Assert.Equal("Hey everyone, There's a very interesting TV show playing.", s.Tutorial.DialogText.text);
            EngineHost.Run(1.5f);
            // At 2.8 seconds the nearest walker (x = 2) has arrived, the farthest (x = 7) has not,
            // and the task is still open.
            Assert.True(family[0].reached && !family[2].reached && !s.Quest.isTaskEnded);
            EngineHost.Run(1.5f);
            // By 4.3 seconds all three are there, the task is done and the dialog is hidden.
            Assert.True(s.Done && !s.Tutorial.Dialog.activeSelf);
        }
    }

    [Fact]
    public void ShoppingWithMomWalksToTheShopWaitsThereThenWalksToTheEndAndIsDone()
    {
        using (var s = new Scene())
        {
            ShoppingTask shop = Obj("Basket").AddComponent<ShoppingTask>();
            shop.mom = Walker("mom", 0);
            shop.david = Walker("david", 1);
            shop.shopPoint = Obj("Pos2", 10).transform;
            shop.endPoint = Obj("EndTask", 0, 10).transform;
            GameObject pos1 = Obj("Pos1", 10);
            shop.mom.AddComponent<MomBehaviorShoppingTask>().david = shop.david;
            Animator david = shop.david.GetComponent<Animator>();
            EngineHost.Frame();
            s.Use(shop.gameObject);
            // Using the basket sets pickBottle on the player and starts david walking.
            Assert.True(s.Player.GetComponent<Animator>().GetBool("pickBottle") && david.GetBool("ToWalking"));
            // SendMessage runs mom's OnTriggerEnter at once, without waiting for physics contact.
            shop.mom.SendMessage("OnTriggerEnter", pos1.GetComponent<Collider>());
            // Reaching Pos1 hides it and stops david.
            Assert.False(pos1.activeSelf || david.GetBool("ToWalking"));
            shop.mom.SendMessage("OnTriggerEnter", shop.shopPoint.GetComponent<Collider>());
            Assert.False(shop.shopPoint.gameObject.activeSelf || david.GetBool("ToWalking"));
            // After about five seconds at the shop, david walks again, but the task ends only at
            // the end point.
            EngineHost.Run(5.1f);
            Assert.True(david.GetBool("ToWalking"));
            Assert.False(s.Quest.isTaskEnded);
            shop.mom.SendMessage("OnTriggerEnter", shop.endPoint.GetComponent<Collider>());
            Assert.True(s.Done);
        }
    }
}
