/*
 * Polls the onboard switch endlessly and copies its level to the onboard LED, printing a debug
 * line on every pass rather than only on changes.
 */
using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;

  
namespace LightSwitch
{
    public class Program
    {
        public static void Main()
        {
            InputPort touchButton;
            OutputPort led;

            // Glitch filter off, so each read returns the raw pin level.
            touchButton = new InputPort(Pins.ONBOARD_SW1, false, Port.ResistorMode.Disabled);
            led = new OutputPort(Pins.ONBOARD_LED, false);

            while (true)
            {
                if (touchButton.Read() == true)
                {
                    led.Write(true);
                    Debug.Print("BP activé");
                }
                else
                {
                    led.Write(false);
                    Debug.Print("BP relâché");
                }
                // The 100 ms pause sets the poll rate, so shorter presses can be missed.
                Thread.Sleep(100);
            }
        }
    }
}
