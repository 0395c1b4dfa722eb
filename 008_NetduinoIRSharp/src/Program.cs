namespace NetduinoIRSharp
{
    using Microsoft.SPOT;
    using Microsoft.SPOT.Hardware;
    using System.Threading;


    /// <summary>
    /// Never returns; the board polls one pin for as long as it runs.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            // Read returns a fraction of full range multiplied by Scale, so with Scale 3.3 a
            // half-range input reads about 1.65, printed as "Tension=1.7V".
            AnalogInput analogInput = new AnalogInput(Cpu.AnalogChannel.ANALOG_0);
            // Set the scale
            analogInput.Scale = 3.3;
            // Infinite loop        
            while (true)
            {
                // The analog value is converted into the volatge
                double voltage = analogInput.Read();
                // Display volatge
                Debug.Print("Tension=" + voltage.ToString("N1") + "V");
                // Sleep 1 second
                Thread.Sleep(1000);
            }
        }
    }
}
