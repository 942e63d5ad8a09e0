using System.Reflection;
using UnityEngine;
using Xunit;

// Editor-set fields, UI objects and a position check.
static class TestHelpers
{
    // A field the editor would set.
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

    public static void Near(Vector3 expected, Vector3 actual) => Assert.True(SceneHelpers.Near(expected, actual), actual.ToString());

    // A UI object with a T, under parent when given.
    public static T Ui<T>(string name, Component parent = null) where T : Component
    {
        var c = Scene.Ui(name).AddComponent<T>();
        if (parent) c.transform.SetParent(parent.transform, false);
        return c;
    }
}
