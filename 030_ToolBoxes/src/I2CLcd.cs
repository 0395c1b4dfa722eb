using System.Threading;
using Microsoft.SPOT.Hardware;
using ToolBoxes;

namespace Microtoolskit.Hardware.Displays
{
    /// <summary>
    /// I2CLcd - librairie pour un afficheur LCD HD44780 2 x 16 caractères
    /// piloté en 4 bits par un module I2C PCF8574
    /// </summary>
    public class I2CLcd
    {
        /// <summary>
        /// Câblage du module : Netduino = P0 RS, P1 RW, P2 E, P3 rétroéclairage, P4-P7 D4-D7
        /// </summary>
        public enum LcdManufacturer
        {
            Netduino,
        }

        const byte RS = 0x01;
        const byte E = 0x04;
        const byte Backlight = 0x08;

        Microsoft.SPOT.Hardware.I2CDevice.Configuration Config;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="manufacturer">Câblage du module I2C</param>
        /// <param name="I2C_Add_7bits">Adresse I2C de l'esclave sur 7bits</param>
        public I2CLcd(LcdManufacturer manufacturer, ushort I2C_Add_7bits)
        {
            Config = new Microsoft.SPOT.Hardware.I2CDevice.Configuration(I2C_Add_7bits, 100);
        }

        //----------------------------------------------------
        ///<summary>Init : passage en 4 bits, deux lignes, affichage allumé, curseur masqué.</summary>
        public void Init()
        {
            Thread.Sleep(50);
            // Three times 8-bit mode, then 4-bit mode, each as a single nibble.
            WriteNibble(0x30);
            Thread.Sleep(5);
            WriteNibble(0x30);
            WriteNibble(0x30);
            WriteNibble(0x20);
            WriteByte(0x28, 0);
            WriteByte(0x0C, 0);
            WriteByte(0x06, 0);
        }

        //----------------------------------------------------
        ///<summary>ClearScreen : efface l'écran.</summary>
        public void ClearScreen()
        {
            WriteByte(0x01, 0);
            Thread.Sleep(2);
        }

        //----------------------------------------------------
        ///<summary>PutString</summary>
        ///<param name="column">Colonne (0 à 15).</param>
        ///<param name="line">Ligne (0 ou 1).</param>
        ///<param name="text">Texte à afficher.</param>
        public void PutString(byte column, byte line, string text)
        {
            SetCursor(column, line);
            foreach (char c in text)
                WriteByte((byte)c, RS);
        }

        //----------------------------------------------------
        ///<summary>PutChar</summary>
        ///<param name="column">Colonne (0 à 15).</param>
        ///<param name="line">Ligne (0 ou 1).</param>
        ///<param name="code">Code du caractère.</param>
        public void PutChar(byte column, byte line, byte code)
        {
            SetCursor(column, line);
            WriteByte(code, RS);
        }

        void SetCursor(byte column, byte line)
        {
            // Set DDRAM address: line 0 starts at 00h, line 1 at 40h.
            WriteByte((byte)(0x80 | (line == 0 ? 0x00 : 0x40) + column), 0);
        }

        void WriteByte(byte value, byte rs)
        {
            byte low = (byte)(value << 4);
            I2CBus.Write(Config, Pins(value, rs, E), Pins(value, rs, 0), Pins(low, rs, E), Pins(low, rs, 0));
        }

        void WriteNibble(byte value)
        {
            I2CBus.Write(Config, Pins(value, 0, E), Pins(value, 0, 0));
        }

        static byte Pins(byte nibble, byte rs, byte e)
        {
            // The nibble on D4-D7 (P4-P7) is latched by E high, then E low.
            return (byte)(nibble & 0xF0 | Backlight | rs | e);
        }
    }
}
