/*
 * Blinks the onboard LED forever, with on and off times set by a potentiometer on analog channel
 * 0.
 */
using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;

namespace NetduinoPot
{
    public class Program
    {
        public static void Main()
        {
            OutputPort led = new OutputPort(Pins.ONBOARD_LED, false);
            AnalogInput pot = new AnalogInput(Cpu.AnalogChannel.ANALOG_0);

            while (true)
            {
                // A raw reading of 800 gives 200 ms on and 200 ms off, while a reading of 0 flips
                // the LED as fast as the loop runs.
                int delay = pot.ReadRaw() / 4;
                Debug.Print(delay.ToString());
                led.Write(true);
                Thread.Sleep(delay);
                led.Write(false);
                Thread.Sleep(delay);
            }
        }
    }
}
