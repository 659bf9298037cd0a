using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace EmbeddedHardware.Tests
{
    /// <summary>
    /// Starts a device stand-in from stubs/Devices on a pseudo-terminal with socat; Port is the
    /// serial port name that reaches it. Dispose ends it.
    /// </summary>
    public sealed class DeviceOnPty : IDisposable
    {
        readonly Process socat;

        public string Port { get; private set; }

        public DeviceOnPty(string device)
        {
            Port = Path.Combine(Path.GetTempPath(), "pty-" + Guid.NewGuid().ToString("N"));
            string devices = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices.exe");
            socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0} \"EXEC:mono {1} {2}\"", Port, devices, device)) { UseShellExecute = false });
            for (int wait = 0; !File.Exists(Port) && wait < 100; wait++)
                Thread.Sleep(50);
            // Lets the stand-in start before the first command.
            Thread.Sleep(300);
        }

        public void Dispose()
        {
            if (!socat.HasExited)
                socat.Kill();
            socat.WaitForExit();
        }
    }
}
