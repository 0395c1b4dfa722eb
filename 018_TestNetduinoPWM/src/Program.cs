/*
 * Runs the onboard LED on a 10 kHz PWM signal and endlessly ramps its duty cycle from 0.10 to
 * 0.89, printing each step.
 */
using System.Threading;

using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;

using SecretLabs.NETMF.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;

namespace TestNetduinoPWM
{
    public class Program
    {
        public static void Main()
        {
            // init vars
            double defaultDutyCycle = .40;
            int frequency = 10000;
            PWM pwmLed = new PWM(PWMChannels.PWM_ONBOARD_LED, frequency, defaultDutyCycle, false);
            int pctOnSec = 10;
            
            // start pwm
            pwmLed.Start();

            while (true)
            {
                // cycle up
                for (double i = 10; i < 90; ++i)
                {
                    // Scales the counter to a fraction; for example, i = 45 gives a duty cycle of
                    // 0.45.
                    pwmLed.DutyCycle = i / 100;
                    Debug.Print("i: " + i + " pwm: " + pwmLed.DutyCycle.ToString("N2"));
                    // 80 steps of 10 ms make each ramp last about 0.8 s, plus print time.
                    Thread.Sleep(pctOnSec);
                }
            }
        }

    }
}
