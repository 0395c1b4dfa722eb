using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;
using System.Threading;

namespace NetduinoClav4Calritor
{
    public class Program
    {
        public static void Main()
        {
			// Pull resistors are disabled, so each switch input needs external biasing to read a
			// defined low when open.
			InputPort RedSwitch = new InputPort(Pins.GPIO_PIN_A0, false, Port.ResistorMode.Disabled);
			InputPort YellowSwitch = new InputPort(Pins.GPIO_PIN_A1, false, Port.ResistorMode.Disabled);
			InputPort GreenSwitch = new InputPort(Pins.GPIO_PIN_A2, false, Port.ResistorMode.Disabled);
			InputPort BlackSwitch = new InputPort(Pins.GPIO_PIN_A3, false, Port.ResistorMode.Disabled);
			// Initial state false keeps the release output off from power-up until the first poll,
			// so the door starts locked.
			OutputPort unlockDoor = new OutputPort(Pins.GPIO_PIN_D5, false);
		
			// Any high input releases the door; output follows inputs at most 100 ms late.
			while (true)
			{    // While all switches read low the door stays locked
				 // Else door unlocks
				 if(RedSwitch.Read() == false && 
					YellowSwitch.Read() == false &&
					GreenSwitch.Read() == false &&
					BlackSwitch.Read() == false)  
					unlockDoor.Write(false);
				 else unlockDoor.Write(true);
				// Wait sufficiently so that switch bounce has much improved
				Thread.Sleep(100);
			}
		} 
    }
}
