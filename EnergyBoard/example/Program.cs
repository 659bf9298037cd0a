using System;
using System.Threading;
using EnergyBoard;

namespace EnergyBoardExample
{
    /// <summary>
    /// Opens the energy board on the port named on the command line, powers its sensor and prints
    /// what it measures: single shots at two integration times, continuous readings and a profile.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            energyBoardwithUSB board = new energyBoardwithUSB(args[0]);
            SerialPortEvents.DataReceivedPump.Start(board.serialPort);
            board.energyBoard.newuJEvent += sender => Console.WriteLine("  {0} uJ", board.energyBoard.uJ);
            board.energyBoard.newuWEvent += sender => Console.WriteLine("  {0} uW", board.energyBoard.uW);

            board.energyBoard.powerSensor(true);
            foreach (int ms in new[] { 1000, 2500 })
            {
                board.energyBoard.integrationTime = ms;
                Console.WriteLine("Single shot, integration time {0} ms:", ms);
                board.energyBoard.triggerSingle();
                Thread.Sleep(500);
            }
            Console.WriteLine("Continuous:");
            board.energyBoard.triggerContinuous();
            Thread.Sleep(1100);
            Console.WriteLine("Profile:");
            board.energyBoard.captureProfile();
            Thread.Sleep(500);
            Console.WriteLine("Mode: {0}", board.energyBoard.mode);
            board.energyBoard.powerSensor(false);
            board.serialPort.Close();
        }
    }
}
