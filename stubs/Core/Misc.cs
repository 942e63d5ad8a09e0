// Stand-in for the engine's Debug, Gizmos, Resources, TextAsset and script attributes: plain versions written from what src/ calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which shows the line in the Scene view for the
        /// given duration; DrawRay below is empty in the same way.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0) { }
    }

    public static class Gizmos
    {
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() => text;
    }

    // Load: a text file under the build output's Resources/ is a TextAsset; any other path a blank placeholder GameObject (not in the scene).
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out Object o)) return o;
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path), dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            if (Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir, file + ".*"))
                    if (!f.EndsWith(".meta")) { o = new TextAsset(File.ReadAllText(f)) { name = file }; break; }
            // When no file matches, this stub returns a new placeholder GameObject, unlike Unity,
            // whose Resources.Load returns null for a missing asset.
            if (o == null) o = new GameObject(file, false);
            cache[path] = o;
            return o;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public abstract class PropertyAttribute : Attribute { }
    /// <summary>
    /// The bounds are ignored here; Unity keeps them in the attribute's public min and max fields.
    /// </summary>
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
