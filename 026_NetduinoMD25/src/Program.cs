/*
 * Prints the motor driver's revision, battery voltage, acceleration and mode once, then loops
 * forever: zero the encoders, drive both motors at 140, print readings until encoder 1 reaches
 * 2000, stop, wait five seconds.
 */
using System.Threading;
using Microtoolskit.Hardware.MotorDrivers;
using Microsoft.SPOT;

namespace NetduinoMD25
{
    public class Program
    {

        public static void Main()
        {

            MotorControlMD2x MC = new MotorControlMD2x();
            Debug.Print("Vers.=" + MC.SoftRev);
            // Battery reads in tenths of a volt, so 121 prints "12.1V".
            Debug.Print("Tension=" + (MC.Battery / 10.0f).ToString("N1") + "V");
            Debug.Print("Acceleration=" + MC.AccelerationRate);
            Debug.Print("Mode=" + MC.Mode);

            while (true)
            {
                // Zeroing each cycle makes the 2000-count limit apply to each run.
                MC.RazEncoders();   // Remise a 0 des codeurs
                MC.SetSpeedTurn(140, 140);  // avant semi rapide

                while (MC.Encoder1 < 2000)  // fin de boucle sur condition codeur
                {
                    Debug.Print("Codeur 1=" + MC.Encoder1 + " Codeur 2=" + MC.Encoder2 + " Speed1=" + MC.Speed1 + " Speed2=" + MC.Speed2Turn);
                }
                // pause 5 secondes
                MC.StopMotor();
                Thread.Sleep(5000);
            }

        }
    }
}
