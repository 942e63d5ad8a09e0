// Stand-in for the engine's rendering types (particles, lights, renderers, materials, textures): a plain version written from what src/ calls.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Light : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Texture cookie;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material mat;
        /// <summary>
        /// On first read this creates a new empty Material, unlike Unity, which returns a copy of
        /// the renderer's shared material.
        /// </summary>
        public Material material { get { if (mat == null) mat = new Material(); return mat; } set { mat = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Cubemap : Texture { }

    public class Sprite : Object { }

    // Pixels are stored row by row from the bottom, as the engine indexes them.
    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel = 0)
        {
            Color[] block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
            return block;
        }
        public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel = 0)
        {
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
        }
        /// <summary>
        /// Empty here; in Unity it uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }
    }
}
