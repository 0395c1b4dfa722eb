using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;

namespace ToolBoxes
{
    /// <summary>
    /// PCF8574 - librairie pour les modules d'extension GHI :
    /// -LIB_GHI SKU: PG_0089
    /// -LIB_GHI SKU: PG_0090
    /// Adresse I2C : 0x20 (7bits) / 0x40 (8bits)
    /// </summary>
    public class PCF8574
    {
        Microsoft.SPOT.Hardware.I2CDevice.Configuration Config;
        Microsoft.SPOT.Hardware.I2CDevice BusI2C;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="I2C_Add_7bits">Adresse I2C de l'esclave sur 7bits</param>
        /// <param name="FreqBusI2C">Fréquence en KHz du Bus I2C</param>
        public PCF8574(ushort I2C_Add_7bits, int FreqBusI2C)
        {
            // The address must be the 7-bit form (for example 0x20, not 0x40), and the frequency
            // is in kHz.
            Config = new Microsoft.SPOT.Hardware.I2CDevice.Configuration(I2C_Add_7bits, FreqBusI2C);
        }

        /// <summary>
        /// Constructeur par surchage
        /// </summary>
        /// <param name="I2C_Add_7bits">Adresse I2C de l'esclave sur 7bits</param>
        /// <param name="FreqBusI2C">Fréquence en KHz du Bus I2C</param>
        public PCF8574(byte I2C_Add_7bits, int FreqBusI2C)
        {
            // Widens the byte address so both constructors build the same configuration.
            Config = new Microsoft.SPOT.Hardware.I2CDevice.Configuration((ushort)I2C_Add_7bits, FreqBusI2C);
        }


        //----------------------------------------------------
        ///<summary>Write</summary>
        ///<param name="value">Octet à écrire sur les sorties.</param>
        public void Write(byte value)
        {
            byte[] message = { value }; //message
            I2CDevice.I2CTransaction transaction = Microsoft.SPOT.Hardware.I2CDevice.CreateWriteTransaction(message); //creation transaction

            I2CDevice.I2CTransaction[] Tran = { transaction };

            // Opening the device per call and disposing it right after frees the bus, so other
            // drivers in the program can create their own device on it between calls.
            BusI2C = new Microsoft.SPOT.Hardware.I2CDevice(Config);
            // The timeout is 1000 ms; the count of bytes transferred that Execute returns is not
            // checked.
            BusI2C.Execute(Tran, 1000);
            BusI2C.Dispose();
        }

        //----------------------------------------------------
        ///<summary>Read</summary>
        ///<returns>Octet lu sur les entrées.</returns>
        public byte Read()
        {
            // A one-byte buffer, because the chip returns the state of all eight pins in a single
            // byte.
            var buffer = new byte[1];
            I2CDevice.I2CTransaction transaction = Microsoft.SPOT.Hardware.I2CDevice.CreateReadTransaction(buffer);

            I2CDevice.I2CTransaction[] Tran = { transaction };

            BusI2C = new Microsoft.SPOT.Hardware.I2CDevice(Config);
            BusI2C.Execute(Tran, 1000);
            BusI2C.Dispose();

            // Each bit is one pin of the chip.
            return buffer[0];
        }
    }
}
