// Stand-in launcher for Mono, which never raises SerialPort.DataReceived: runs the program's own
// entry point, and each time frmMain connects a board, starts the DataReceived pump for its port.
using System;
using System.Threading;
using SensorClassExampleProject;
using SensorEvaluationBoardComms;
using SerialPortEvents;

namespace Launcher
{
    static class Launcher
    {
        [STAThread]
        static void Main()
        {
            Thread watcher = new Thread(() =>
            {
                SensorEvaluationBoard pumped = null;
                while (true)
                {
                    SensorEvaluationBoard board = frmMain.pelderixCEB;
                    if (board != null && board != pumped && board.serialPort.IsOpen)
                    {
                        DataReceivedPump.Start(board.serialPort);
                        pumped = board;
                    }
                    Thread.Sleep(50);
                }
            });
            watcher.IsBackground = true;
            watcher.Start();
            typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);
        }
    }
}
