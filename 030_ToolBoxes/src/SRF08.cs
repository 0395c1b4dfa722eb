using System.Threading;
using Microsoft.SPOT.Hardware;
using ToolBoxes;

namespace Microtoolskit.Hardware.Sensors
{
    /// <summary>
    /// SRF08 - librairie pour le télémètre à ultrasons Devantech SRF08
    /// Adresse I2C : 0x70 (7bits) / 0xE0 (8bits) par défaut
    /// </summary>
    public class SRF08
    {
        /// <summary>
        /// Unité de la mesure, chaque valeur étant la commande écrite dans le registre 0
        /// </summary>
        public enum MeasuringUnits
        {
            Inches = 0x50,
            Cm = 0x51,
            MicSeconds = 0x52,
        }

        Microsoft.SPOT.Hardware.I2CDevice.Configuration Config;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="I2C_Add_7bits">Adresse I2C de l'esclave sur 7bits</param>
        /// <param name="FreqBusI2C">Fréquence en KHz du Bus I2C</param>
        public SRF08(ushort I2C_Add_7bits, int FreqBusI2C)
        {
            Config = new Microsoft.SPOT.Hardware.I2CDevice.Configuration(I2C_Add_7bits, FreqBusI2C);
            Mode = MeasuringUnits.Cm;
        }

        ///<summary>Version du logiciel (registre 0).</summary>
        public byte VersSoft
        {
            get { return I2CBus.ReadRegisters(Config, 0, 1)[0]; }
        }

        ///<summary>Luminosité (registre 1).</summary>
        public byte LightSensor
        {
            get { return I2CBus.ReadRegisters(Config, 1, 1)[0]; }
        }

        ///<summary>Unité de la dernière mesure.</summary>
        public MeasuringUnits Mode { get; private set; }

        ///<summary>Octet haut du premier écho de la dernière mesure.</summary>
        public byte FirstEchoHighByte { get; private set; }

        ///<summary>Octet bas du premier écho de la dernière mesure.</summary>
        public byte FirstEchoLowByte { get; private set; }

        //----------------------------------------------------
        ///<summary>ReadRange</summary>
        ///<param name="units">Unité de la mesure.</param>
        ///<returns>Distance du premier écho dans cette unité.</returns>
        public int ReadRange(MeasuringUnits units)
        {
            I2CBus.Write(Config, 0, (byte)units);
            // The chip does not answer on the bus until the ranging ends, 65 ms at the most.
            Thread.Sleep(70);
            byte[] echo = I2CBus.ReadRegisters(Config, 2, 2);
            Mode = units;
            FirstEchoHighByte = echo[0];
            FirstEchoLowByte = echo[1];
            return echo[0] << 8 | echo[1];
        }
    }
}
