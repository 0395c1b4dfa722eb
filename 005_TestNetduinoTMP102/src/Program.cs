/*
 * Reads the TMP102 sensor in an endless loop, printing each Celsius reading to the debug output
 * about once per second.
 */
using System.Threading;
using Microsoft.SPOT;
using Microtoolskit.Hardware.Sensors;

namespace TestNetduinoTMP102
{
    public class Program
    {
        public static void Main()
        {
            TMP102 tmp = new TMP102(TMP102.ADD0.Zero, 100);
            tmp.Init();
            while (true)
            {
                float temp = tmp.ReadAsCelcius();
                // The "F1" format keeps one decimal place, so a reading of 23.46 prints as
                // "Temperature:23.5".
                Debug.Print("Temperature:" + temp.ToString("F1"));
                Thread.Sleep(1000);
            }
        }
    }
}
