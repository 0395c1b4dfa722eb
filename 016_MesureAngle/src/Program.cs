/*
 * Reads a potentiometer on analog channel 5 every half second, scales the raw reading to an angle
 * of up to 270 degrees, and shows it on a serial LCD and the debug output.
 */
using System.Threading;
using System.IO.Ports;

using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using Microtoolskit.Hardware;
using Microtoolskit.Hardware.Sensors;
using ToolBoxes;

namespace MesureAngle
{
    public class Program
    {
        public static void Main()
        {

            int analogValue = 0;
            int degrangle = 0;

            AnalogInput potar = new AnalogInput(Cpu.AnalogChannel.ANALOG_5);   

            ELCD162 Lcd = new ELCD162("COM2", 19200, Parity.None, 8, StopBits.One);   //Serial port for the LCD (COM2)
            Lcd.Init();
            Lcd.ClearScreen();
            Lcd.CursorOff();

            while (true)
            {
                analogValue = potar.ReadRaw();
                // Multiplying before dividing keeps integer precision; for example, raw 2048 gives
                // 270*2048/4096 = 135 degrees.
                degrangle = 270 * analogValue / 4096;

                // Print on debug output and LCD display
                Lcd.ClearScreen();
                Lcd.PutString("Angle= " + degrangle.ToString() + "deg");
                Debug.Print("N= "+analogValue.ToString()+"    "+degrangle.ToString()+"°");

                // Sets the refresh rate at about two updates per second.
                Thread.Sleep(500);
            }

        }
    }
}
