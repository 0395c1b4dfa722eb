/*
 * Reads an SRF08 sensor object in an endless debug-print loop. It builds one instance, prints its
 * software version, light and mode once, and pauses two seconds. It then repeatedly asks for a
 * range in centimetres, inches and microseconds, printing the first-echo bytes after each range
 * call.
 */
using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;

using Microtoolskit.Hardware.Sensors;


namespace TestNetduinoSRF08US {
    public class Program {
        public static void Main() {
            byte address = 112;
            ushort clockRate = 400;

            var target = new SRF08(address, clockRate);

            Debug.Print("________________________________________");
            Debug.Print("VerSoft: " + target.VersSoft);
            Debug.Print("Light: " + target.LightSensor);
            Debug.Print("Mode: " + target.Mode);
            Debug.Print("________________________________________");
            Thread.Sleep(2000);

            // The loop has no break, so Main never returns once it starts.
            while (true) {
                Debug.Print("Distance: " + target.ReadRange(SRF08.MeasuringUnits.Cm) + "cm");
                Debug.Print("1st Echo HighByte: " + target.FirstEchoHighByte + "  1st Echo LowByte: " + target.FirstEchoLowByte);

                Debug.Print("Distance: " + target.ReadRange(SRF08.MeasuringUnits.Inches) + "inches");
                Debug.Print("1st Echo HighByte: " + target.FirstEchoHighByte + "  1st Echo LowByte: " + target.FirstEchoLowByte);

                Debug.Print("Distance: " + target.ReadRange(SRF08.MeasuringUnits.MicSeconds) + "µs");
                Debug.Print("1st Echo HighByte: " + target.FirstEchoHighByte + "  1st Echo LowByte: " + target.FirstEchoLowByte);

                Debug.Print("Light: " + target.LightSensor);
                Debug.Print("________________________________________");
                Debug.Print("Mode: " + target.Mode);

                // This one-second pause spaces each full pass of three range reads.
                Thread.Sleep(1000);
            }
        }
    }
}
