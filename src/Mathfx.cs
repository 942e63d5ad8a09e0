using UnityEngine;

public static class Mathfx
{
    /// <summary>
    /// The point of segment ab nearest p.
    /// </summary>
    public static Vector2 NearestPointStrict(Vector2 a, Vector2 b, Vector2 p)
    {
        Vector2 ab = b - a;
        float length2 = ab.sqrMagnitude;
        if (length2 == 0)
            return a;
        return a + ab * Mathf.Clamp01(Vector2.Dot(p - a, ab) / length2);
    }

    /// <summary>
    /// 1 at distance 0, falling smoothly to about 0.01 at radius and towards 0 beyond.
    /// </summary>
    public static float GaussFalloff(float distance, float radius)
    {
        float x = distance / radius;
        return Mathf.Clamp01((float)System.Math.Exp(-4.6f * x * x));
    }
}
