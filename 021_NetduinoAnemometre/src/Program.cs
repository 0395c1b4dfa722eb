/*
 * Counts rising edges on pin A0 through an interrupt handler, and a timer moves the running count
 * into Counter_1 every writePeriod seconds while resetting it. The main loop turns the latest
 * Counter_1 into a speed and prints it on a serial LCD, pausing the interrupt while it does.
 */
using System;
using System.Resources;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using SecretLabs.NETMF.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;
using System.Threading;
using ToolBoxes;


namespace NetduinoAnemometre
{
    public class Program
    {
        static uint Counter; 
        static uint Counter_1; 

        public static void Main()
        {
            uint RazCount = 0;
            int delay = 0;
            int writePeriod = 2;
            ELCD162 lcd162;
            lcd162 = new ELCD162("COM2", 19200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
            lcd162.Init();
            lcd162.ClearScreen();
            InterruptPort mesure_Vent = new InterruptPort(SecretLabs.NETMF.Hardware.NetduinoPlus.Pins.GPIO_PIN_A0, true, Port.ResistorMode.Disabled, Port.InterruptMode.InterruptEdgeHigh);
            mesure_Vent.OnInterrupt += new NativeEventHandler(measureFreq);
            mesure_Vent.DisableInterrupt();
            // Fires at once, then every 2000 ms; the state RazCount (0) reaches SaveandRazCounter
            // as the value Counter is reset to.
            Timer SDT_Timer = new Timer(new TimerCallback(SaveandRazCounter), RazCount, delay, 1000*writePeriod);
            Counter = 0;
            mesure_Vent.EnableInterrupt();
            while (true)
            {
                mesure_Vent.DisableInterrupt();
                // With writePeriod 2, 10 pulses in the last window give 10/2 = 5 per second, times
                // 2.4 = 12.0 shown.
                double VvD = 2.4 * (Counter_1/writePeriod);
                lcd162.ClearScreen();
                lcd162.PutString("Vvent=" + VvD.ToString("F1") + "km/h");
                Counter = 0;
                mesure_Vent.EnableInterrupt();
                Thread.Sleep(5000 * writePeriod);
            }
        }

        static private void SaveandRazCounter(object RazCount)
        {
            // The atomic swap reads and resets in one step, so no pulse from the interrupt thread
            // is lost in between.
            Counter_1 = Interlocked.Exchange(ref Counter, (uint)RazCount);
        }

        static private void measureFreq(uint port, uint state, DateTime time)
        {
            // Runs on each rising edge; Interlocked because the timer thread swaps Counter
            // concurrently.
            Interlocked.Increment(ref Counter);
        }

    }
}
