/*
 * Tests the cake levels: two kitchen scripts that bake a cake, decorating it with toppings and
 * candles, and cutting it. Kitchen wires the fields the kitchen scripts share, and Bake checks the
 * oven's thirty-second run in the same way for both. Each test drives the scripts by calling their
 * methods or sending messages, then steps time with EngineHost.Run and checks objects, UI text and
 * the objective line.
 */
using System;
using UnityEngine;
using Xunit;
using static PlaneObjects;

public class CakeTests
{
    static T Kitchen<T>(Scene s) where T : Component
    {
        // dynamic lets one setup fill the same-named fields on MakeCake and prepare_cake_try,
        // which share no shown base type.
        dynamic d = Scene.Add<T>("Kitchen");
        d.mixture = Off("mixture"); d.poured = Off("poured"); d.cake_plate = Off("cake"); d.bottle = Off("bottle");
        d.oven = Off("oven", "fire", "glow"); d.deepPan = Obj("deepPan");
        // The clock sprite is hidden first so Bake can see the oven switch it on.
        s.Refs.DigitalClockSprite.SetActive(false);
        return d;
    }

    /// <summary>
    /// Calls the oven handler, then brackets the bake: no cake at 29.5 s, but at 30.5 s the cake
    /// shows, the timer reads 00:30, and the clock and the oven's child are off again.
    /// </summary>
    static void Bake(Scene s, Action onOven, GameObject oven, GameObject cake)
    {
        onOven();
        Assert.True(s.Refs.DigitalClockSprite.activeSelf && Kid(oven));
        EngineHost.Run(29.5f);
        Assert.False(cake.activeSelf);
        EngineHost.Run(1);
        Assert.Equal("00:30", s.Refs.DigitalTimer.text);
        Assert.True(cake.activeSelf && !s.Refs.DigitalClockSprite.activeSelf && !Kid(oven));
    }

    [Fact]
    public void MakeCakeIngredientsUnlockEachOtherShowTheOvenAndThirtySecondsBakeTheCake()
    {
        using (var s = new Scene())
        {
            MakeCake m = Kitchen<MakeCake>(s);
            m.chickenbowl = Obj("ChickenBowl", 0, 0, true, "arrow");
            m.choco = Obj("choco_Bowl", 0, 0, true, "arrow");
            m.chickenbowl.GetComponent<BoxCollider>().enabled = m.choco.GetComponent<BoxCollider>().enabled = false;
            // These objects exist only by name, with nothing attached.
            foreach (string n in new[] { "Pear004", "banana006", "Plate007", "Pan" }) new GameObject(n);
            EngineHost.Frame();
            // The ingredients unlock in a chain: Egg enables the chicken bowl's collider, the
            // chicken bowl enables the chocolate bowl's, and only the third item shows the oven
            // and tags the pan.
            m.addItemsInPan("Egg");
            Assert.True(m.chickenbowl.GetComponent<BoxCollider>().enabled && !m.choco.GetComponent<BoxCollider>().enabled);
            m.addItemsInPan("ChickenBowl");
            Assert.True(m.choco.GetComponent<BoxCollider>().enabled && !m.oven.activeSelf);
            m.addItemsInPan("choco_Bowl");
            Assert.True(Kid(m.oven, 1) && m.deepPan.CompareTag("PickupItem"));
            Bake(s, m.OnOven, m.oven, m.cake_plate);
            Assert.Equal("second", s.Objectives.ObjectiveText.text);
        }
    }

    [Fact]
    public void PrepareCakeBakesInThirtySecondsThenShowsTheLayeringViewAndFreesTheBottle()
    {
        using (var s = new Scene())
        {
            prepare_cake_try p = Kitchen<prepare_cake_try>(s);
            p.layering_view = Pt("layering_view");
            touch_bottle bottle = Scene.Add<touch_bottle>("BLUE_bottle_toppings");
            // Set true so the check after baking can show it cleared.
            bottle.bottleSelected = true;
            EngineHost.Frame();
            // Given in a different order from the MakeCake test, the three items still bring up
            // the oven.
            foreach (string item in new[] { "choco_Bowl", "Egg", "ChickenBowl" }) p.addItemsInPan(item);
            Assert.True(p.oven.activeSelf);
            Bake(s, p.OnOven, p.oven, p.cake_plate);
            Assert.True(Cam == p.layering_view && !bottle.bottleSelected);
            Assert.Equal("third", s.Objectives.ObjectiveText.text);
        }
    }

    [Fact]
    public void ThreeToppingsAndCandlesLetTheWifeFollowToTheTableAndTheLevelIsDone()
    {
        using (var s = new Scene())
        {
            new GameObject("CamPosition1");
            new GameObject("Jump Indicator");
            Scene.Add<celebrate_valentine>("Level");
            decorate_cake cake = Obj("cake").AddComponent<decorate_cake>();
            cake.mat = new[] { new Material(), new Material(), new Material() };
            GameObject[] layers = { cake.L1 = Off("L1"), cake.L2 = Off("L2"), cake.L3 = Off("L3") };
            foreach (GameObject l in layers) l.AddComponent<MeshRenderer>();
            cake.candles = Off("candles");
            GameObject wife = cake.wife = Walker("wife", 5);
            touch_bottle[] bottles = Array.ConvertAll(new[] { "BLUE", "PINK", "YELLOW" }, c => Obj(c + "_bottle_toppings", 0, 0, true, "glow").AddComponent<touch_bottle>());
            bottles[1].GetComponent<BoxCollider>().enabled = false;
            levelend end = Obj("surprise").AddComponent<levelend>();
            end.table = Obj("table_decor_cake", 0, 4, true, "glow").transform;
            Scene.Add<follow_Husband_surprise>("Follow").wife = wife;
            EngineHost.Frame();
            // The second click on BLUE must not add another layer: L2 stays off, and only PINK's
            // collider has been enabled.
            bottles[0].SendMessage("OnMouseDown");
            bottles[0].SendMessage("OnMouseDown");
            Assert.True(bottles[1].GetComponent<BoxCollider>().enabled && !cake.L2.activeSelf);
            bottles[1].SendMessage("OnMouseDown");
            bottles[2].SendMessage("OnMouseDown");
            // Layer i ends with mat[i], so the three toppings map to the layers in click order.
            for (int i = 0; i < 3; i++) Assert.Same(cake.mat[i], layers[i].GetComponent<Renderer>().material);
            Assert.True(cake.CompareTag("PickupItem") && Kid(end.table.gameObject));
            cake.lightCandles();
            s.Use(wife);
            Assert.Equal("Hey! Honey Happy Valentines, Come with Me", s.Tutorial.DialogText.text);
            // After 4 s the dialog is closed, the wife has stopped walking, and she stands at the
            // player's position.
            EngineHost.Run(4);
            Assert.False(s.Tutorial.Dialog.activeSelf || wife.GetComponent<Animator>().GetBool("Walk"));
            Assert.Equal(s.Player.transform.position, wife.transform.position);
            // The player's collider entering the surprise trigger starts the ending; 2 s later the
            // level is done, the candles are lit and the wife is at the table.
            end.SendMessage("OnTriggerEnter", s.Player.GetComponent<Collider>());
            EngineHost.Run(2);
            Assert.True(s.Done && cake.candles.activeSelf);
            Assert.Equal(end.table.position, wife.transform.position);
        }
    }

    [Fact]
    public void CuttingTheCakeHoldsTheHandOnItThenIsDoneAboutFiveSecondsIn()
    {
        using (var s = new Scene())
        {
            new GameObject("MissionTypeWriter(Clone)");
            cut_cake cut = s.Player.AddComponent<cut_cake>();
            cut.cake_pos = Pt("cake_pos", 2, 1);
            Animator anim = s.Player.GetComponent<Animator>();
            // At 1.5 s the gameplay UI is hidden and the left hand is held on cake_pos at full
            // weight; 0.6 s later the weight is back to 0.
            EngineHost.Run(1.5f);
            Assert.False(s.Refs.GamePlayUI.activeSelf);
            Assert.Equal((cut.cake_pos.position, 1f), (anim.GetIKPosition(AvatarIKGoal.LeftHand), anim.GetIKPositionWeight(AvatarIKGoal.LeftHand)));
            EngineHost.Run(0.6f);
            Assert.Equal(0, anim.GetIKPositionWeight(AvatarIKGoal.LeftHand));
            // Completion is bracketed between 4.9 and 5.1 s after the start.
            EngineHost.Run(2.8f);
            Assert.False(s.Quest.isTaskEnded);
            EngineHost.Run(0.2f);
            Assert.True(s.Done);
        }
    }
}
