/*
 * Opens COM1 at 115200 baud and loops forever, sending "Compte:" plus an incrementing counter and
 * CRLF as UTF-8 bytes, echoing each line to debug output.
 */
using System;
using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using SecretLabs.NETMF.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;
using System.IO.Ports;
using System.Text;


namespace TestNetduinoUART
{
    public class Program
    {
        public static void Main()
        {
            var _serialPort = new SerialPort(SerialPorts.COM1, 115200);
            var compte = 0;
            _serialPort.Open();
            while (true)
            {
                  string txtToSend = "Compte:" + compte.ToString() + "\r\n";
                  Byte[] bytearray = Encoding.UTF8.GetBytes(txtToSend);
                  _serialPort.Write(bytearray, 0, bytearray.Length);
                  Debug.Print(txtToSend);
                  compte++;
                  // The 100 ms pause limits output to at most about ten lines per second.
                  Thread.Sleep(100);
            }
        }
    }
}
