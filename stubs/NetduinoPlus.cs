// Stand-in for SecretLabs.NETMF.Hardware.NetduinoPlus: the Netduino Plus names of its pins, PWM
// channels and serial ports. The serial ports are opened by name in the working directory.
using Microsoft.SPOT.Hardware;

namespace SecretLabs.NETMF.Hardware.NetduinoPlus
{
    public static class Pins
    {
        public const Cpu.Pin ONBOARD_LED = Cpu.Pin.ONBOARD_LED;
        public const Cpu.Pin ONBOARD_SW1 = Cpu.Pin.ONBOARD_SW1;
        public const Cpu.Pin GPIO_PIN_A0 = Cpu.Pin.GPIO_PIN_A0;
        public const Cpu.Pin GPIO_PIN_A1 = Cpu.Pin.GPIO_PIN_A1;
        public const Cpu.Pin GPIO_PIN_A2 = Cpu.Pin.GPIO_PIN_A2;
        public const Cpu.Pin GPIO_PIN_A3 = Cpu.Pin.GPIO_PIN_A3;
        public const Cpu.Pin GPIO_PIN_D3 = Cpu.Pin.GPIO_PIN_D3;
        public const Cpu.Pin GPIO_PIN_D5 = Cpu.Pin.GPIO_PIN_D5;
        public const Cpu.Pin GPIO_PIN_D13 = Cpu.Pin.GPIO_PIN_D13;
    }

    public static class PWMChannels
    {
        public const Cpu.PWMChannel PWM_ONBOARD_LED = Cpu.PWMChannel.PWM_ONBOARD_LED;
        public const Cpu.PWMChannel PWM_PIN_D3 = Cpu.PWMChannel.PWM_PIN_D3;
        public const Cpu.PWMChannel PWM_PIN_D11 = Cpu.PWMChannel.PWM_PIN_D11;
    }

    public static class SerialPorts
    {
        public const string COM1 = "COM1";
    }
}
