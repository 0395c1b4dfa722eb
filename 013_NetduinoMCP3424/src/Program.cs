/*
 * Configures an MCP342x device's channel, resolution and gain once, derives display numbers from
 * each setting's integer enum value, then loops forever, printing those settings and a two-decimal
 * voltage reading once a second.
 */
using System;
using System.Threading;
using Microsoft.SPOT;

using Microtoolskit.Hardware.IO;


namespace NetduinoMCP3424
{
    public class Program
    {
        public static void Main()
        {
            MCP342x Mcp342Ic = new MCP342x(104, 100);
            Mcp342Ic.CHannel = MCP342x.Channel.CH2;
            double channel = Math.Pow(2.0, (int)Mcp342Ic.CHannel);

            Mcp342Ic.Resolution = MCP342x.SampleRate.SR14_bits;
            // The bit count printed is 12 plus twice the enum's integer value, so a value of 1
            // would print 14.
            int resolution = 12 + 2 * (int)Mcp342Ic.Resolution;

            Mcp342Ic.Gain = MCP342x.PGA_Gain.PGA4;
            double gain = Math.Pow(2.0, (int)Mcp342Ic.Gain);

            while (true)
            {
                Debug.Print("Continuous on channel " + channel + " Gain: " + gain + " Resolution: " + resolution);
                Debug.Print("Tension = " + Mcp342Ic.ReadVolts().ToString("F2"));
                Thread.Sleep(1000);
            }
        }
    }
}
