/*
 * Writes a shifting byte pattern to a PCF8574 object at address 0x38 and 400 kHz every 500 ms,
 * printing each value, forever.
 */
using System.Threading;
using Microsoft.SPOT;

using ToolBoxes;



namespace PANDA_3_I2C
{
    public class Program
    {
        public static void Main()
        {
            // Define Address
            byte address = 0x38;
            short clockRateKhz = 400;
            byte port = 0xFE;

            PCF8574 Led_Chenillard = new PCF8574(address, clockRateKhz);
            Led_Chenillard.Write(port);
            Thread.Sleep(500);

            while (true)
            {
                // Shifting 0x80 left gives 0x00, so 0xFF is written next; shifting 0xFF then gives
                // 0xFE, restarting the cycle.
                if (port == 0)
                {
                    port = 0xFF;
                }
                else
                {
                    port = (byte)(port << 1);
                }
                Led_Chenillard.Write(port);
                Debug.Print(port.ToString());
                Thread.Sleep(500);
            }
        }
    }
}
