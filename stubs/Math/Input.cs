// Stand-in for the engine's Input: a plain version written from what src/ calls; the host sets its state.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }
}
