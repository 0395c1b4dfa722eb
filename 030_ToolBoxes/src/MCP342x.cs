using Microsoft.SPOT.Hardware;
using ToolBoxes;

namespace Microtoolskit.Hardware.IO
{
    /// <summary>
    /// MCP342x - librairie pour les convertisseurs A/N Microchip MCP3422/3/4
    /// Adresse I2C : 0x68 (7bits) à 0x6F selon le câblage
    /// </summary>
    public class MCP342x
    {
        /// <summary>Voie convertie (bits 6-5 de l'octet de configuration)</summary>
        public enum Channel
        {
            CH1,
            CH2,
            CH3,
            CH4,
        }

        /// <summary>Résolution (bits 3-2 de l'octet de configuration)</summary>
        public enum SampleRate
        {
            SR12_bits,
            SR14_bits,
            SR16_bits,
            SR18_bits,
        }

        /// <summary>Gain de l'amplificateur (bits 1-0 de l'octet de configuration)</summary>
        public enum PGA_Gain
        {
            PGA1,
            PGA2,
            PGA4,
            PGA8,
        }

        Microsoft.SPOT.Hardware.I2CDevice.Configuration Config;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="I2C_Add_7bits">Adresse I2C de l'esclave sur 7bits</param>
        /// <param name="FreqBusI2C">Fréquence en KHz du Bus I2C</param>
        public MCP342x(ushort I2C_Add_7bits, int FreqBusI2C)
        {
            Config = new Microsoft.SPOT.Hardware.I2CDevice.Configuration(I2C_Add_7bits, FreqBusI2C);
        }

        ///<summary>Voie convertie.</summary>
        public Channel CHannel { get; set; }

        ///<summary>Résolution de la conversion.</summary>
        public SampleRate Resolution { get; set; }

        ///<summary>Gain de l'amplificateur.</summary>
        public PGA_Gain Gain { get; set; }

        //----------------------------------------------------
        ///<summary>ReadVolts : conversion continue sur la voie choisie.</summary>
        ///<returns>Tension d'entrée en volts.</returns>
        public double ReadVolts()
        {
            // Bit 4 set selects continuous conversion.
            I2CBus.Write(Config, (byte)(0x10 | (int)CHannel << 5 | (int)Resolution << 2 | (int)Gain));
            int bits = 12 + 2 * (int)Resolution;
            // The data bytes, high first, then the configuration byte; three data bytes at 18 bits.
            byte[] buffer = I2CBus.Read(Config, bits == 18 ? 4 : 3);
            int code = bits == 18 ? (buffer[0] << 24 | buffer[1] << 16 | buffer[2] << 8) >> 8 : (short)(buffer[0] << 8 | buffer[1]);
            // One step is 2 x 2.048 V / 2^bits before the gain.
            return code * (2 * 2.048 / (1 << bits)) / (1 << (int)Gain);
        }
    }
}
