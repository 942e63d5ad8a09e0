/*
 * Erases paint from a texture's pixel array along a stroke. The box around the stroke is expanded
 * by the brush size and clamped to the texture, that block is read, each pixel centre is weighted
 * by its distance to the stroke, and the block is written back. SetPixels changes only the CPU
 * copy, so the caller must apply the texture for changes to show.
 */
using UnityEngine;

public class Cleaner
{
    private static Texture2D tex1;
    /// <summary>
    /// Box example: from (10,10), to (20,12), rad 3 gives x 7–23 and y 7–15, so a 16×8 block.
    /// Fractional bounds are truncated by the int casts.
    /// </summary>
    public static Texture2D TowelClean(Texture2D texture, Vector2 from, Vector2 to, float rad, float hardness)
    {
        float d_y = Mathf.Clamp(Mathf.Min(from.y, to.y) - rad, 0, texture.height);
        float d_x = Mathf.Clamp(Mathf.Min(from.x, to.x) - rad, 0, texture.width);
        float u_y = Mathf.Clamp(Mathf.Max(from.y, to.y) + rad, 0, texture.height);
        float u_x = Mathf.Clamp(Mathf.Max(from.x, to.x) + rad, 0, texture.width);
        float ran_x = u_x - d_x;
        float ran_y = u_y - d_y;
        // The cutoff is squared so that it can be compared with the squared distance without a
        // square root per pixel.
        float rad2 = (rad + 1) * (rad + 1);
        Color[] data = texture.GetPixels((int)d_x, (int)d_y, (int)ran_x, (int)ran_y, 0);
        Vector2 start_pos = new Vector2(d_x, d_y);
        for (int y = 0; y < (int)ran_y; y++)
        {
            for (int x = 0; x < (int)ran_x; x++)
            {
                Vector2 curr = new Vector2(x, y) + start_pos;
                // Distances are taken from pixel centres, hence the half-pixel offset.
                Vector2 curr_center = curr + new Vector2(.5f, .5f);
                float dist = (curr_center - Mathfx.NearestPointStrict(from, to, curr_center)).sqrMagnitude;
                if (dist > rad2) continue;
                dist = Mathfx.GaussFalloff(Mathf.Sqrt(dist), rad) * hardness;
                // The pixel blends toward fully transparent black by the weight, and Color.Lerp
                // clamps the weight at 1. The data array is row-major with width ran_x.
                data[y * (int)ran_x + x] = dist > 0 ? Color.Lerp(data[y * (int)ran_x + x], Color.black * 0, dist) : data[y * (int)ran_x + x];
            }
        }
        texture.SetPixels((int)start_pos.x, (int)start_pos.y, (int)ran_x, (int)ran_y, data);
        return texture;
    }
    public static Texture2D ScraperClean(Texture2D texture, Texture2D ref_texture, Vector2 from, Vector2 to, Vector2 size, float hardness)
    {

        float d_y = Mathf.Clamp(Mathf.Min(from.y, to.y) - size.y, 0, texture.height);
        float d_x = Mathf.Clamp(Mathf.Min(from.x, to.x) - size.x, 0, texture.width);
        float u_y = Mathf.Clamp(Mathf.Max(from.y, to.y) + size.y, 0, texture.height);
        float u_x = Mathf.Clamp(Mathf.Max(from.x, to.x) + size.x, 0, texture.width);
        float ran_x = u_x - d_x;
        float ran_y = u_y - d_y;
        // The cutoff here is the product of the two padded extents rather than a square.
        float rad2 = (size.x + 1) * (size.y + 1);
        Color[] data = texture.GetPixels((int)d_x, (int)d_y, (int)ran_x, (int)ran_y, 0);
        Color[] ref_data = ref_texture.GetPixels((int)d_x, (int)d_y, (int)ran_x, (int)ran_y, 0);
        Vector2 start_pos = new Vector2(d_x, d_y);
        for (int y = 0; y < (int)ran_y; y++)
        {
            for (int x = 0; x < (int)ran_x; x++)
            {
                Vector2 curr = new Vector2(x, y) + start_pos;
                Vector2 curr_center = curr + new Vector2(.5f, .5f);
                float dist = (curr_center - Mathfx.NearestPointStrict(from, to, curr_center)).sqrMagnitude;
                if (dist > rad2) continue;
                dist = Mathfx.GaussFalloff(Mathf.Sqrt(dist), size.y) * hardness;
                // Colour is kept and alpha is replaced with 0.45 times the reference texture's
                // alpha at the same pixel. The reference must therefore cover the same region as
                // the texture.
                data[y * (int)ran_x + x] = dist > 0 ? new Color(data[y * (int)ran_x + x].r, data[y * (int)ran_x + x].g, data[y * (int)ran_x + x].b, .45f * ref_data[y * (int)ran_x + x].a) : data[y * (int)ran_x + x];
            }
        }
        texture.SetPixels((int)start_pos.x, (int)start_pos.y, (int)ran_x, (int)ran_y, data);
        return texture;
    }

    /// <summary>
    /// Works around a single point with no cutoff: every pixel in the box is blended by its falloff
    /// weight, and ref_texture is read but the blend does not use it.
    /// </summary>
    public static Texture2D ShovelClean(Texture2D texture, Texture2D ref_texture, Vector2 position, Vector2 size, float hardness)
    {
        float d_y = Mathf.Clamp(position.y - size.y, 0, texture.height);
        float d_x = Mathf.Clamp(position.x - size.x, 0, texture.width);
        float u_y = Mathf.Clamp(position.y + size.y, 0, texture.height);
        float u_x = Mathf.Clamp(position.x + size.x, 0, texture.width);
        float ran_x = u_x - d_x;
        float ran_y = u_y - d_y;
        Color[] data = texture.GetPixels((int)d_x, (int)d_y, (int)ran_x, (int)ran_y, 0);
        Color[] ref_data = ref_texture.GetPixels((int)d_x, (int)d_y, (int)ran_x, (int)ran_y, 0);
        Vector2 start_pos = new Vector2(d_x, d_y);
        for (int y = 0; y < (int)ran_y; y++)
        {
            for (int x = 0; x < (int)ran_x; x++)
            {
                Vector2 curr = new Vector2(x, y) + start_pos;
                Vector2 curr_center = curr + new Vector2(.5f, .5f);
                float dist = (curr_center - position).sqrMagnitude;
                dist = Mathfx.GaussFalloff(Mathf.Sqrt(dist), size.y) * hardness;
                data[y * (int)ran_x + x] = Color.Lerp(data[y * (int)ran_x + x], Color.black * 0, dist);
            }
        }
        texture.SetPixels((int)start_pos.x, (int)start_pos.y, (int)ran_x, (int)ran_y, data);
        return texture;
    }
}
