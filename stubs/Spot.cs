// Stand-in for Microsoft.SPOT of the .NET Micro Framework 4.3: Debug.Print writes to standard
// output, and the bitmap prints one line for each drawing call instead of drawing on a screen.
using System;
using System.Resources;
using Microsoft.SPOT.Presentation.Media;

namespace Microsoft.SPOT
{
    public static class Debug
    {
        public static void Print(string text)
        {
            Console.WriteLine(text);
        }
    }

    public class Font
    {
        internal readonly string Name;

        internal Font(string name)
        {
            Name = name;
        }
    }

    public static class ResourceUtility
    {
        /// <summary>The resource named as id is; a byte[] resource is a font of that name.</summary>
        public static object GetObject(ResourceManager rm, Enum id)
        {
            object resource = rm.GetObject(id.ToString());
            return resource is byte[] ? new Font(id.ToString()) : resource;
        }
    }

    public class Bitmap
    {
        public readonly int Width;
        public readonly int Height;

        public Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public void DrawText(string text, Font font, Color color, int x, int y)
        {
            Console.WriteLine("Bitmap DrawText \"" + text + "\" " + font.Name + " " + Colors(color) + " at " + x + "," + y);
        }

        public void DrawEllipse(Color colorOutline, int x, int y, int xRadius, int yRadius)
        {
            Console.WriteLine("Bitmap DrawEllipse " + Colors(colorOutline) + " at " + x + "," + y + " radius " + xRadius + "," + yRadius);
        }

        public void Clear()
        {
            Console.WriteLine("Bitmap Clear");
        }

        public void Flush()
        {
            Console.WriteLine("Bitmap Flush");
        }

        static string Colors(Color color)
        {
            return "#" + ((uint)color).ToString("X6");
        }
    }
}

namespace Microsoft.SPOT.Presentation.Media
{
    /// <summary>0xRRGGBB.</summary>
    public enum Color : uint
    {
    }

    public static class ColorUtility
    {
        public static Color ColorFromRGB(byte r, byte g, byte b)
        {
            return (Color)((uint)r << 16 | (uint)g << 8 | b);
        }
    }
}
