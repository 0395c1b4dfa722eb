/*
 * Blinks the Netduino Plus onboard LED forever, half a second on then half a second off, and
 * prints each state to the debug output.
 */
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;
using System.Threading;

namespace BlinkingLed
{
    public class Program
    {
        public static void Main()
        {
            // declaration: connecter la broche à un port
            OutputPort ledConnection = new OutputPort(Pins.ONBOARD_LED, false);
            // The loop never exits, so Main never returns.
            while (true)
            {
                ledConnection.Write(true);
                Debug.Print("Led éclairée");
                Thread.Sleep(500);
                ledConnection.Write(false);
                Debug.Print("Led éteinte");
                Thread.Sleep(500);
            }
        }
    }
}
