/*
 * Animates a red circle bouncing around a 320x240 bitmap, stepping it each frame, reversing at the
 * edges and redrawing every 50 ms.
 */
using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Presentation;
using Microsoft.SPOT.Presentation.Media;

namespace Graphics
{
    public class Program
    {
        public static void Main()
        {
            int x = 100;
            int y = 100;

            int xChange = 4;
            int yChange = 6;

            Bitmap bitmap = new Bitmap(320, 240);

            while (true)
            {
                x += xChange;
                y += yChange;

                // The check runs after moving, so the circle can overshoot by one step: x reaches
                // 324, then xChange flips to -4.
                if (x < 0 || x > bitmap.Width)
                    xChange *= -1;

                if (y < 0 || y > bitmap.Height)
                    yChange *= -1;

                // Clearing first stops earlier frames leaving a trail.
                bitmap.Clear();

                bitmap.DrawEllipse(ColorUtility.ColorFromRGB(250, 0, 0), x, y, 8, 8);
                bitmap.Flush();

                Thread.Sleep(50);
            }
        }
    }
}
