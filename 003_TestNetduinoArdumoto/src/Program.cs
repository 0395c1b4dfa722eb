/*
 * Repeatedly ramps the PWM duty cycle on pin D11 upward in steps, holds it, then drops it back to
 * the minimum.
 */
using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;

namespace TestNetduinoArdumoto
{
	public class Program
	{
		public static void Main()
		{
            double dutyMin = 0.1;

            int frequency = 1000;
            PWM pwmOutput = new PWM(PWMChannels.PWM_PIN_D11, frequency, dutyMin, false);
            OutputPort DirARD = new OutputPort(Pins.GPIO_PIN_D13, true);
            pwmOutput.Start();

            while (true)
            {
                //ramp up
                for (int i = 0; i < 9; i++)
                {
                    // i runs 0 to 8, so the duty goes 0.1, 0.2 … 0.9, one step per 500 ms.
                    pwmOutput.DutyCycle = dutyMin + 0.1 * i;
                    Thread.Sleep(500);
                }

                // Holds the 0.9 duty for 4 seconds before the reset.
                Thread.Sleep(4000);

                //ramp down
                pwmOutput.DutyCycle = 0.1;
            }
		}
	}
}
