using Microsoft.SPOT.Hardware;

namespace ToolBoxes
{
    /// <summary>
    /// I2CBus - échanges I2C communs aux pilotes de la boîte à outils
    /// </summary>
    internal static class I2CBus
    {
        //----------------------------------------------------
        ///<summary>Write</summary>
        ///<param name="Config">Configuration I2C de l'esclave.</param>
        ///<param name="message">Octets à écrire, le premier étant le registre visé.</param>
        internal static void Write(I2CDevice.Configuration Config, params byte[] message)
        {
            Execute(Config, I2CDevice.CreateWriteTransaction(message));
        }

        //----------------------------------------------------
        ///<summary>Read</summary>
        ///<param name="Config">Configuration I2C de l'esclave.</param>
        ///<param name="count">Nombre d'octets à lire.</param>
        ///<returns>Octets lus sans sélection de registre.</returns>
        internal static byte[] Read(I2CDevice.Configuration Config, int count)
        {
            var buffer = new byte[count];
            Execute(Config, I2CDevice.CreateReadTransaction(buffer));
            return buffer;
        }

        //----------------------------------------------------
        ///<summary>ReadRegisters</summary>
        ///<param name="Config">Configuration I2C de l'esclave.</param>
        ///<param name="register">Premier registre lu.</param>
        ///<param name="count">Nombre d'octets à lire.</param>
        ///<returns>Octets lus à partir du registre, dans une seule transaction.</returns>
        internal static byte[] ReadRegisters(I2CDevice.Configuration Config, byte register, int count)
        {
            var buffer = new byte[count];
            Execute(Config, I2CDevice.CreateWriteTransaction(new byte[] { register }), I2CDevice.CreateReadTransaction(buffer));
            return buffer;
        }

        static void Execute(I2CDevice.Configuration Config, params I2CDevice.I2CTransaction[] Tran)
        {
            // The device is opened per call and disposed right after, as in PCF8574.
            var BusI2C = new I2CDevice(Config);
            BusI2C.Execute(Tran, 1000);
            BusI2C.Dispose();
        }
    }
}
