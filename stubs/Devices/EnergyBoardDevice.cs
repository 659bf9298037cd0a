// Stand-in for the energy board: powers its sensor with + and -, and measures the simulated power
// the sensor draws, 0 uW while unpowered.
using System;

namespace Devices
{
    class EnergyBoardDevice : Device
    {
        bool powered;
        int integrationMs = 1000;
        int sample;

        /// <summary>
        /// A sensor idles at 1500 uW and draws 9500 uW during the 5 of every 20 samples that it
        /// measures.
        /// </summary>
        int Microwatts(int at)
        {
            if (!powered)
                return 0;
            return at % 20 >= 10 && at % 20 < 15 ? 9500 : 1500;
        }

        protected override void Command(string command)
        {
            string[] words = command.Split(' ');
            if (command.Length > 0)
                Every(0, null);
            switch (words[0])
            {
                case "":
                    break;
                case "+":
                    powered = true;
                    break;
                case "-":
                    powered = false;
                    break;
                case "N":
                    integrationMs = Argument(words, 1);
                    break;
                case "S":
                    Write(string.Format("{0} uJ", (long)Microwatts(0) * integrationMs / 1000));
                    break;
                case "M":
                    Every(200, () => Write(string.Format("{0} uW", Microwatts(0))));
                    break;
                case "P":
                    for (int at = 0; at < 20; at++)
                        Write(string.Format("{0} uW", Microwatts(sample++)));
                    break;
                default:
                    Write(" ?");
                    break;
            }
        }
    }
}
