// Stand-in for the standard assets' CrossPlatformInputManager: a plain table of named axes that the on-screen stick (here the host) sets.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) { float v; axes.TryGetValue(name, out v); return v; }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void SetAxisZero(string name) { axes[name] = 0f; }
    }
}
