using UnityEngine;

// Scene objects, the level under test and what the player, camera and dialog show.
static class SceneHelpers
{
    public static Transform At(string name, float x = 0, float y = 0, float z = 0)
    {
        Transform t = new GameObject(name).transform;
        t.position = new Vector3(x, y, z);
        return t;
    }

    public static GameObject Off(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    // The level's component, beside the scene's LevelTargets and its one target marker.
    public static T Level<T>(out GameObject marker) where T : Component
    {
        LevelTargets targets = Object.FindObjectOfType<LevelTargets>();
        marker = targets.targets[0];
        return targets.gameObject.AddComponent<T>();
    }

    public static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 1e-3f;
    public static bool PlayerAt(this Scene s, Transform t) => Near(t.position, s.Player.transform.position);
    public static bool Busy(this Scene s) => s.Player.GetComponent<PlayerController>().isBusy;
    public static Transform Follow(this Scene s) => s.Camera.GetComponent<SmoothFollow>().target;
    public static string Dialog(this Scene s) => s.Tutorial.Dialog.activeSelf ? s.Tutorial.DialogText.text : null;
}
