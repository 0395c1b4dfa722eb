namespace TestNetduinoI2CLEDBP
{
    public class Program
    {
        public static void Main()
        {
            // Adresses I2C des PCF8574 (set par les switch DIP du module PCF8574)

            // PCF8574 (0 0 0) -> Commande des LED
            ushort addresseI2CLEDBP   = 0x38;

            //PCF8574 (1 1 1) -> Lecture Sollicitations Utilisateur
            ushort addresseI2CBP_BP   = 0x3F;

            // Fréquence en KHz du bus I2C des LED
            short freqBusLEDBP = 100;

            // Fréquence en KHz du bus I2C des boutons poussoirs
            short freqBusBP_BP = 200;

            // Initialise composant en I2C
            ToolBoxes.PCF8574 i2cLEDBP  = new ToolBoxes.PCF8574(addresseI2CLEDBP, freqBusLEDBP);
            ToolBoxes.PCF8574 i2cBP_BP  = new ToolBoxes.PCF8574(addresseI2CBP_BP, freqBusBP_BP);


            // Eteint toutes les LED
            byte valeurLED = 0xFF;
            // All LEDs are forced off before the loop starts, so none lights before the first
            // button read.
            i2cLEDBP.Write(valeurLED);

            // Boucle infinie
            while (true)
            {
                // Lit les boutons poussoirs
                valeurLED = i2cBP_BP.Read();

                // Since writing 0xFF turns every LED off, a bit read as 1 lights its LED once
                // inverted. For example, a read of 0xFE is written as 0x01, which lights LEDs 1 to
                // 7 and leaves LED 0 off.
                valeurLED = (byte)~valeurLED;

                // Ecrit la valeur de la LED
                i2cLEDBP.Write(valeurLED);
            }
        }
    }
}
