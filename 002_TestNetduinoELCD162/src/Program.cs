/*
 * Shows a counter on an LCD driven over a serial port, writing a new count about once per second
 * and clearing the screen between values.
 */
using Microsoft.SPOT;
using System.IO.Ports;
using ToolBoxes;
using System.Threading;

namespace TestNetduinoELCD_162
{
    public class Program
    {
        public static void Main()
        {
            int Compte = 0;

            ELCD162 lcd = new ELCD162("COM2", 19200, Parity.None, 8, StopBits.One);
            lcd.Init();
            lcd.ClearScreen();
            lcd.CursorOff();
            while (true)
            {
                string str = "Compte:" + Compte.ToString();
                lcd.PutString(str);
                Compte++;
                Thread.Sleep(1000);
                // Clearing comes after the pause, so each count stays visible for about a second
                // before the next one is written.
                lcd.ClearScreen();
            }
            
        }

    }
}
