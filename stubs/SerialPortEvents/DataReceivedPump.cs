// Stand-in for the SerialPort.DataReceived event that Mono never raises: on Mono only, a
// background thread polls BytesToRead while the port is open and raises the event through Mono's
// internal SerialPort.OnDataReceived. On other runtimes it does nothing.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace SerialPortEvents
{
    public static class DataReceivedPump
    {
        public static void Start(SerialPort port)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return;
            BindingFlags internals = BindingFlags.NonPublic | BindingFlags.Instance;
            MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", internals, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
            object[] chars = { Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), internals, null, new object[] { SerialData.Chars }, null) };
            Thread pump = new Thread(() =>
            {
                try
                {
                    while (port.IsOpen)
                    {
                        if (port.BytesToRead > 0)
                            raise.Invoke(port, chars);
                        Thread.Sleep(1);
                    }
                }
                catch (Exception) when (!port.IsOpen)
                {
                }
            });
            pump.IsBackground = true;
            pump.Start();
        }
    }
}
