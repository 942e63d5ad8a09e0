/*
 * Builds a fresh test world in the shared EngineHost. The constructor clears it, then makes the
 * player with its components and named points, References and TutorialManager UI filled field by
 * field, the managers, the level's hidden target marker and the main camera. Tests act through Use
 * and Press, which feed the player's trigger and the menu's button handler as the HUD would, and
 * read the outcome through Done and Lost. Dispose fails the test on any recorded engine error and
 * clears the scene again. Because every Scene clears the one shared scene, the assembly disables
 * parallel test runs.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds in code what a level's scene holds: the player, the HUD's References, the managers and
// the camera. Each test starts from a cleared engine scene.
public class Scene : IDisposable
{
    public GameObject Player, Camera;
    public References Refs;
    public TutorialManager Tutorial;
    public ObjectiveManager Objectives;
    public QuestSystem Quest;
    public MenuItemInteraction Menu;
    public InteractionManager Interaction;

    public Scene()
    {
        EngineHost.Clear();
        UserPrefs.isSound = true;
        Player = new GameObject("Player") { tag = "Player" };
        Player.AddComponent<CharacterController>();
        Player.AddComponent<Animator>();
        Player.AddComponent<PlayerController>();
        Player.AddComponent<CharacterIK>();
        Interaction = Player.AddComponent<InteractionManager>();
        Player.AddComponent<HandPosition>().RightHand = Child(Player, "RightHand").transform;
        Player.AddComponent<TalkingBehaviour>();
        // Named points under the player; the story tests expect the camera to return to
        // CameraFollow.
        foreach (string name in new[] { "CameraFollow", "CameraHit", "GirlFollowPoint" }) Child(Player, name);

        Refs = new GameObject("References").AddComponent<References>();
        // Each public References field of type GameObject, Image or Text gets a new UI object
        // named after the field; fields of other types stay unset.
        foreach (FieldInfo f in typeof(References).GetFields())
        {
            if (f.FieldType == typeof(GameObject)) f.SetValue(Refs, Ui(f.Name));
            else if (f.FieldType == typeof(Image)) f.SetValue(Refs, Ui(f.Name).AddComponent<Image>());
            else if (f.FieldType == typeof(Text)) f.SetValue(Refs, Ui(f.Name).AddComponent<Text>());
        }
        // Extra components some tests read: the Fade and run button images, and the minimap's
        // CanvasGroup alpha.
        Refs.Fade.AddComponent<Image>();
        Refs.runButton.AddComponent<Image>();
        Refs.MiniMapUI.AddComponent<CanvasGroup>();

        GameObject managers = new GameObject("Managers");
        Tutorial = managers.AddComponent<TutorialManager>();
        // TutorialManager's GameObject fields are filled the same way.
        foreach (FieldInfo f in typeof(TutorialManager).GetFields()) if (f.FieldType == typeof(GameObject)) f.SetValue(Tutorial, Ui(f.Name));
        // The dialog text sits at Dialog/Box/Text. Dialog starts hidden, so SceneHelpers.Dialog
        // reads null until a line is shown.
        Tutorial.DialogText = Child(Child(Tutorial.Dialog, "Box"), "Text").AddComponent<Text>();
        Tutorial.Dialog.SetActive(false);
        Tutorial.FillBarFlies.AddComponent<Image>();
        Tutorial.FillBarFlies.SetActive(false);
        Objectives = managers.AddComponent<ObjectiveManager>();
        Objectives.Objective = Ui("Objective");
        Objectives.ObjectiveText = Objectives.Objective.AddComponent<Text>();
        Objectives.objectives = new[] { "first", "second", "third", "fourth", "fifth", "sixth" };
        Quest = managers.AddComponent<QuestSystem>();
        Quest.levelCompletePanel = Ui("LevelComplete");
        Quest.levelFailedPanel = Ui("LevelFailed");
        Quest.levelCompletePanel.SetActive(false);
        Quest.levelFailedPanel.SetActive(false);
        managers.AddComponent<AudioSource>();
        managers.AddComponent<AudioSource>();
        managers.AddComponent<SoundManager>();
        managers.AddComponent<GAManager>();
        Menu = managers.AddComponent<MenuItemInteraction>();
        managers.AddComponent<EventSystem>();
        // The level's one target marker, hidden at first; SceneHelpers.Level hands it to the
        // tests.
        GameObject marker = new GameObject("Marker");
        marker.SetActive(false);
        new GameObject("Level").AddComponent<LevelTargets>().targets = new[] { marker };

        Camera = new GameObject("Main Camera") { tag = "MainCamera" };
        Camera.AddComponent<Camera>();
        // SmoothFollow is wired to the camera's ProtectFromWall.
        Camera.AddComponent<SmoothFollow>().protectFromWall = Camera.AddComponent<ProtectFromWall>();
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // worldPositionStays false keeps the child's zero local position, so it sits on its
        // parent.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static GameObject Ui(string name) => new GameObject(name, typeof(RectTransform));

    public static T Add<T>(string name, Vector3 position = default) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        return go.AddComponent<T>();
    }

    // The player walks into a usable object's trigger and presses the HUD's Use button.
    public void Use(GameObject item)
    {
        // The item is tagged UseItem and given a BoxCollider only when it has no Collider, then
        // sent into the player's trigger.
        item.tag = "UseItem";
        Player.SendMessage("OnTriggerEnter", item.GetComponent<Collider>() ?? item.AddComponent<BoxCollider>());
        Press("use");
    }

    // The button the player taps is the EventSystem's selected object while its handler runs.
    public void Press(string button, GameObject selected = null)
    {
        // Without a selected object, a new UI object named after the button is selected.
        EventSystem.current.SetSelectedGameObject(selected ?? Ui(button));
        Menu.OnButtonPress(button);
    }

    /// <summary>
    /// Done and Lost both need the task ended; they differ only in isComplete.
    /// </summary>
    public bool Done => Quest.isTaskEnded && Quest.isComplete;
    public bool Lost => Quest.isTaskEnded && !Quest.isComplete;

    public void Dispose()
    {
        // Any error EngineHost recorded fails the test. If this throws, the clear below is
        // skipped, but the next Scene clears first.
        Assert.Empty(EngineHost.Errors);
        EngineHost.Clear();
    }
}
