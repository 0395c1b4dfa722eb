/*
 * Runs the MCP3424, I2C LCD and MD25 programs with device replies given as I2C_<address> inputs,
 * and checks both the lines they print and the bus writes they log. Inputs given to Start become
 * environment variables, and Set replaces them while the program runs. Each Expect consumes
 * printed lines in order and skips any line that does not match, so expectations must follow the
 * program's output order.
 */
using Xunit;

namespace Tests
{
    /// <summary>The programs that drive the MCP3424 converter, the I2C LCD and the MD25 motor driver.</summary>
    public class MicrotoolskitTests
    {
        [Fact]
        public void Mcp3424PrintsTheSignedVoltage()
        {
            using var run = new Run().Start("013_NetduinoMCP3424", "I2C_68=0F A0 36");
            run.Expect("Continuous on channel 2 Gain: 4 Resolution: 14");
            run.Expect("I2C_68 write 36");
            run.Expect("Tension = 0.25");
            // Replaces the reply bytes mid-run, so the next reading must come out negative.
            run.Set("I2C_68=F0 60 36");
            run.Expect("Tension = -0.25");
        }

        /// <summary>The PCF8574 writes of one HD44780 byte: each nibble with E high, then low.</summary>
        static string Lcd(int value, int rs = 1)
        {
            // Worked example with Lcd(0x28, 0): high = 0x20 | 0x08 = 0x28 and low = 0x80 | 0x08 =
            // 0x88, giving "2C 28 8C 88". Bit 0x04 is set and then cleared around each nibble,
            // 0x08 is kept in every byte, and rs is 1 for characters and 0 for commands.
            int high = value & 0xF0 | 0x08 | rs, low = value << 4 & 0xF0 | 0x08 | rs;
            return string.Format("I2C_64 write {0:X2} {1:X2} {2:X2} {3:X2}", high | 4, high, low | 4, low);
        }

        [Fact]
        public void I2cLcdWritesAtEachPlace()
        {
            using var run = new Run().Start("025_TestNetduinoI2CLCD");
            // These first writes carry one nibble each, with 0x04 set and then cleared, before the
            // two-nibble form from Lcd is used.
            run.Expect("I2C_64 write 3C 38");
            run.Expect("I2C_64 write 2C 28");
            run.Expect(Lcd(0x28, 0));
            run.Expect(Lcd(0x0C, 0));
            run.Expect(Lcd(0x01, 0));
            // Cursor commands are 0x80 plus the column on the first row and 0xC0 plus the column
            // on the second row, as the HD44780 addresses them.
            run.Expect(Lcd(0x80 + 3, 0));
            run.Expect(Lcd('S'));
            run.Expect(Lcd(0x80 + 11, 0));
            run.Expect(Lcd('N'));
            run.Expect(Lcd(0xC0 + 2, 0));
            run.Expect(Lcd('B'));
            run.Expect(Lcd(0xC0 + 4, 0));
            run.Expect(Lcd(85));
            run.Expect(Lcd(0xC0 + 14, 0));
            run.Expect(Lcd(95));
            run.Expect(Lcd(0x80 + 14, 0));
            run.Expect(Lcd(92));
            run.Expect(Lcd(0x80 + 13, 0));
            run.Expect(Lcd('K'));
            run.Expect(Lcd(0x80, 0));
            run.Expect(Lcd(85));
            run.Expect(Lcd(0x80, 0));
            run.Expect(Lcd(86));
        }

        [Fact]
        public void Md25RunsUntilEncoder1Reaches2000ThenStops()
        {
            using var run = new Run().Start("026_NetduinoMD25", "I2C_58=80 80 00 00 03 E8 00 00 03 E7 79 00 00 03 05 00");
            run.Expect("Vers.=3");
            run.Expect("Tension=12.1V");
            run.Expect("Acceleration=5");
            run.Expect("Mode=0");
            run.Expect("I2C_58 write 10 20");
            run.Expect("I2C_58 write 00 8C 8C");
            run.Expect("Codeur 1=1000 Codeur 2=999 Speed1=128 Speed2=128");
            // Only the encoder 1 bytes change in this reply, and the program must then send the
            // stop write.
            run.Set("I2C_58=80 80 00 00 07 D0 00 00 03 E7 79 00 00 03 05 00");
            long stop = run.Expect("I2C_58 write 00 80 80");
            long again = run.Expect("I2C_58 write 10 20");
            run.Expect("I2C_58 write 00 8C 8C");
            // Stop and again are both timestamps in ms since the run began, so their difference is
            // the stopped time.
            Assert.True(again - stop >= 4500, "five seconds stopped");
        }

        [Fact]
        public void Md25EncoderCountsAreSigned()
        {
            // The encoder bytes have their high bits set, and the program must print them as
            // negative counts.
            using var run = new Run().Start("026_NetduinoMD25", "I2C_58=80 80 FF FF FC 18 FF FF FF FF 79 00 00 03 05 00");
            run.Expect("Codeur 1=-1000 Codeur 2=-1 Speed1=128 Speed2=128");
        }
    }
}
