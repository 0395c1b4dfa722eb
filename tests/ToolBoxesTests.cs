/*
 * Runs the ELCD-162 and PCF8574 programs. It checks the bytes they send on a serial port through
 * Port.Expect, and the I2C writes and lines they print through Run.Expect. Port.Expect consumes
 * bytes up to the end of each match, so later expectations only search what comes after. Lcd is
 * shared with SensorsTests to build the bytes of one printed text.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>The programs that drive the ELCD-162 serial LCD and the PCF8574 I/O expander.</summary>
    public class ToolBoxesTests
    {
        /// <summary>The ELCD-162 bytes that print a text.</summary>
        internal static string Lcd(string text)
        {
            // The text is framed by A8 before it and a NUL after it, so an empty text gives only
            // those two bytes.
            return "\u00A8" + text + "\0";
        }

        [Fact]
        public void Elcd162CountsOnTheDisplay()
        {
            using var run = new Run();
            Port com2 = run.Serial("COM2");
            run.Start("002_TestNetduinoELCD162");
            // The whole sequence must arrive within 5 seconds, with nothing between the parts.
            com2.Expect("\u00A0" + "\u00A3\u0001" + "\u00A3\u000C" + Lcd("Compte:0") + "\u00A3\u0001" + Lcd("Compte:1"), 5);
        }

        [Theory]
        [InlineData("004_TestNetduinoPCF8574")]
        [InlineData("029_PANDA3I2C")]
        public void Pcf8574ChaserShiftsTheLowOutputs(string program)
        {
            using var run = new Run().Start(program);
            run.Expect("I2C_38 write FE");
            // Each value clears one more low bit of the output, down to 00, then the chase
            // restarts from FF and FE.
            foreach (int value in new[] { 0xFC, 0xF8, 0xF0, 0xE0, 0xC0, 0x80, 0x00, 0xFF, 0xFE })
            {
                run.Expect("I2C_38 write " + value.ToString("X2"));
                // The program also prints each written value in decimal.
                run.Expect(value.ToString());
            }
        }

        [Fact]
        public void ThermoGhiShowsTheTemperature()
        {
            using var run = new Run();
            Port com2 = run.Serial("COM2");
            run.Start("015_NetduinoThermoGHI", "ANALOG_5=2250");
            com2.Expect("\u00A3\u0001" + Lcd("T=20.0degC"));
            run.Expect("N=2250   Temp=20.0degC");
            run.Set("ANALOG_5=0");
            // Input 0 must produce a negative temperature.
            com2.Expect(Lcd("T=-25.0degC"));
        }

        [Fact]
        public void MesureAngleShowsTheAngle()
        {
            using var run = new Run();
            Port com2 = run.Serial("COM2");
            run.Start("016_MesureAngle", "ANALOG_5=2048");
            com2.Expect(Lcd("Angle= 135deg"));
            run.Set("ANALOG_5=4095");
            com2.Expect(Lcd("Angle= 269deg"));
        }

        [Fact]
        public void LedBpLightsTheLedsOfThePressedButtons()
        {
            using var run = new Run().Start("017_TestNetduinoI2CLEDBP", "I2C_3F=FE");
            run.Expect("I2C_38 write FF");
            run.Expect("I2C_38 write 01");
            run.Set("I2C_3F=7F");
            run.Expect("I2C_38 write 80");
        }

        [Fact]
        public void AnemometreShowsTheWindSpeedOfTheLastWindow()
        {
            using var run = new Run();
            Port com2 = run.Serial("COM2");
            run.Start("021_NetduinoAnemometre");
            com2.Expect(Lcd("Vvent=0.0km/h"));
            // Five rising edges a second: about ten in a two-second window, 12.0 km/h, less when some come late.
            for (int i = 0; i < 55; i++)
            {
                run.Set("GPIO_PIN_A0=1");
                run.Set("GPIO_PIN_A0=0");
                Thread.Sleep(200);
            }
            // com2.Expect returns every byte since the last match, so the regex pins the whole
            // frame and accepts only the three speeds listed.
            Assert.Matches(@"^\u00A3\u0001\u00A8Vvent=(7\.2|9\.6|12\.0)km/h\0$", com2.Expect("km/h\0"));
        }

        [Fact]
        public void GirouetteShowsTheWindDirection()
        {
            using var run = new Run();
            Port com2 = run.Serial("COM2");
            run.Start("024_NetduinoGirouette", "ANALOG_0=1241");
            com2.Expect(Lcd("Angle=180deg"));
            run.Expect("Tension = 1.00  Angle= 180");
            run.Set("ANALOG_0=4095");
            com2.Expect(Lcd("Angle=270deg"));
        }

        [Fact]
        public void XbeeReceiverShowsEachMessageEvenAnOverlongOne()
        {
            using var run = new Run();
            Port com1 = run.Serial("COM1");
            Port com2 = run.Serial("COM2");
            run.Start("028_TestNetduinoXBEER");
            com2.Expect("\u00A3\u000C");
            // Two messages in one send; each must appear as its own text.
            com1.Send("123\n45\n");
            com2.Expect(Lcd("123"));
            com2.Expect(Lcd("45"));
            com1.Send("1234567\n");
            // A seven-character message appears cut to its first five characters.
            com2.Expect(Lcd("12345"));
            com1.Send("42\n");
            // A message that follows the overlong one is shown whole.
            com2.Expect(Lcd("42"));
        }
    }
}
