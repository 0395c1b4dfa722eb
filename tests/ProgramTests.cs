/*
 * Runs programs that need no device replies beyond plain inputs, and checks GPIO, PWM, serial,
 * graphics and 1-Wire activity through the lines they print and the bytes they send. Timestamps
 * returned by Expect are ms since the Run was created, so timing is checked by subtracting two of
 * them with some slack. Serial must be called before Start, so that the pty link already exists in
 * the program's folder when the program opens the port.
 */
using Xunit;

namespace Tests
{
    /// <summary>The programs that need only the board stand-in.</summary>
    public class ProgramTests
    {
        [Fact]
        public void LightSwitchLightsTheLedWhileTheButtonIsPressed()
        {
            using var run = new Run().Start("001_LightSwitch");
            run.Expect("BP relâché");
            // Set sends NAME=VALUE on the program's standard input, so the program sees the button
            // change while it runs.
            run.Set("ONBOARD_SW1=1");
            run.Expect("ONBOARD_LED=1");
            run.Expect("BP activé");
            run.Set("ONBOARD_SW1=0");
            run.Expect("ONBOARD_LED=0");
            run.Expect("BP relâché");
        }

        [Fact]
        public void ArdumotoRampsTheMotorUpHoldsAndDrops()
        {
            using var run = new Run().Start("003_TestNetduinoArdumoto");
            run.Expect("GPIO_PIN_D13=1");
            run.Expect("PWM_PIN_D11 start 1000 Hz duty 0.1");
            long start = run.Expect("PWM_PIN_D11 1000 Hz duty 0.1");
            // This loop already consumes a 0.9 line, so the Expect below needs a second 0.9 line.
            for (int i = 2; i <= 9; i++)
                run.Expect("PWM_PIN_D11 1000 Hz duty 0." + i);
            long top = run.Expect("PWM_PIN_D11 1000 Hz duty 0.9");
            // The bound of 3500 ms is lower than the full ramp would take, which leaves slack for
            // scheduling delays.
            Assert.True(top - start >= 3500, "nine steps of 500 ms");
            // The 15-second limit gives room for the hold on top of the ramp; the default limit is
            // 10 seconds.
            long drop = run.Expect("PWM_PIN_D11 1000 Hz duty 0.1", 15);
            Assert.True(drop - top >= 4000, "held 4 s after the last step");
            // After the drop the ramp starts over, again from 0.1.
            run.Expect("PWM_PIN_D11 1000 Hz duty 0.1");
            run.Expect("PWM_PIN_D11 1000 Hz duty 0.2");
        }

        [Fact]
        public void ServoStepsThePulseEverySecond()
        {
            using var run = new Run().Start("006_TestNetduinoServo");
            run.Expect("PWM_PIN_D3 start 50 Hz duty 0.05");
            long first = run.Expect("PWM_PIN_D3 50 Hz duty 0.05");
            // "0.0" + i builds 0.06 through 0.09; the next step is printed as 0.1 rather than
            // 0.10.
            for (int i = 6; i <= 9; i++)
                run.Expect("PWM_PIN_D3 50 Hz duty 0.0" + i);
            long last = run.Expect("PWM_PIN_D3 50 Hz duty 0.1");
            // Five steps lie between 0.05 and 0.1, so about 5000 ms is expected, and at least 4500
            // ms is required.
            Assert.True(last - first >= 4500, "a second each");
            run.Expect("PWM_PIN_D3 50 Hz duty 0.05");
        }

        [Fact]
        public void UartSendsTheCountOnCom1()
        {
            using var run = new Run();
            Port com1 = run.Serial("COM1");
            run.Start("007_TestNetduinoUART");
            // Port.Expect matches raw bytes, so the three counts and their CR LF endings must
            // arrive in exactly this order.
            com1.Expect("Compte:0\r\nCompte:1\r\nCompte:2\r\n");
            run.Expect("Compte:0");
            run.Expect("Compte:1");
        }

        [Fact]
        public void IrSharpPrintsTheVoltage()
        {
            using var run = new Run().Start("008_NetduinoIRSharp", "ANALOG_0=2048");
            run.Expect("Tension=1.7V");
            long next = run.Expect("Tension=1.7V");
            // Timestamps count from the start of the run, so a second line at 800 ms or later
            // implies a pause between readings.
            Assert.True(next >= 800);
        }

        [Fact]
        public void XbeeSendsTheCountEveryTwoSeconds()
        {
            using var run = new Run();
            Port com1 = run.Serial("COM1");
            run.Start("009_NetduinoXBEEE");
            com1.Expect("0\n");
            // The second count may take up to 4 seconds to arrive.
            com1.Expect("1\n", 4);
        }

        [Fact]
        public void BlinkingLedAlternatesEveryHalfSecond()
        {
            using var run = new Run().Start("011_BlinkingLed");
            run.Expect("ONBOARD_LED=1");
            long on = run.Expect("Led éclairée");
            run.Expect("ONBOARD_LED=0");
            long off = run.Expect("Led éteinte");
            run.Expect("ONBOARD_LED=1");
            Assert.True(off - on >= 400);
        }

        [Fact]
        public void PotSetsTheBlinkingDelay()
        {
            using var run = new Run().Start("012_NetduinoPot", "ANALOG_0=1000");
            run.Expect("250");
            long on = run.Expect("ONBOARD_LED=1");
            long off = run.Expect("ONBOARD_LED=0");
            // The range from 150 to 900 ms accepts the short delay set by the low input, with
            // margin on both sides.
            Assert.InRange(off - on, 150, 900);
            run.Set("ANALOG_0=4000");
            run.Expect("1000");
            on = run.Expect("ONBOARD_LED=1");
            off = run.Expect("ONBOARD_LED=0");
            Assert.True(off - on >= 800);
        }

        [Fact]
        public void PwmRampsTheLed()
        {
            using var run = new Run().Start("018_TestNetduinoPWM");
            run.Expect("PWM_ONBOARD_LED start 10000 Hz duty 0.4");
            run.Expect("PWM_ONBOARD_LED 10000 Hz duty 0.1");
            run.Expect("i: 10 pwm: 0.10");
            run.Expect("i: 11 pwm: 0.11");
            // Lines for i from 12 to 88 are skipped, because Expect discards lines that do not
            // match.
            run.Expect("i: 89 pwm: 0.89");
            // After reaching 89 the ramp starts again at 10.
            run.Expect("i: 10 pwm: 0.10");
        }

        [Fact]
        public void FontsDrawsBonjourWithTheEmbeddedFont()
        {
            using var run = new Run().Start("019_Fonts");
            run.Expect("Bitmap DrawText \"Bonjour\" PerpetuaOblique #FA0000 at 10,10");
            run.Expect("Bitmap Flush");
        }

        [Fact]
        public void GraphicsBouncesTheDotOffTheEdges()
        {
            using var run = new Run().Start("020_Graphics");
            run.Expect("Bitmap Clear");
            // From one frame to the next the centre moves by (+4, +6). It moves by (+4, −6) once y
            // reaches 244, and by (−4, −6) once x reaches 324.
            run.Expect("Bitmap DrawEllipse #FA0000 at 104,106 radius 8,8");
            run.Expect("Bitmap Flush");
            run.Expect("Bitmap DrawEllipse #FA0000 at 108,112 radius 8,8");
            run.Expect("Bitmap DrawEllipse #FA0000 at 196,244 radius 8,8");
            run.Expect("Bitmap DrawEllipse #FA0000 at 200,238 radius 8,8");
            run.Expect("Bitmap DrawEllipse #FA0000 at 324,52 radius 8,8");
            run.Expect("Bitmap DrawEllipse #FA0000 at 320,46 radius 8,8");
        }

        [Fact]
        public void ClavierUnlocksWhileASwitchIsOn()
        {
            using var run = new Run().Start("022_NetduinoClav4Calritor");
            run.Expect("GPIO_PIN_D5=0");
            run.Set("GPIO_PIN_A2=1");
            run.Expect("GPIO_PIN_D5=1");
            run.Set("GPIO_PIN_A2=0");
            run.Expect("GPIO_PIN_D5=0");
        }

        [Fact]
        public void Ds18b20ReadsTheTemperatureOnceDetected()
        {
            using var run = new Run().Start("023_TestNetduinoDS18B20");
            run.Expect("Le circuit n'a pas été détecté.");
            // Before this reply is set, the program reports that no device was found; after it,
            // the writes and the reading must follow.
            run.Set("ONEWIRE=FF 5E FF");
            run.Expect("ONEWIRE write CC");
            run.Expect("ONEWIRE write 44");
            run.Expect("ONEWIRE write BE");
            run.Expect("Temperature: -10");
        }
    }
}
