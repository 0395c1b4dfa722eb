// Stand-in for Microsoft.SPOT.Hardware of the .NET Micro Framework 4.3 on the Netduino Plus:
// inputs come from the board stand-in (Board.cs), and each output call prints one line with what
// it set.
using System;
using System.Globalization;

namespace Microsoft.SPOT.Hardware
{
    public static class Cpu
    {
        public enum Pin
        {
            ONBOARD_LED,
            ONBOARD_SW1,
            GPIO_PIN_A0,
            GPIO_PIN_A1,
            GPIO_PIN_A2,
            GPIO_PIN_A3,
            GPIO_PIN_D3,
            GPIO_PIN_D5,
            GPIO_PIN_D13,
        }

        public enum AnalogChannel
        {
            ANALOG_0,
            ANALOG_5 = 5,
        }

        public enum PWMChannel
        {
            PWM_ONBOARD_LED,
            PWM_PIN_D3,
            PWM_PIN_D11,
        }
    }

    public static class Port
    {
        public enum ResistorMode
        {
            Disabled,
        }

        public enum InterruptMode
        {
            InterruptEdgeHigh,
        }
    }

    public delegate void NativeEventHandler(uint data1, uint data2, DateTime time);

    public class InputPort
    {
        protected readonly Cpu.Pin pin;

        /// <summary>
        /// The glitch filter and resistor mode are ignored in this stub, unlike NETMF, which
        /// applies them to the pin.
        /// </summary>
        public InputPort(Cpu.Pin portId, bool glitchFilter, Port.ResistorMode resistor)
        {
            pin = portId;
        }

        public bool Read()
        {
            return Board.Number(pin.ToString()) != 0;
        }
    }

    /// <summary>Calls its handlers on each rising edge of its input while enabled.</summary>
    public class InterruptPort : InputPort
    {
        bool enabled = true;

        public event NativeEventHandler OnInterrupt;

        /// <summary>
        /// The interrupt mode is ignored: this stub fires only on rising edges, whereas NETMF fires
        /// on the edge or level the mode names.
        /// </summary>
        public InterruptPort(Cpu.Pin portId, bool glitchFilter, Port.ResistorMode resistor, Port.InterruptMode interrupt)
            : base(portId, glitchFilter, resistor)
        {
            Board.Changed += (name, old, value) =>
            {
                if (enabled && name == pin.ToString() && old == 0 && value != 0)
                    OnInterrupt?.Invoke((uint)pin, 1, DateTime.Now);
            };
        }

        public void EnableInterrupt()
        {
            enabled = true;
        }

        public void DisableInterrupt()
        {
            enabled = false;
        }
    }

    public class OutputPort
    {
        readonly Cpu.Pin pin;

        public OutputPort(Cpu.Pin portId, bool initialState)
        {
            pin = portId;
            Write(initialState);
        }

        public void Write(bool state)
        {
            Console.WriteLine(pin + "=" + (state ? 1 : 0));
        }
    }

    public class AnalogInput
    {
        readonly Cpu.AnalogChannel channel;

        public double Scale = 1;

        public AnalogInput(Cpu.AnalogChannel channel)
        {
            this.channel = channel;
        }

        /// <summary>Raw 12-bit reading, 0 to 4095.</summary>
        public int ReadRaw()
        {
            return Board.Number(channel.ToString());
        }

        public double Read()
        {
            return ReadRaw() / 4095.0 * Scale;
        }
    }

    public class PWM
    {
        readonly Cpu.PWMChannel channel;
        readonly double frequency;
        double duty;

        /// <summary>
        /// The invert flag is ignored in this stub, unlike NETMF, where it inverts the output.
        /// </summary>
        public PWM(Cpu.PWMChannel channel, double frequency_Hz, double dutyCycle, bool invert)
        {
            this.channel = channel;
            frequency = frequency_Hz;
            duty = dutyCycle;
        }

        public double DutyCycle
        {
            get { return duty; }
            set
            {
                duty = value;
                Show("");
            }
        }

        public void Start()
        {
            Show("start ");
        }

        void Show(string what)
        {
            Console.WriteLine(channel + " " + what + frequency.ToString(CultureInfo.InvariantCulture) + " Hz duty " + duty.ToString("0.###", CultureInfo.InvariantCulture));
        }
    }

    public class I2CDevice : IDisposable
    {
        public class Configuration
        {
            internal readonly ushort Address;

            /// <summary>
            /// The clock rate is dropped in this stub, unlike NETMF, which keeps it as ClockRateKhz
            /// for the bus.
            /// </summary>
            public Configuration(ushort address, int clockRateKhz)
            {
                Address = address;
            }
        }

        public class I2CTransaction
        {
            internal readonly byte[] Buffer;
            internal readonly bool IsRead;

            internal I2CTransaction(byte[] buffer, bool isRead)
            {
                Buffer = buffer;
                IsRead = isRead;
            }
        }

        readonly Configuration config;

        public I2CDevice(Configuration config)
        {
            this.config = config;
        }

        public static I2CTransaction CreateReadTransaction(byte[] buffer)
        {
            return new I2CTransaction(buffer, true);
        }

        public static I2CTransaction CreateWriteTransaction(byte[] buffer)
        {
            return new I2CTransaction(buffer, false);
        }

        /// <summary>
        /// A read that follows a write starts at the register named by the write's first byte,
        /// any other at register 0. A chip with no I2C_XX input does not answer: 0 bytes.
        /// </summary>
        public int Execute(I2CTransaction[] xActions, int timeout)
        {
            // The timeout is ignored in this stub; NETMF gives up on the transactions after that
            // many milliseconds.
            string name = "I2C_" + config.Address.ToString("X2");
            byte[] registers = Board.Bytes(name);
            int transferred = 0;
            for (int t = 0; t < xActions.Length; t++)
            {
                byte[] buffer = xActions[t].Buffer;
                if (!xActions[t].IsRead)
                    Console.WriteLine(name + " write " + Board.Hex(buffer));
                else if (registers != null)
                {
                    int start = t > 0 && !xActions[t - 1].IsRead ? xActions[t - 1].Buffer[0] : 0;
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = start + i < registers.Length ? registers[start + i] : (byte)0;
                }
                if (registers != null)
                    transferred += buffer.Length;
            }
            return transferred;
        }

        public void Dispose()
        {
        }
    }

    public class OneWire
    {
        int next;

        public OneWire(OutputPort port)
        {
        }

        /// <summary>1 when a device answers (the ONEWIRE input is set), else 0.</summary>
        public int TouchReset()
        {
            return Board.Bytes("ONEWIRE") == null ? 0 : 1;
        }

        public int WriteByte(int sendByte)
        {
            Console.WriteLine("ONEWIRE write " + sendByte.ToString("X2"));
            return 1;
        }

        /// <summary>The ONEWIRE bytes in turn, going round.</summary>
        public int ReadByte()
        {
            byte[] bytes = Board.Bytes("ONEWIRE");
            return bytes == null ? 0 : bytes[next++ % bytes.Length];
        }
    }
}
