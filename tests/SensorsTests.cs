/*
 * Runs the TMP102, MLX90614, SRF08 and incubator programs with I2C reply bytes as inputs. It
 * checks the register writes they log, the readings they print and, for the incubator, the
 * ELCD-162 bytes sent on COM2.
 */
using Xunit;

namespace Tests
{
    /// <summary>The programs that read the TMP102, MLX90614 and SRF08 sensors.</summary>
    public class SensorsTests
    {
        [Fact]
        public void Tmp102PrintsTheTemperatureAboveAndBelowZero()
        {
            using var run = new Run().Start("005_TestNetduinoTMP102", "I2C_48=19 00");
            run.Expect("I2C_48 write 01 60 A0");
            run.Expect("I2C_48 write 00");
            run.Expect("Temperature:25.0");
            // New reply bytes sent mid-run; the next printed reading must be negative.
            run.Set("I2C_48=E7 00");
            run.Expect("Temperature:-25.0");
        }

        [Fact]
        public void Mlx90614PrintsTheAirAndObjectTemperatures()
        {
            using var run = new Run().Start("010_NetduinoMLX90614", "I2C_5A=00 00 00 00 00 00 3B 3A 3C");
            run.Expect("I2C_5A write 06");
            run.Expect("Température Air = 25.0 °C");
            run.Expect("I2C_5A write 07");
            run.Expect("Température IR = 35.2 °C");
        }

        [Fact]
        public void IncubateurShowsTheTemperature()
        {
            using var run = new Run();
            Port com2 = run.Serial("COM2");
            run.Start("014_Incubateur", "I2C_48=19 00");
            // The first text follows the same opening bytes as in Elcd162CountsOnTheDisplay; each
            // later text is preceded only by the A3 01 pair.
            com2.Expect("\u00A0\u00A3\u0001\u00A3\u000C\u00A3\u0001" + ToolBoxesTests.Lcd("T = 25.0C"));
            com2.Expect("\u00A3\u0001" + ToolBoxesTests.Lcd("T = 25.0C"));
        }

        [Fact]
        public void Srf08MeasuresInEachUnit()
        {
            using var run = new Run().Start("027_TestNetduinoSRF08US", "I2C_70=0B 80 00 64");
            run.Expect("VerSoft: 11");
            run.Expect("Light: 128");
            run.Expect("Mode: Cm");
            // Each pair gives the command byte that the program must write and the unit it must
            // print with the same distance of 100.
            foreach (var (command, unit) in new[] { ("51", "cm"), ("50", "inches"), ("52", "µs") })
            {
                run.Expect("I2C_70 write 00 " + command);
                run.Expect("Distance: 100" + unit);
                run.Expect("1st Echo HighByte: 0  1st Echo LowByte: 100");
            }
            run.Expect("Mode: MicSeconds");
        }
    }
}
