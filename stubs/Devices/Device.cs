// Stand-in for the hardware on the far end of a serial port: one console program, the device
// named by its first argument, reading commands on stdin and answering on stdout, lines ending
// "\r\n". Run it on a pty with: socat pty,raw,echo=0,link=PATH EXEC:"mono Devices.exe <device> <args>"
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Devices
{
    abstract class Device
    {
        readonly Stream output = Console.OpenStandardOutput();
        protected readonly object state = new object();
        Timer ticker;

        static int Main(string[] args)
        {
            Device device;
            switch (args.Length > 0 ? args[0] : "")
            {
                case "energyboard": device = new EnergyBoardDevice(); break;
                case "sensor": device = new SensorDevice(args[1], args[2]); break;
                case "seb": device = new SebDevice(); break;
                default:
                    Console.Error.WriteLine("usage: Devices.exe energyboard | sensor <firmware> <serial> | seb");
                    return 1;
            }
            device.Run(Console.OpenStandardInput());
            return 0;
        }

        /// <summary>
        /// Answers each command line until the other end closes.
        /// </summary>
        void Run(Stream input)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                if (b != '\n')
                {
                    line.Append((char)b);
                    continue;
                }
                string command = line.ToString().Trim('\r', ' ');
                line.Clear();
                lock (state)
                    Command(command);
            }
        }

        protected abstract void Command(string command);

        /// <summary>
        /// Calls tick under the state lock every period, until Every is called again; a tick already
        /// waiting for the lock then does nothing.
        /// </summary>
        protected void Every(int periodMs, Action tick)
        {
            if (ticker != null)
                ticker.Dispose();
            Timer timer = null;
            if (tick != null)
                timer = new Timer(_ => { lock (state) if (ticker == timer) tick(); }, null, periodMs, periodMs);
            ticker = timer;
        }

        protected void Write(string line)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
            lock (output)
            {
                output.Write(bytes, 0, bytes.Length);
                output.Flush();
            }
        }

        /// <summary>
        /// The words of a command; a missing or non-numeric argument reads as 0.
        /// </summary>
        protected static int Argument(string[] words, int index)
        {
            int value;
            return index < words.Length && int.TryParse(words[index], out value) ? value : 0;
        }
    }
}
