/*
 * Clears snow from the area's texture at the tool's position and reports the fraction cleared on
 * the FillBarFlies image. Snow is measured as the sum of pixel alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class CleanerTool : MonoBehaviour
{
    public Renderer snowArea;
    public Vector2 areaSize = new Vector2(10, 10);
    public Vector2 size = new Vector2(20, 20);
    public float hardness = 1;
    float fullSnow;

    public void ShovelClean()
    {
        Texture2D texture = (Texture2D)snowArea.material.mainTexture;
        Vector3 offset = transform.position - snowArea.transform.position;
        // Maps the tool's offset from the area centre to pixel coordinates. For example, offset x
        // 2.5 with areaSize.x 10 and a width of 512 gives (0.25 + 0.5) × 512 = 384.
        Vector2 position = new Vector2((offset.x / areaSize.x + 0.5f) * texture.width, (offset.z / areaSize.y + 0.5f) * texture.height);
        // The total is measured once, on the first call, before anything has been cleared.
        if (fullSnow == 0)
            fullSnow = Snow(texture);
        Cleaner.ShovelClean(texture, texture, position, size, hardness);
        texture.Apply();
        // The fill is 1 minus remaining over initial; alpha falling from 1000 to 250 gives 0.75.
        GameObject.Find("FillBarFlies").GetComponent<Image>().fillAmount = 1 - Snow(texture) / fullSnow;
    }

    float Snow(Texture2D texture)
    {
        float sum = 0;
        foreach (Color c in texture.GetPixels(0, 0, texture.width, texture.height, 0))
            sum += c.a;
        return sum;
    }
}
