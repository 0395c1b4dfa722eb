/*
 * Samples an analog voltage once per second, maps it to one of eight 45-degree angles, and shows
 * the angle on a serial LCD and in the debug output.
 */
using System.IO.Ports;
using System.Threading;

using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using ToolBoxes;

namespace NetduinoGirouette
{
    public class Program
    {
        public static void Main()
        {
            // declarations
            int angle = 0;
            AnalogInput analogInput = new AnalogInput(Cpu.AnalogChannel.ANALOG_0);
            // With Scale set to 3.3, Read returns a value from 0 to 3.3, which is the range the
            // thresholds below use.
            analogInput.Scale = 3.3;
            ELCD162 lcd = new ELCD162("COM2", 19200, Parity.None, 8, StopBits.One);
            lcd.Init();
            lcd.ClearScreen();


            while (true)
            {
                double tension = analogInput.Read();
                // The bands are not in angle order: a reading of 1.5 falls in 1.21 to 1.76 and
                // gives 45. Any reading from 2.95 up, or below zero, gives 270.
                if (tension >= 0 &&  tension < 0.45)
                    angle = 90;
                else if (tension >= 0.45 && tension < 0.76)
                    angle = 135;
                else if (tension >= 0.76 && tension < 1.21)
                    angle = 180;
                else if (tension >= 1.21 && tension < 1.76)
                    angle = 45;
                else if (tension >= 1.76 && tension < 2.28)
                    angle = 225;
                else if (tension >= 2.28 && tension < 2.7)
                    angle = 0;
                else if (tension >= 2.7 && tension < 2.95)
                    angle = 315;
                else angle = 270;

                lcd.ClearScreen();
                lcd.PutString("Angle="+angle+"deg");
                Debug.Print("Tension = " + tension.ToString("N2") + "  Angle= " + angle);
                // The one-second sleep sets how often the input is sampled and the display is
                // refreshed.
                Thread.Sleep(1000);
            }
        }
    }
}
