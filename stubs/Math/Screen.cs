// Stand-in for the engine's Screen: a plain version; the host may set its size.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }
}
