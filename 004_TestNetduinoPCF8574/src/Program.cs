/*
 * Writes a byte to a PCF8574 at 0x38 every half second, clearing one more low bit each time and
 * restarting from all ones after zero.
 */
using System.Threading;
using Microsoft.SPOT;

namespace TestNetduinoPCF8574
{
    public class Program
    {
        public static void Main()
        {
            byte slaveAddress = 0x38;
            const short clockRateKhz = 100;
            byte val = 0xFE;

            var Exp = new ToolBoxes.PCF8574(slaveAddress, clockRateKhz);
            Exp.Write(val);
            Thread.Sleep(500);
            while (true)
            {
                if (val != 0)
                {
                    // The byte truncates the shift: 0xFE becomes 0xFC, then 0xF8, down to 0x80 and
                    // 0x00.
                    val <<= 1;
                }
                else
                {
                    // Zero was just written, so the next value is 0xFF, and the following shift
                    // gives 0xFE again.
                    val = 0xff;
                }
                Exp.Write(val);
                Debug.Print(val.ToString());
                Thread.Sleep(500);
            }

        }
    }
}
