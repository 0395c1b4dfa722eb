/*
 * Reads an MLX90614 sensor in an endless loop, printing two temperatures in Celsius, each to one
 * decimal place, to the debug output about every half second.
 */
using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;

namespace NetduinoMLX90614
{
    public class Program
    {
        public static void Main()
        {
            // One sensor object is created before the loop and reused for every reading.
            Microtoolskit.Hardware.Sensors.MLX90614 MLX90614 = new Microtoolskit.Hardware.Sensors.MLX90614(0x5A, 50);

            while (true)
            {
                Debug.Print("Température Air = " + MLX90614.Read_TA_AsCelcius().ToString("F1") + " °C");
                Debug.Print("Température IR = " + MLX90614.Read_Tobj_AsCelcius().ToString("F1") + " °C");
                Debug.Print("---------------------");
                // The pause comes after the reads and prints, so each pass takes 500 ms plus the
                // time they take.
                Thread.Sleep(500);
            }
        }
    }
}
