using System.IO.Ports;
using System.Text;

namespace ToolBoxes
{
    /// <summary>
    /// ELCD162 - librairie pour l'afficheur LCD série Comfile ELCD-162 (2 x 16 caractères)
    /// </summary>
    public class ELCD162
    {
        SerialPort Port;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="portName">Nom du port série (COM1, COM2...)</param>
        /// <param name="baudRate">Vitesse en bauds</param>
        /// <param name="parity">Parité</param>
        /// <param name="dataBits">Nombre de bits de données</param>
        /// <param name="stopBits">Nombre de bits de stop</param>
        public ELCD162(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            Port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
            Port.Open();
        }

        //----------------------------------------------------
        ///<summary>Init : initialise l'afficheur.</summary>
        public void Init()
        {
            Send(0xA0);
        }

        //----------------------------------------------------
        ///<summary>ClearScreen : efface l'écran.</summary>
        public void ClearScreen()
        {
            Send(0xA3, 0x01);
        }

        //----------------------------------------------------
        ///<summary>CursorOff : masque le curseur.</summary>
        public void CursorOff()
        {
            Send(0xA3, 0x0C);
        }

        //----------------------------------------------------
        ///<summary>PutString</summary>
        ///<param name="text">Texte à afficher à la position du curseur.</param>
        public void PutString(string text)
        {
            byte[] message = new byte[text.Length + 2];
            message[0] = 0xA8;
            Encoding.ASCII.GetBytes(text, 0, text.Length, message, 1);
            Send(message);
        }

        void Send(params byte[] message)
        {
            Port.Write(message, 0, message.Length);
        }
    }
}
