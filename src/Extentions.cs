/*
 * Extension methods that copy another transform's world pose; scale is left unchanged.
 */
using UnityEngine;

public static class Extentions
{
    // Copies world position and rotation.
    public static void CopyTransform(this Transform transform, Transform from)
    {
        transform.position = from.position;
        transform.rotation = from.rotation;
    }

    /// <summary>
    /// Forwards to the Transform overload through the object's transform.
    /// </summary>
    public static void CopyTransform(this GameObject gameObject, Transform from)
    {
        gameObject.transform.CopyTransform(from);
    }
}
