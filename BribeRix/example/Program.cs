/*
 * Reads the sensor's identity and settings with direct calls, then starts two asynchronous
 * operations, the debug dump and the calibration upload, and blocks on each until its completion
 * handler signals the shared AutoResetEvent. The receive pump is started on the cable's port
 * before the first sensor call. Settings are read before and after the upload, so changes to limit
 * and alarm show.
 */
using System;
using System.Threading;
using BribeRix;

namespace BribeRixExample
{
    /// <summary>
    /// Opens the CO2 sensor on the port named on the command line, prints its serial number,
    /// firmware, settings and debug dump, then uploads its calibration files.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            USBCableWithSensor cable = new USBCableWithSensor(args[0]);
            SerialPortEvents.DataReceivedPump.Start(cable.SerialPort);
            Sensor sensor = cable.Sensor;
            Console.WriteLine("Serial number: {0}", sensor.getSerialNumber());
            Console.WriteLine("Firmware: {0}", sensor.getFirmware());
            PrintSettings(SensorFactory.Create(sensor));

            // The same event serves both waits; being auto-reset, each WaitOne takes the one Set
            // of its own completion handler.
            AutoResetEvent done = new AutoResetEvent(false);
            sensor.getDebugDataAsyncCompleted += (sender, e) =>
            {
                Console.WriteLine("Debug dump:");
                Console.Write(e.Result);
                done.Set();
            };
            sensor.getDebugDataAsync();
            done.WaitOne();

            Console.WriteLine("Uploading calibration files with limit 2000 and alarm 1500:");
            // Starting at -10 prints the first report; later ones print only 10 points above the
            // last printed, so 0, 5, 12, 19, 25 shows 0, 12, 25.
            int shown = -10;
            sensor.ProgressChanged += e =>
            {
                if (e.ProgressPercentage >= shown + 10)
                    Console.WriteLine("  {0} %", shown = e.ProgressPercentage);
            };
            sensor.SensorInformation += (sender, data) => Console.WriteLine("  " + data.TrimEnd());
            sensor.uploadCalibrationFilesCompleted += (sender, e) =>
            {
                Console.WriteLine("Upload: {0}", e.Result.passFail);
                done.Set();
            };
            sensor.uploadCalibrationFilesAsync(2000, 1500);
            done.WaitOne();
            PrintSettings(SensorFactory.Create(sensor));
            cable.SerialPort.Close();
        }

        static void PrintSettings(AbsSensor settings)
        {
            Console.WriteLine("Settings ({0}):", settings.GetType().Name);
            Console.WriteLine("  limit {0}, alarm {1}, zero {2}, mask {3}, span {4}, filter {5}", settings.getLimit(), settings.getAlarm(), settings.getZero(), settings.getMask(), settings.getSpan(), settings.getFilter());
            Console.WriteLine("  auto-calibration: {0}", settings.getAutocalInfo().ToString().Replace("\n", " "));
        }
    }
}
