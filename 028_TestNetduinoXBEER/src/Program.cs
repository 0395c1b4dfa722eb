using System.Text;
using Microsoft.SPOT;
using SecretLabs.NETMF.Hardware.NetduinoPlus;
using System.IO.Ports;

namespace TestNetduinoXBEE_R
{
    public class Program
    {
        public static void Main()
        {
            SerialPort comX = new SerialPort(SerialPorts.COM1, 9600, Parity.None, 8, StopBits.One);
            ToolBoxes.ELCD162 display = new ToolBoxes.ELCD162("COM2", 19200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);

            byte[] inBuffer = new byte[6];
	    int index;
	    bool completeMessage;
            char[] charBuffer;
            int mSize;
            string messageString;

            display.Init();
            display.ClearScreen();
            display.CursorOff();

            index = 0;
            comX.Open();

            while (true)
            {
                completeMessage = false;

                do
                {
                    // Read blocks until a byte arrives; the inner loop then drains whatever is
                    // already queued up to the line feed, so one pass can end mid-message with
                    // completeMessage still false.
                    comX.Read(inBuffer,index,1);
                    if (inBuffer[index] != 10)
                    {
                        // Once the last slot is reached the index stops advancing, so extra bytes
                        // of an overlong message overwrite that slot instead of overrunning the
                        // six-byte buffer.
                        if (index < inBuffer.Length - 1)
                            index++;
                    }
                    else
                    {
                        index = 0;
                        completeMessage = true;
                    }
                } while (!completeMessage && comX.BytesToRead > 0);

                if (completeMessage)
                {
                    // GetChars converts all six bytes, including the line feed and any zeros, so
                    // only the leading digits are kept below.
                    charBuffer = System.Text.Encoding.UTF8.GetChars(inBuffer);
                    mSize = MessageSize(inBuffer);
                    messageString = new string(charBuffer, 0, mSize);
                    display.ClearScreen();
                    display.PutString(messageString);
                    // Zeroing prevents digits from a longer earlier message being counted as part
                    // of a shorter one.
                    Clear_Buffer(inBuffer);
                }
            }
        }

        static int MessageSize(byte[] inBuffer)
        {
            // Here we find out the size of the message by
            // counting the digits at the start of the received message.

            int i = 0;
            while (i < inBuffer.Length && inBuffer[i] >= '0' && inBuffer[i] <= '9')
            {
                i++;
            }
            return i;
        }

        static void Clear_Buffer(byte[] inBuffer)
        {
            for (int i = 0; i < inBuffer.Length; i++)
                inBuffer[i] = 0;
        }
    }
}
