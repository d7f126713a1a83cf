// Stand-in for the EnsoulSharp platform and the game: the renderer. It prints what it is asked to draw.
using System;
using SharpDX;
using SharpDX.Direct3D9;
using EnsoulSharp.SDK.Rendering.Caches;

namespace SharpDX.Direct3D9
{
    public enum FontPrecision { Default }

    public enum FontQuality { ClearType }
}

namespace EnsoulSharp.SDK.Rendering
{
    public static class TextRender
    {
        public static FontCache CreateFont(FontCache.DrawFontDescription description) => new FontCache(description);
    }

    public static class CircleRender
    {
        /// <summary>
        /// Prints the center and radius and ignores color and width, where the platform draws the
        /// circle.
        /// </summary>
        public static void Draw(Vector3 center, float radius, Color color, int width = 1) =>
            Host.Print($"circle {center.X:0} {center.Y:0} r={radius:0}");
    }
}

namespace EnsoulSharp.SDK.Rendering.Caches
{
    public class FontCache
    {
        public FontCache(DrawFontDescription description)
        {
        }

        public void Draw(string text, Vector2 position, System.Drawing.Color color) =>
            Host.Print($"text {position.X:0} {position.Y:0} {text}");

        public enum DrawFontWeight { Light }

        public struct DrawFontDescription
        {
            public string FaceName;

            public int Height;

            public DrawFontWeight Weight;

            public FontPrecision OutputPrecision;

            public FontQuality Quality;
        }
    }
}
