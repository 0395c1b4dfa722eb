using Microsoft.SPOT.Hardware;
using ToolBoxes;

namespace Microtoolskit.Hardware.Sensors
{
    /// <summary>
    /// MLX90614 - librairie pour le thermomètre infrarouge Melexis MLX90614
    /// Adresse I2C : 0x5A (7bits) par défaut
    /// </summary>
    public class MLX90614
    {
        Microsoft.SPOT.Hardware.I2CDevice.Configuration Config;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="I2C_Add_7bits">Adresse I2C de l'esclave sur 7bits</param>
        /// <param name="FreqBusI2C">Fréquence en KHz du Bus I2C</param>
        public MLX90614(ushort I2C_Add_7bits, int FreqBusI2C)
        {
            Config = new Microsoft.SPOT.Hardware.I2CDevice.Configuration(I2C_Add_7bits, FreqBusI2C);
        }

        //----------------------------------------------------
        ///<summary>Read_TA_AsCelcius</summary>
        ///<returns>Température ambiante (RAM 06h) en degrés Celsius.</returns>
        public double Read_TA_AsCelcius()
        {
            return ReadAsCelcius(0x06);
        }

        //----------------------------------------------------
        ///<summary>Read_Tobj_AsCelcius</summary>
        ///<returns>Température de l'objet visé (RAM 07h) en degrés Celsius.</returns>
        public double Read_Tobj_AsCelcius()
        {
            return ReadAsCelcius(0x07);
        }

        double ReadAsCelcius(byte command)
        {
            // Low byte, high byte, then the PEC, which is not checked.
            byte[] buffer = I2CBus.ReadRegisters(Config, command, 3);
            return (buffer[1] << 8 | buffer[0]) * 0.02 - 273.15;
        }
    }
}
