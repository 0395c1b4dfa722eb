using Microsoft.SPOT.Hardware;
using ToolBoxes;

namespace Microtoolskit.Hardware.Sensors
{
    /// <summary>
    /// TMP102 - librairie pour le capteur de température I2C TI TMP102
    /// Adresse I2C : 0x48 (7bits) quand la broche ADD0 est reliée à la masse
    /// </summary>
    public class TMP102
    {
        /// <summary>
        /// Câblage de la broche ADD0, qui fixe l'adresse I2C sur 7bits
        /// </summary>
        public enum ADD0
        {
            GND = 0x48,
            Zero = GND,
        }

        Microsoft.SPOT.Hardware.I2CDevice.Configuration Config;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="add0">Câblage de la broche ADD0</param>
        /// <param name="FreqBusI2C">Fréquence en KHz du Bus I2C</param>
        public TMP102(ADD0 add0, int FreqBusI2C)
        {
            Config = new Microsoft.SPOT.Hardware.I2CDevice.Configuration((ushort)add0, FreqBusI2C);
        }

        //----------------------------------------------------
        ///<summary>Init : conversion continue (registre de configuration 01h).</summary>
        public void Init()
        {
            // SD = 0 in the first byte keeps the chip converting; 0x60 0xA0 is the 12-bit, 4 Hz default.
            I2CBus.Write(Config, 0x01, 0x60, 0xA0);
        }

        //----------------------------------------------------
        ///<summary>ReadAsCelcius</summary>
        ///<returns>Température en degrés Celsius.</returns>
        public float ReadAsCelcius()
        {
            byte[] buffer = I2CBus.ReadRegisters(Config, 0x00, 2);
            // A 12-bit two's complement value in the top 12 bits, 0.0625 degC a step.
            return ((short)(buffer[0] << 8 | buffer[1]) >> 4) * 0.0625f;
        }
    }
}
