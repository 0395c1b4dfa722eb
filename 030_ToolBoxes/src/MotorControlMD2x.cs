using Microsoft.SPOT.Hardware;
using ToolBoxes;

namespace Microtoolskit.Hardware.MotorDrivers
{
    /// <summary>
    /// MotorControlMD2x - librairie pour le contrôleur de moteurs Devantech MD25
    /// Adresse I2C : 0x58 (7bits) / 0xB0 (8bits) par défaut
    /// </summary>
    public class MotorControlMD2x
    {
        Microsoft.SPOT.Hardware.I2CDevice.Configuration Config;

        /// <summary>
        /// Constructeur par défaut : adresse 0x58, bus à 100 KHz
        /// </summary>
        public MotorControlMD2x()
        {
            Config = new Microsoft.SPOT.Hardware.I2CDevice.Configuration(0x58, 100);
        }

        ///<summary>Vitesse du moteur 1 (registre 0).</summary>
        public byte Speed1
        {
            get { return Register(0); }
        }

        ///<summary>Vitesse du moteur 2, ou rotation selon le mode (registre 1).</summary>
        public byte Speed2Turn
        {
            get { return Register(1); }
        }

        ///<summary>Codeur du moteur 1 (registres 2 à 5).</summary>
        public int Encoder1
        {
            get { return Encoder(2); }
        }

        ///<summary>Codeur du moteur 2 (registres 6 à 9).</summary>
        public int Encoder2
        {
            get { return Encoder(6); }
        }

        ///<summary>Tension de la batterie en dixièmes de volt (registre 10).</summary>
        public byte Battery
        {
            get { return Register(10); }
        }

        ///<summary>Version du logiciel (registre 13).</summary>
        public byte SoftRev
        {
            get { return Register(13); }
        }

        ///<summary>Accélération (registre 14).</summary>
        public byte AccelerationRate
        {
            get { return Register(14); }
        }

        ///<summary>Mode (registre 15).</summary>
        public byte Mode
        {
            get { return Register(15); }
        }

        //----------------------------------------------------
        ///<summary>SetSpeedTurn</summary>
        ///<param name="speed1">Vitesse du moteur 1 (registre 0).</param>
        ///<param name="speed2Turn">Vitesse du moteur 2 ou rotation (registre 1).</param>
        public void SetSpeedTurn(byte speed1, byte speed2Turn)
        {
            I2CBus.Write(Config, 0, speed1, speed2Turn);
        }

        //----------------------------------------------------
        ///<summary>RazEncoders : remise à zéro des codeurs (commande 20h, registre 16).</summary>
        public void RazEncoders()
        {
            I2CBus.Write(Config, 16, 0x20);
        }

        //----------------------------------------------------
        ///<summary>StopMotor : arrêt des deux moteurs (128 en mode 0).</summary>
        public void StopMotor()
        {
            SetSpeedTurn(128, 128);
        }

        byte Register(byte register)
        {
            return I2CBus.ReadRegisters(Config, register, 1)[0];
        }

        int Encoder(byte register)
        {
            // Four bytes, high first, signed.
            byte[] buffer = I2CBus.ReadRegisters(Config, register, 4);
            return buffer[0] << 24 | buffer[1] << 16 | buffer[2] << 8 | buffer[3];
        }
    }
}
