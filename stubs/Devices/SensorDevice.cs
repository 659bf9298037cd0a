// Stand-in for the CO2 sensor on a USB cable: 0x4000 bytes of memory that R and r read and W
// writes, a checksum over it, its firmware and serial number, K modes, and readings broadcast
// every 0.5 s in K 1.
using System;

namespace Devices
{
    class SensorDevice : Device
    {
        readonly string firmware;
        readonly string serial;
        readonly byte[] memory = new byte[0x4000];
        int blockAddress;
        int filter = 16;
        int reading;

        public SensorDevice(string firmware, string serial)
        {
            this.firmware = firmware;
            this.serial = serial;
            Erase();
            Mode(1);
        }

        void Erase()
        {
            for (int i = 0; i < memory.Length; i++)
                memory[i] = 0xFF;
        }

        void Mode(int k)
        {
            Every(500, k == 1 ? (Action)(() => Write(Reading())) : null);
        }

        /// <summary>
        /// A CO2 level wandering around 450 ppm, with the detector values derived from it.
        /// Temperature is sent in tenths plus 1000, humidity in tenths.
        /// </summary>
        string Reading()
        {
            int ppm = 450 + (int)(30 * Math.Sin(reading++ / 10.0));
            int detector = 30000 - ppm * 4;
            return string.Format(" D {0:00000} d {1:00000} O {2:00000} o {2:00000} V {3:00000} v {3:00000} Z {4:00000} z {5:00000} T {6:00000} H {7:00000}",
                detector + reading % 7, detector, 20000, 1500, ppm, ppm + reading % 5, 1000 + 215 + reading % 3, 452);
        }

        void Store(int address, int data)
        {
            memory[address % memory.Length] = (byte)data;
        }

        /// <summary>
        /// The same checksum that the uploaders compute: CRC-32 (0x04C11DB7, from all ones) with
        /// each byte fed as one 32-bit word; addresses past the memory read as erased.
        /// </summary>
        int Checksum(int low, int high)
        {
            uint crc = 0xFFFFFFFF;
            for (int address = low; address <= high; address++)
            {
                crc ^= address < memory.Length ? memory[address] : 0xFFu;
                for (int bit = 0; bit < 32; bit++)
                    crc = (crc & 0x80000000) != 0 ? (crc << 1) ^ 0x04C11DB7 : crc << 1;
            }
            return (int)crc;
        }

        protected override void Command(string command)
        {
            string[] words = command.Split(' ');
            int first = Argument(words, 1), second = Argument(words, 2), third = Argument(words, 3);
            switch (words[0])
            {
                case "":
                    break;
                case "Y":
                    Write(string.Format(" Y,{0:00000},{1:00000},{2} 00000", memory.Length, filter, firmware));
                    Write(string.Format(" B {0} 00000", serial));
                    break;
                case "K":
                    Mode(first);
                    Write(string.Format(" K {0:00000}", first));
                    break;
                case "R":
                case "r":
                    Write(string.Format(" {0} {1:00000} {2:00000}", words[0], first, memory[first % memory.Length]));
                    break;
                case "W":
                    if (first == 2)
                    {
                        Store(++blockAddress, second);
                        Write("1");
                    }
                    else if (first == 1)
                    {
                        Store(blockAddress = third, second);
                        Write("1");
                    }
                    else
                    {
                        Store(third, second);
                        Write(string.Format(" W {0:00000} {1:00000}", third, second));
                    }
                    break;
                case "C":
                    Write(string.Format(" C {0}", Checksum(first, second)));
                    break;
                case "ERASE":
                    Erase();
                    Write(" ERASE");
                    break;
                case "A":
                    filter = first;
                    Write(string.Format(" A {0:00000}", first));
                    break;
                case "S":
                case "M":
                    Write(string.Format(" {0} {1:00000}", words[0], first));
                    break;
                case "*":
                    Write(string.Format(" * SRN:{0} FLT:{1:00000}", serial, filter));
                    break;
                case "Q":
                    Write(Reading());
                    break;
                default:
                    Write(" ?");
                    break;
            }
        }
    }
}
