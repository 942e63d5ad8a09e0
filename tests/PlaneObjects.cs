/*
 * Small builders for test objects laid out on the x/z plane: colliders, hidden children and
 * navigation parts, plus readers for a child's active flag and the camera's follow target.
 */
using UnityEngine;

// Scene objects placed on the x/z plane.
static class PlaneObjects
{
    // An object with a box collider and inactive children.
    public static GameObject Obj(string name, float x = 0, float z = 0, bool active = true, params string[] children)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, 0, z);
        go.AddComponent<BoxCollider>();
        foreach (string c in children) Scene.Child(go, c).SetActive(false);
        // Activation comes after the children are made, so an inactive object still gets its
        // hidden children.
        go.SetActive(active);
        return go;
    }

    public static GameObject Off(string name, params string[] children) => Obj(name, 0, 0, false, children);

    public static Transform Pt(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        Transform t = (parent ? Scene.Child(parent, name) : new GameObject(name)).transform;
        // Unlike Obj, x and y set the local position, relative to the parent when one is given.
        t.localPosition = new Vector3(x, y, 0);
        return t;
    }

    public static bool Kid(GameObject go, int i = 0) => go.transform.GetChild(i).gameObject.activeSelf;

    /// <summary>
    /// Throws when no SmoothFollow is in the scene.
    /// </summary>
    public static Transform Cam => Object.FindObjectOfType<SmoothFollow>().target;

    public static GameObject Walker(string name, float x, float z = 0)
    {
        GameObject go = Obj(name, x, z);
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<Animator>();
        return go;
    }
}
