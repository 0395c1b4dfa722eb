/*
 * Draws the word in red at (10,10) on a 320x240 bitmap, using a font loaded from embedded
 * resources, then shows it on the display.
 */
using Microsoft.SPOT;
using Microsoft.SPOT.Presentation.Media;

using Fonts;

namespace Fonts
{
    public class Program
    {
        public static void Main()
        {
            Bitmap monOjetBitmap = new Bitmap(320, 240);

            Font f = Resources.GetFont(Resources.FontResources.PerpetuaOblique);

            monOjetBitmap.DrawText("Bonjour", f, ColorUtility.ColorFromRGB(250, 0, 0), 10, 10);

            // Nothing reaches the screen until Flush copies the bitmap out.
            monOjetBitmap.Flush();

            // Spins forever so Main never returns.
            while (true)
            {
            }
        }
        
    }
}
