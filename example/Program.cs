/*
 * Builds every object the scene needs and fills each field its components read before the first
 * EngineHost.Frame. Hidden panels then serve as progress flags: AntennaUI.activeSelf ends the
 * held-button loop, and TVImage and QuestSystem's flags give the result. The exit code is 0 only
 * for a completed quest with no recorded engine errors.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Does the engine's part for the antenna level: builds the scene's objects, presses the HUD's
// buttons through MenuItemInteraction and runs frames, printing the signal bar and the outcome.
static class Program
{
    static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        // Unity's null check skips parenting when parent is null. Passing false keeps the new
        // object's local position and rotation, so the child sits on its parent instead of keeping
        // its world pose.
        if (parent) go.transform.SetParent(parent, false);
        return go;
    }

    static void Main()
    {
        GameObject player = Make("Player");
        // The tag lets GameObject.FindWithTag("Player") in components such as Level7Manager and
        // PlayerSnowBall find this object.
        player.tag = "Player";
        player.AddComponent<Animator>();
        player.AddComponent<CharacterController>();
        player.AddComponent<PlayerController>();
        player.AddComponent<CharacterIK>();
        player.AddComponent<InteractionManager>();
        Make("CameraFollow", player.transform);
        Make("CameraHit", player.transform);

        GameObject hud = Make("GamePlayUI", null, typeof(Canvas));
        References refs = hud.AddComponent<References>();
        refs.GamePlayUI = hud;
        refs.Use = Make("Use", hud.transform, typeof(Image));
        refs.walkButton = Make("Walk", hud.transform, typeof(Image));
        refs.runButton = Make("Run", hud.transform, typeof(Image));
        refs.AntennaUI = Make("AntennaUI", hud.transform);
        refs.AntennaTutorial = Make("AntennaTutorial", hud.transform);
        refs.SignalFillImage = Make("SignalBar", refs.AntennaUI.transform).AddComponent<Image>();
        // Both start hidden. The held-button loop below reads AntennaUI.activeSelf to tell when
        // the antenna step has ended.
        refs.AntennaUI.SetActive(false);
        refs.AntennaTutorial.SetActive(false);

        GameObject managers = Make("Managers");
        TutorialManager tutorial = managers.AddComponent<TutorialManager>();
        tutorial.Dialog = Make("Dialog", hud.transform);
        tutorial.DialogText = Make("Text", Make("Box", tutorial.Dialog.transform).transform).AddComponent<Text>();
        ObjectiveManager objectives = managers.AddComponent<ObjectiveManager>();
        objectives.Objective = Make("Objective", hud.transform);
        objectives.ObjectiveText = objectives.Objective.AddComponent<Text>();
        // ObjectiveManager shows index 0 on Start, and each NextObjective moves one index further,
        // so these two strings allow exactly one advance.
        objectives.objectives = new[] { "Climb up to the antenna", "Turn the antenna for a clear signal" };
        QuestSystem quest = managers.AddComponent<QuestSystem>();
        quest.levelCompletePanel = Make("LevelComplete", hud.transform);
        // Starts hidden; QuestSystem.TaskComplete(true) activates it.
        quest.levelCompletePanel.SetActive(false);
        managers.AddComponent<AudioSource>();
        managers.AddComponent<AudioSource>();
        managers.AddComponent<SoundManager>();
        managers.AddComponent<GAManager>();
        MenuItemInteraction menu = managers.AddComponent<MenuItemInteraction>();
        managers.AddComponent<EventSystem>();

        GameObject camera = Make("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        // SmoothFollow is given the ProtectFromWall that sits on the same camera object.
        camera.AddComponent<SmoothFollow>().protectFromWall = camera.AddComponent<ProtectFromWall>();

        GameObject level = Make("Level3");
        Level3_FixAntenna antennaLevel = level.AddComponent<Level3_FixAntenna>();
        LevelTargets targets = level.AddComponent<LevelTargets>();
        // QuestSystem.Start calls LevelTargets.EnableTarget, which activates targets[0], so this
        // array needs at least one entry.
        targets.targets = new[] { Make("AntennaTarget") };
        antennaLevel.startPos = Make("StartPos").transform;
        antennaLevel.AntennaPos = Make("AntennaPos").transform;
        antennaLevel.AntennaPos.position = new Vector3(0, 6, 0);
        antennaLevel.AntennaCam = Make("AntennaCam").transform;
        antennaLevel.left = Make("LeftHandTarget").transform;
        antennaLevel.right = Make("RightHandTarget").transform;
        antennaLevel.TVImage = Make("TVImage");
        antennaLevel.TVImage.SetActive(false);
        antennaLevel.Antenna = Make("Antenna").transform;
        antennaLevel.Antenna.eulerAngles = new Vector3(85, 90, 0);
        antennaLevel.AntennaTarget = Make("SignalDirection").transform;
        antennaLevel.AntennaTarget.eulerAngles = new Vector3(0, 180, 0);

        // ObjectiveText.text is set only by ObjectiveManager.ShowObjective, so the next line
        // prints objectives[0] once that component's Start has run.
        EngineHost.Frame();
        Console.WriteLine("Objective: " + objectives.ObjectiveText.text);

        // The player walks to the ladder and up to the top, pressing Use at each.
        foreach (string spot in new[] { "AntennaLadder", "AntennaTop" })
        {
            GameObject use = Make(spot);
            // InteractionManager takes an entered object as ToUse only when it carries the UseItem
            // tag.
            use.tag = "UseItem";
            // SendMessage calls InteractionManager's private OnTriggerEnter by name with the new
            // collider, which stores the object as ToUse and shows the Use button. No exit message
            // is sent, so the second spot simply overwrites the first.
            player.SendMessage("OnTriggerEnter", use.AddComponent<BoxCollider>());
            Console.WriteLine("Use pressed at " + spot);
            menu.OnButtonPress("use");
            EngineHost.Run(1);
        }
        Console.WriteLine("Signal bar: " + refs.SignalFillImage.fillAmount.ToString("0.00"));

        // Holds the left button until the bar passes 0.96 and the antenna UI closes.
        menu.OnButtonPress("AntennaLeftDown");
        // Stops once AntennaUI is hidden, or after 40 steps of 0.25 when t reaches 10, so the loop
        // has a fixed upper bound.
        for (float t = 0; refs.AntennaUI.activeSelf && t < 10; t += 0.25f)
        {
            EngineHost.Run(0.25f);
            // The "0.00" format prints two decimals, so 0.5 prints as 0.50.
            Console.WriteLine("Signal bar: " + refs.SignalFillImage.fillAmount.ToString("0.00"));
        }
        // The button is released whether the loop ended because the UI closed or because the time
        // cap was reached.
        menu.OnButtonPress("AntennaLeftUp");

        EngineHost.Run(11);
        Console.WriteLine("TV image shown: " + antennaLevel.TVImage.activeSelf);
        // Both flags must be true; a failed TaskComplete sets isTaskEnded but leaves isComplete
        // false.
        Console.WriteLine(quest.isTaskEnded && quest.isComplete ? "Task completed" : "Task not completed");
        // Exit code 0 needs an empty EngineHost.Errors and a completed quest; any other case gives
        // 1.
        Environment.Exit(EngineHost.Errors.Count == 0 && quest.isComplete ? 0 : 1);
    }
}
