using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts a built program on the board stand-in, in a folder of its own: its inputs, the lines
    /// that it prints, and its serial ports, each a socat pty linked under the port's name.
    /// </summary>
    sealed class Run : IDisposable
    {
        static readonly DirectoryInfo Output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/'));
        static readonly string Root = Output.Parent.Parent.Parent.Parent.FullName;

        readonly string folder = Directory.CreateTempSubdirectory("netduino").FullName;
        readonly List<Process> processes = new List<Process>();
        readonly BlockingCollection<(string Line, long At)> lines = new BlockingCollection<(string, long)>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        Process program;

        public Port Serial(string name)
        {
            var port = new Port(Begin("socat", "-d pty,raw,echo=0,link=" + name + " -", new string[0]));
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(folder, name)); i++)
                Thread.Sleep(50);
            return port;
        }

        /// <summary>Starts the program with inputs NAME=VALUE given as environment variables.</summary>
        public Run Start(string name, params string[] inputs)
        {
            string dll = Path.Combine(Root, name, "bin", Output.Parent.Name, Output.Name, name + ".dll");
            program = Begin("dotnet", "exec " + dll, inputs);
            // A thread of its own, so that each line is timed when it comes.
            new Thread(() =>
            {
                string line;
                while ((line = program.StandardOutput.ReadLine()) != null)
                    lines.Add((line, clock.ElapsedMilliseconds));
            }) { IsBackground = true }.Start();
            return this;
        }

        Process Begin(string file, string arguments, string[] inputs)
        {
            var info = new ProcessStartInfo(file, arguments)
            {
                WorkingDirectory = folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            foreach (string input in inputs)
                info.Environment[input.Split('=')[0]] = input.Substring(input.IndexOf('=') + 1);
            Process process = Process.Start(info);
            processes.Add(process);
            return process;
        }

        /// <summary>Sets an input while the program runs, as a line NAME=VALUE on its standard input.</summary>
        public void Set(string input)
        {
            program.StandardInput.WriteLine(input);
            program.StandardInput.Flush();
        }

        /// <summary>Waits for the line, after those already seen; returns when it came, in ms.</summary>
        public long Expect(string line, int seconds = 10)
        {
            return Next(line.Equals, line, seconds).At;
        }

        /// <summary>Waits for the next line that starts with the text; returns its rest.</summary>
        public string After(string start, int seconds = 10)
        {
            return Next(l => l.StartsWith(start), start, seconds).Line.Substring(start.Length);
        }

        (string Line, long At) Next(Func<string, bool> wanted, string what, int seconds)
        {
            var last = new Queue<string>();
            var deadline = DateTime.Now.AddSeconds(seconds);
            while (lines.TryTake(out var next, Math.Max(0, (int)(deadline - DateTime.Now).TotalMilliseconds)))
            {
                if (wanted(next.Line))
                    return next;
                last.Enqueue(next.Line);
                if (last.Count > 20)
                    last.Dequeue();
            }
            Assert.Fail("'" + what + "' not printed; the last lines: " + string.Join(" | ", last));
            return default;
        }

        public void Dispose()
        {
            foreach (Process process in processes)
            {
                process.Kill(true);
                process.WaitForExit();
            }
            Directory.Delete(folder, true);
        }
    }

    /// <summary>The device end of a serial port: what the program sends, and what it is sent.</summary>
    sealed class Port
    {
        readonly Process socat;
        readonly StringBuilder received = new StringBuilder();
        int seen;

        public Port(Process socat)
        {
            this.socat = socat;
            new Thread(() =>
            {
                var buffer = new byte[256];
                int count;
                while ((count = socat.StandardOutput.BaseStream.Read(buffer, 0, buffer.Length)) > 0)
                    lock (received)
                    {
                        received.Append(Encoding.Latin1.GetString(buffer, 0, count));
                        Monitor.PulseAll(received);
                    }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Waits for the bytes (as Latin-1 text) after those already seen; returns those up to their end.</summary>
        public string Expect(string bytes, int seconds = 10)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            lock (received)
            {
                int at;
                while ((at = received.ToString().IndexOf(bytes, seen, StringComparison.Ordinal)) < 0)
                    if (!Monitor.Wait(received, deadline - DateTime.Now > TimeSpan.Zero ? deadline - DateTime.Now : TimeSpan.Zero))
                        Assert.Fail("'" + bytes + "' not received; received: " + received.ToString(seen, received.Length - seen));
                string got = received.ToString(seen, at + bytes.Length - seen);
                seen = at + bytes.Length;
                return got;
            }
        }

        public void Send(string text)
        {
            socat.StandardInput.Write(text);
            socat.StandardInput.Flush();
        }
    }
}
