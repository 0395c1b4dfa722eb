/*
 * Reads the temperature sensor about once a second and shows the reading on a serial LCD, looping
 * forever after both devices are initialized.
 */
using System.IO.Ports;
using ToolBoxes;
using Microtoolskit.Hardware.Sensors;

namespace Incubateur
{
    public class Program
    {
        public static void Main ()
        {
            // Init Sensors and actuators
            TMP102 tempSensor = new TMP102 (TMP102.ADD0.GND, 100);
            ELCD162 LCD = new ELCD162 ("COM2", 19200, Parity.None, 8, StopBits.One);
            tempSensor.Init ();
            LCD.Init ();
            double temp = 0;

            LCD.ClearScreen ();
            LCD.CursorOff ();

            while (true)
            {
                temp = tempSensor.ReadAsCelcius ();
                // Clearing first keeps the last reading's characters off the screen.
                LCD.ClearScreen ();
                // "F1" rounds to one decimal, so 21.46 shows as "T = 21.5C".
                LCD.PutString ("T = " + temp.ToString ("F1") + "C");
                System.Threading.Thread.Sleep (1000);
            }
        }
    }
}
