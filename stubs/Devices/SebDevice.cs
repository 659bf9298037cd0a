// Stand-in for the sensor evaluation board with its CO2 / temperature / pressure / humidity
// sensor: readings computed from a drifting CO2 level and the zero point, filter, pressure
// compensation and hours that the commands set; the board's own % commands and @ are
// acknowledged, its register writes kept.
using System;
using System.Collections.Generic;

namespace Devices
{
    class SebDevice : Device
    {
        readonly Dictionary<int, int> registers = new Dictionary<int, int>();
        readonly DateTime started = DateTime.Now;
        int zeroOffset;
        int filter = 16;
        int pressureCompensation = 1013;
        int hours = 1234;

        public SebDevice()
        {
            Mode(1);
        }

        void Mode(int k)
        {
            Every(500, k == 1 ? (Action)(() => Write(Co2())) : null);
        }

        double Seconds
        {
            get { return (DateTime.Now - started).TotalSeconds; }
        }

        int TrueCo2
        {
            get { return 450 + (int)(40 * Math.Sin(Seconds / 5)); }
        }

        string Co2()
        {
            return string.Format(" Z {0:00000}", Math.Max(0, TrueCo2 - zeroOffset));
        }

        /// <summary>
        /// Zeroing moves the zero point so that the present level reads as the given ppm.
        /// </summary>
        void Zero(int ppm)
        {
            zeroOffset = TrueCo2 - ppm;
        }

        /// <summary>
        /// A register write over I2C: register 5 runs a zero command (1 fresh air, 2 nitrogen, 4
        /// the ppm in register 20), 4 is the filter, 118 the pressure compensation.
        /// </summary>
        void WriteRegister(int register, int value)
        {
            registers[register] = value;
            if (register == 4)
                filter = value;
            else if (register == 118)
                pressureCompensation = value;
            else if (register == 5 && value == 1)
                Zero(400);
            else if (register == 5 && value == 2)
                Zero(0);
            else if (register == 5 && value == 4)
                Zero(registers.ContainsKey(20) ? registers[20] : 0);
        }

        protected override void Command(string command)
        {
            string[] words = command.Split(' ');
            int first = Argument(words, 1), second = Argument(words, 2);
            switch (words[0])
            {
                case "":
                    break;
                case "Z":
                case "%B":
                    Write(Co2());
                    break;
                case "%rd16":
                    Write(first == 2 ? Co2() : " ?");
                    break;
                case "%M":
                    double temperature = 22.5 + Math.Sin(Seconds / 7), humidity = 50 + 5 * Math.Sin(Seconds / 11);
                    Write(string.Format(" T {0:00000.00} P {1:00000.00} H {2:00000.00}", temperature, 1013.25 + Math.Sin(Seconds / 13), humidity));
                    break;
                case "%m":
                    for (int sample = 0; sample < 120; sample++)
                        Write(string.Format(" I {0:00000}", sample % 40 < 10 ? 15000 : 800));
                    break;
                case "*":
                    Write(string.Format("* SRN:{0:000000}", 123456));
                    break;
                case "a":
                    Write(string.Format(" a {0:00000}", filter));
                    break;
                case "A":
                    filter = first;
                    Write(string.Format(" A {0:00000}", filter));
                    break;
                case "]":
                    Write(string.Format(" ] {0:00000}", pressureCompensation));
                    break;
                case "[":
                    pressureCompensation = first;
                    Write(string.Format(" [ {0:00000}", pressureCompensation));
                    break;
                case "c":
                    Write(string.Format(" c {0:00000}", hours));
                    break;
                case "K":
                    Mode(first);
                    Write(string.Format(" K {0:00000}", first));
                    break;
                case "U":
                    Zero(0);
                    Write(" U 00000");
                    break;
                case "G":
                    Zero(400);
                    Write(" G 00400");
                    break;
                case "X":
                    Zero(first);
                    Write(string.Format(" X {0:00000}", first));
                    break;
                case "%wr8":
                case "%wr16":
                    WriteRegister(first, second);
                    Write(" " + command);
                    break;
                default:
                    Write(command.StartsWith("%") || command.StartsWith("@") ? " " + command : " ?");
                    break;
            }
        }
    }
}
