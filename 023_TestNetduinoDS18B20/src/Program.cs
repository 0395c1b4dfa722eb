using System;
using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;

namespace TestNetduinoDS18B20
{
    public class Program
    {
        public static void Main()
        {
            OutputPort onewire_port = new OutputPort(Pins.GPIO_PIN_D3, false);
            OneWire oneWire = new OneWire(onewire_port);

            // Le circuit de lecture de température doit se trouver sur le port D3 dans tous les cas


            while (true)
            {
                // Vérification si le circuit répond sur le port
                if (oneWire.TouchReset() != 0)
                {
                    // Lecture de la température
                    byte temperatureLow;
                    byte temperatureHigh;
                    ushort temperature;

                    // Skip ROM addresses every device on the bus, so this assumes a single sensor
                    // on D3.
                    oneWire.WriteByte(0xCC); // Skip ROM
                    oneWire.WriteByte(0x44); // Convert T

                    // Attente de la fin de la conversion
                    while (oneWire.ReadByte() == 0)
                    {
                    }

                    // A new reset is required before the second command sequence; the bus would
                    // otherwise ignore Read Scratchpad.
                    oneWire.TouchReset();
                    oneWire.WriteByte(0xCC); // Skip ROM
                    oneWire.WriteByte(0xBE); // Read Scratchpad

                    // Lecture des deux bytes et conversion en degrés Celcius
                    temperatureLow = (byte)oneWire.ReadByte();
                    temperatureHigh = (byte)oneWire.ReadByte();
                    temperature = temperatureLow;
                    temperature |= (ushort)(temperatureHigh << 8);
                    // The scratchpad value is signed in sixteenths of a degree, so the short cast
                    // keeps negatives; integer division truncates toward zero, e.g. 0xFF5E is
                    // -162, giving -10.
                    Debug.Print("Temperature: " + (short)temperature / 16);
                    
                    // With the sleep below, a successful reading repeats about every two seconds
                    // plus conversion time.
                    Thread.Sleep(1000);
                }
                else
                {
                    Debug.Print("Le circuit n'a pas été détecté.");
                }

                Thread.Sleep(1000);
            }
        }
    }
}
