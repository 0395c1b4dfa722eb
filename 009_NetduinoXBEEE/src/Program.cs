using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using SecretLabs.NETMF.Hardware;
using SecretLabs.NETMF.Hardware.NetduinoPlus;
using System.Threading;
using System.IO.Ports;

namespace NetduinoXBEE_E {
    public class Program {
        public static void Main() {
            int i = 0;

            // Inicializa a porta serial 
            SerialPort serial = new SerialPort(SerialPorts.COM1, 9600, Parity.None, 8, StopBits.One);
            serial.Open();

            // Envia os valores do contador ao Xbee Coordenador
            while (true) {
                // Counts 0 through 65535 inclusive, so each pass sends 65536 values; the outer
                // loop then restarts at zero. At one value every two seconds a pass takes about 36
                // hours.
                for (i = 0; i <= 65535; i++) {
                    // The newline ends each value so the receiver can split the stream into lines.
                    string data = i.ToString() + "\n";
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
                    serial.Write(bytes, 0, bytes.Length);
                    Thread.Sleep(2000); // Após enviar o valor, ele espera o tempo determinado
                }
            }
        }
    }
}
