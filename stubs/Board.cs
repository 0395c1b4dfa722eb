// Stand-in for the Netduino Plus board: not the board, only what lets the programs run here as
// console programs. Inputs are looked up by name: a line NAME=VALUE on standard input sets input
// NAME; until then the environment variable NAME gives it; else it is absent (read as 0).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Microsoft.SPOT
{
    internal static class Board
    {
        static readonly Dictionary<string, string> inputs = new Dictionary<string, string>();

        /// <summary>Raised with the input's name, its old value and its new value.</summary>
        internal static event Action<string, int, int> Changed;

        static Board()
        {
            var reader = new Thread(ReadInputs) { IsBackground = true };
            reader.Start();
        }

        static void ReadInputs()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                int equal = line.IndexOf('=');
                if (equal <= 0)
                    continue;
                string name = line.Substring(0, equal).Trim();
                int old = Number(name);
                lock (inputs)
                    inputs[name] = line.Substring(equal + 1).Trim();
                Changed?.Invoke(name, old, Number(name));
            }
        }

        internal static string Text(string name)
        {
            lock (inputs)
                if (inputs.TryGetValue(name, out string value))
                    return value.Length == 0 ? null : value;
            string variable = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrWhiteSpace(variable) ? null : variable.Trim();
        }

        internal static int Number(string name)
        {
            return int.TryParse(Text(name), out int value) ? value : 0;
        }

        /// <summary>Hex bytes such as "19 00", or null when the input is absent.</summary>
        internal static byte[] Bytes(string name)
        {
            string text = Text(name);
            if (text == null)
                return null;
            string[] parts = text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            var bytes = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                bytes[i] = byte.Parse(parts[i], NumberStyles.HexNumber);
            return bytes;
        }

        internal static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace('-', ' ');
        }
    }
}
