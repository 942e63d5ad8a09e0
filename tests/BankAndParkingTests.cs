/*
 * Tests three level flows: the drive to the bank, the chain from bank money to gift-shop
 * chocolates to the orphan home, and parking. Each test builds a Scene inside a using block, wires
 * level scripts to named objects, and then steps the host with Frame and Run. Most timing checks
 * come in pairs just before and just after an expected moment, which pins when an event happens
 * without asserting an exact frame. Completion is read through s.Done and s.Quest.isTaskEnded.
 */
using UnityEngine;
using Xunit;
using static PlaneObjects;

public class BankAndParkingTests
{
    [Fact]
    public void DrivingToTheBankHandsTheCarOverAfterFiveSecondsThenDadWalksInAndIsDone()
    {
        using (var s = new Scene())
        {
            Scene.Add<ITSCarSpawnerController>("Spawner");
            GameObject dad = Obj("DAD(Clone)"), dadCar = Obj("DadCar"), car = Obj("player_car");
            Scene.Child(dad, "model");
            Scene.Add<drive2bank_2>("Drive").cam_follow_car = Pt("cam_follow_car");
            EngineHost.Frame();
            Assert.False(dadCar.activeSelf || s.Refs.GamePlayUI.activeSelf || Kid(dad));
            // 5.1 s lands just past the five-second handover named in the test, so the tag, car UI
            // and hidden exit button are all checked after it.
            EngineHost.Run(5.1f);
            Assert.True(car.CompareTag("TrafficPlayer") && s.Refs.CarUI.activeSelf && !s.Refs.ExitFromCarButton.activeSelf);

            GameObject firework = Obj("LevelCompleteFirework2", 0, 0, true, "fx");
            enter_Bankl enter = Walker("Dad", 0).AddComponent<enter_Bankl>();
            enter.CAM = Pt("CAM");
            enter.goal = Pt("goal", 7);
            // The walk is bracketed: after 8.9 s the task is still open, and after a further 0.2 s
            // it is done, so completion falls between 8.9 and 9.1 s.
            EngineHost.Run(8.9f);
            Assert.Same(enter.CAM, Cam);
            Assert.False(s.Quest.isTaskEnded);
            EngineHost.Run(0.2f);
            Assert.True(s.Done && Kid(firework));
            Assert.Equal(enter.goal.position, enter.transform.position);
        }
    }

    [Fact]
    public void WithTheGiftShopTheBankGivesMoneyTheShopTheChocolatesAndTheOrphansGetThem()
    {
        using (var s = new Scene())
        {
            GameObject shop = Obj("gift_shop_donation", 0, 0, true, "glow"), window = Obj("bankwindow");
            // The shop collider starts disabled so the check after using the window can show the
            // bank turning it on.
            shop.GetComponent<BoxCollider>().enabled = false;
            chocolate_box_handling choco = Scene.Add<chocolate_box_handling>("Chocolates");
            choco.giftshop = shop;
            choco.box = Off("box", "glow");
            choco.arrow = Obj("arrow");
            choco.pickup_chocolates = Pt("pickup_chocolates", 3);
            choco.box_pos = Pt("box_pos", 6);
            choco.handover_pos = Pt("handover_pos", 5);
            GameObject orphans = Obj("orphan_home", 0, 0, true, "a", "b");
            HANDLING_DONATION_VIEW view = Scene.Add<HANDLING_DONATION_VIEW>("View");
            view.donation_view = Off("donation_view");
            giving_checque bank = Scene.Add<giving_checque>("Bank");
            bank.cheque = Off("cheque", "glow");
            bank.cheque.GetComponent<BoxCollider>().enabled = false;
            bank.giftshop = shop;
            Object.FindObjectOfType<LevelTargets>().targets = new[] { Off("Window"), Off("Shop"), Off("Orphans"), Off("Home") };
            EngineHost.Frame();

            s.Use(window);
            Assert.Equal("Hello Sir, Here Are Your Money.", s.Tutorial.DialogText.text);
            Assert.True(bank.cheque.activeSelf && shop.GetComponent<BoxCollider>().enabled && !window.activeSelf && !s.Refs.GamePlayUI.activeSelf);
            // 3.1 s lets the bank dialog run out: the gameplay UI is back, the cheque becomes
            // clickable and the dialog is hidden.
            EngineHost.Run(3.1f);
            Assert.True(s.Refs.GamePlayUI.activeSelf && bank.cheque.GetComponent<BoxCollider>().enabled && !s.Tutorial.Dialog.activeSelf);

            s.Use(shop);
            Assert.Equal("Hey Man, i want chocolate Pack for kids.", s.Tutorial.DialogText.text);
            // After 2.6 s the shop answers and the chocolate box appears.
            EngineHost.Run(2.6f);
            Assert.Equal("Here You Go Sir", s.Tutorial.DialogText.text);
            Assert.True(choco.box.activeSelf);

            s.Use(orphans);
            Assert.Equal("Hello Sir! I Brought this for kids", s.Tutorial.DialogText.text);
            // 5 and 6 are the x values passed above for handover_pos and box_pos, so the player
            // and box have been moved onto those points.
            Assert.Equal(5, s.Player.transform.position.x);
            Assert.Equal(6, choco.box.transform.position.x);
        }
    }

    [Fact]
    public void ParkingWithinTheSquaredToleranceIsDoneButNotOnItsEdgeNorForAnotherCar()
    {
        using (var s = new Scene())
        {
            isParked spot = Obj("parking_spot").AddComponent<isParked>();
            spot.tolerate_rate = 4;
            spot.arrow = Obj("arrow");
            GameObject glow = Obj("parking_glow"), firework = Obj("LevelCompleteFirework2", 0, 0, true, "fx");
            Obj("level6_DRIVEthome(Clone)");
            // The car starts 2 away, so its squared distance is 4, equal to tolerate_rate and
            // therefore on the edge that must not count. Moved to z 1.99, it gives 3.9601, which
            // is inside.
            Rigidbody car = spot.car = Obj("player_car", 2).AddComponent<Rigidbody>();
            car.useGravity = false;
            EngineHost.Frame();
            // A non-player car entering first must not start the parking.
            spot.SendMessage("OnTriggerEnter", Obj("npc_car").GetComponent<Collider>());
            EngineHost.Run(1.5f);
            spot.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
            EngineHost.Run(2.5f);
            Assert.False(s.Quest.isTaskEnded);
            car.position = new Vector3(0, 0, 1.99f);
            // Completion is bracketed between 0.5 and 1.1 s after the car moves inside; once done,
            // the car is frozen as kinematic and the car UI, arrow and glow are switched off.
            EngineHost.Run(0.5f);
            Assert.False(s.Quest.isTaskEnded);
            EngineHost.Run(0.6f);
            Assert.True(s.Done && car.isKinematic && Kid(firework));
            Assert.False(s.Refs.CarUI.activeSelf || spot.arrow.activeSelf || glow.activeSelf);
        }
    }
}
