/*
 * Drives an I2C character LCD: after Init and ClearScreen it writes fixed text on both rows, then
 * loops forever, animating row 0 every 200 ms.
 */
using System.Threading;

namespace TestNetduinoI2CLCD
{
    public class Program
    {
        public static void Main()
        {
            byte i=(byte)('Z'-5);
            ushort address = 100;
            Microtoolskit.Hardware.Displays.I2CLcd I2CLcd1 = new Microtoolskit.Hardware.Displays.I2CLcd(Microtoolskit.Hardware.Displays.I2CLcd.LcdManufacturer.Netduino, address);
            I2CLcd1.Init();
            I2CLcd1.ClearScreen();
            I2CLcd1.PutString(3,0,"SSI...");
            I2CLcd1.PutChar(11,0,(byte)'N');
            I2CLcd1.PutString(2,1,"Bonjour");
            // Writes codes 85 to 95 ('U' to '_') on row 1 at column j-81, that is columns 4 to 14.
            for (byte j=i;j<'`';j++)
            {
                I2CLcd1.PutChar((byte)(j-('Z'-9)),1,j);
            }
            while(true)
            {
                // Each pass swaps '\' (92) and '!' (33) at columns 14 and 15 and alternates 'L'
                // and 'K' at column 13.
                I2CLcd1.PutChar(14,0,92);
                I2CLcd1.PutChar(15,0,33);
                I2CLcd1.PutChar(13,0,(byte)'L');
                Thread.Sleep(200);
                I2CLcd1.PutChar(14,0,33);
                I2CLcd1.PutChar(15,0,92);
                I2CLcd1.PutChar(13,0,(byte)'K');
                Thread.Sleep(200);
                // Column 0 steps through 85 to 95, wrapping from '_' back to 'U'.
                I2CLcd1.PutChar(0,0,i);
                ++i;
                if (i>'_') i=(byte)('Z'-5);
            }
        }
    }
}
