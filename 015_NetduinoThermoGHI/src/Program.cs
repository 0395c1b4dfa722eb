/*
 * Polls an analog input about once a second, converts its raw count linearly to degrees Celsius,
 * and writes the value both to the debug output and to a serial character display that is set up
 * once before the loop.
 */
using System.Threading;
using System.IO.Ports;
using Microsoft.SPOT; // for debug.print()
using Microsoft.SPOT.Hardware;
using ToolBoxes;

namespace NetduinoThermoGHI
{
    public class Program
    {
        public static void Main()
        {
            int n;
            double T;
            AnalogInput ai = new AnalogInput(Cpu.AnalogChannel.ANALOG_5);

            ELCD162 disp = new ELCD162("COM2", 19200, Parity.None, 8, StopBits.One);
            disp.Init();
            disp.ClearScreen();
            disp.CursorOff();

            while (true)
            {
                n = ai.ReadRaw();
                // Linear map from raw count to degrees: a raw 1250 gives 0.02*1250-25 = 0.0, and a
                // raw 2000 gives 15.0.
                T = 0.0200 * n - 25.0;
                Debug.Print("N=" + n + "   Temp=" + T.ToString("F1") + "degC");

                disp.ClearScreen();
                disp.PutString("T=" + T.ToString("F1") + "degC");

                // Sets the update period of the endless loop, which never exits.
                Thread.Sleep(1000);
            }
        }
    }
}
