using System.Threading;
using Microsoft.SPOT.Hardware;  //required because we're going to use PWM (pulse with modulation) to control the servo.
using SecretLabs.NETMF.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;  //this is the namespace for the Netduino-specific versions of the .Net Micro Framework classes

namespace TestNetduinoServo
{
    public class Program
    {
        public static void Main()
        {
            double BaseDuty = 0.05;
            int Frequency = 50; // 50hz
            // The last argument false means the output is not inverted, so the duty cycle sets the
            // high pulse width.
            PWM PWMout = new PWM(SecretLabs.NETMF.Hardware.NetduinoPlus.PWMChannels.PWM_PIN_D3, Frequency, BaseDuty, false);
            PWMout.Start();

            while (true)
            { 
                for (int i = 0; i < 6; i++)

                {
                    // At 50 Hz the period is 20 ms, so duty 0.05 to 0.10 gives pulses of 1.0 ms to
                    // 2.0 ms, in 0.2 ms steps.
                    PWMout.DutyCycle = BaseDuty + (i * 0.01);

                    // Each position is held for one second.
                    Thread.Sleep(1000); // Sleep 1second    
                }
                PWMout.DutyCycle = BaseDuty;
            }
        }
    }
}
