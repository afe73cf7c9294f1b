// Stand-in for the engine's Texture, Texture2D and Sprite: sizes and, for Texture2D, a real pixel array.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        int w;
        int h;
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            w = width;
            h = height;
            pixels = new Color[width * height];
        }

        public override int width
        {
            get { return w; }
            set { throw new InvalidOperationException("A Texture2D's width cannot be set."); }
        }

        public override int height
        {
            get { return h; }
            set { throw new InvalidOperationException("A Texture2D's height cannot be set."); }
        }

        // Row by row from the bottom left, width * height colors.
        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length < w * h)
                throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, pixels, w * h);
        }

        // Uploading to the graphics card: nothing to do here.
        public void Apply()
        {
        }
    }

    public sealed class Sprite : Object
    {
    }
}
