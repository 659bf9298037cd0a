using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BribeRix;
using SerialPortEvents;
using Xunit;

namespace EmbeddedHardware.Tests
{
    /// <summary>
    /// A sensor stand-in with the given firmware and serial number, opened as the program opens
    /// one: through USBCableWithSensor.
    /// </summary>
    public sealed class SensorOnPty : IDisposable
    {
        readonly DeviceOnPty device;

        public USBCableWithSensor Cable { get; private set; }

        public Sensor Sensor
        {
            get { return Cable.Sensor; }
        }

        public SensorOnPty(string firmware, string serial = "12345")
        {
            device = new DeviceOnPty("sensor " + firmware + " " + serial);
            Cable = new USBCableWithSensor(device.Port);
            DataReceivedPump.Start(Cable.SerialPort);
        }

        /// <summary>
        /// Writes a byte into the stand-in's memory.
        /// </summary>
        public void Poke(int address, int data)
        {
            Assert.Equal(string.Format(" W {0:00000} {1:00000}\r\n", address, data), Sensor.SendStringGetResponse(string.Format("W 0 {0} {1}\r\n", data, address)));
        }

        /// <summary>
        /// Writes a 16-bit value, high byte first.
        /// </summary>
        public void Poke16(int address, int value)
        {
            // Poke16(0x200, 1000) writes 3 at 0x200 and 232 at 0x201, because 1000 is 0x03E8.
            Poke(address, value >> 8);
            Poke(address + 1, value & 0xFF);
        }

        public void Dispose()
        {
            Cable.SerialPort.Close();
            device.Dispose();
        }
    }

    public class BribeRixTests
    {
        /// <summary>
        /// Writes a calibration CSV: four header rows, the fourth carrying the record count, then
        /// address,value rows.
        /// </summary>
        static string WriteCalibrationFile(string path, params string[] records)
        {
            // Only the count in the fourth row marks the records, so a test can append rows past
            // it that must be ignored.
            File.WriteAllLines(path, new[] { "Calibration", "Sensor", "Created", "Records," + records.Length }.Concat(records));
            return path;
        }

        [Fact]
        public void CalibrationFilePutsHighByteAtStartPlusTwiceAddressAndLowByteAfter()
        {
            // Each record is a word address and a value: "0,4660" puts 0x1234 at word 0, and
            // "3,65280" puts 0xFF00 at word 3.
            string path = WriteCalibrationFile(Path.GetTempFileName(), "0,4660", "3,65280");

            var locations = new CalibrationFile(path, 0x100).sensorMemoryData;

            // Word n starts at the base plus 2n, so word 3 with base 0x100 takes 0x106 and 0x107.
            Assert.Equal(new[] { 0x100, 0x101, 0x106, 0x107 }, locations.Select(l => (int)l.address));
            Assert.Equal(new byte[] { 0x12, 0x34, 0xFF, 0x00 }, locations.Select(l => l.data));
        }

        [Fact]
        public void SensorMemoryLoadsTheCountedRecordsAndReads0xFFWhereNothingWasLoaded()
        {
            string path = WriteCalibrationFile(Path.GetTempFileName(), "0,4660", "2,256");
            // A row past the count in the fourth row is not a record.
            File.AppendAllLines(path, new[] { "1,9999" });
            SensorMemory memory = new SensorMemory();

            memory.loadFileIntoMemory(path, 0x1000);

            // Reads 0x12 at 0x1000 and 0x34 at 0x1001 back as one word, high byte first.
            Assert.Equal(0x1234, memory.get16bit(0x1000));
            // Word 2 of "2,256" lands at 0x1000 + 4.
            Assert.Equal(0x0100, memory.get16bit(0x1004));
            // Word 1 was never loaded, so both of its bytes read 0xFF.
            Assert.Equal(0xFFFF, memory.get16bit(0x1002));
            // A read may straddle records: 0x1005 holds the low byte 0x00 of 256, and 0x1006 is
            // unloaded, which gives 0x00FF.
            Assert.Equal(0x00FF, memory.get16bit(0x1005));
            Assert.Equal(0xFF, memory.get8bit(0x2000));
        }

        [Fact]
        public void SensorMemoryChecksumIsTheStmCrcOfEachByteInTheInclusiveRange()
        {
            SensorMemory memory = new SensorMemory();
            memory.loadFileIntoMemory(WriteCalibrationFile(Path.GetTempFileName(), "0,4660"), 0x100);

            // CRC-32/MPEG-2 over the 32-bit words 0x12, 0x34 and, unloaded, 0xFF.
            Assert.Equal(3220857091u, memory.getChecksum(0x100, 0x101));
            // Moving the end up by one adds the unloaded byte at 0x102 to the checksum.
            Assert.Equal(3769485843u, memory.getChecksum(0x100, 0x102));
            // The range may end at the top address.
            Task<uint> top = Task.Run(() => memory.getChecksum(0xFFFF, 0xFFFF));
            // The call runs on a task so the test can give up after five seconds instead of
            // waiting on it.
            Assert.True(top.Wait(5000), "the checksum did not end");
            // Both ranges cover a single unloaded byte that reads 0xFF, so their checksums match.
            Assert.Equal(memory.getChecksum(0x102, 0x102), top.Result);
        }

        [Fact]
        public void SensorMemoryRefusesASecondLoadOfTheSameAddress()
        {
            string path = WriteCalibrationFile(Path.GetTempFileName(), "0,4660");
            SensorMemory memory = new SensorMemory();
            memory.loadFileIntoMemory(path, 0x100);

            // Loading the same record at the same base a second time throws ArgumentException
            // instead of overwriting.
            Assert.Throws<ArgumentException>(() => memory.loadFileIntoMemory(path, 0x100));
        }

        [Fact]
        public void ALineThatFailsToParseIsDroppedAndTheNextOnesRead()
        {
            // A Sensor with no cable, given text by calling Receive directly.
            Sensor sensor = new Sensor();

            // Both lines arrive in one chunk. The first line's value, 70000, is above 65535, and
            // the test requires that line to be dropped while the second is still read.
            sensor.Receive(" Z 70000\r\n Z 00450\r\n");

            Assert.Equal(450, sensor.ZFiltered);
        }

        [Fact]
        public void AsyncCallsCompleteWhenTheSensorDoesNotAnswer()
        {
            // There is no cable, so nothing answers the commands that the async calls send.
            Sensor sensor = new Sensor();
            var uploads = new BlockingCollection<uploadCalibrationFilesCompletedEventArgs>();
            var dumps = new BlockingCollection<getDebugDataAsyncCompletedCompletedEventArgs>();
            // The handlers may run on a worker thread; the collections let the test wait up to ten
            // seconds for each one.
            sensor.uploadCalibrationFilesCompleted += (sender, e) => uploads.Add(e);
            sensor.getDebugDataAsyncCompleted += (sender, e) => dumps.Add(e);

            sensor.uploadCalibrationFilesAsync(1000, 2000);
            sensor.getDebugDataAsync();

            uploadCalibrationFilesCompletedEventArgs upload;
            getDebugDataAsyncCompletedCompletedEventArgs dump;
            Assert.True(uploads.TryTake(out upload, 10000), "the upload did not complete");
            Assert.True(dumps.TryTake(out dump, 10000), "the debug read did not complete");
            // Even with no answer the upload completes: it reports Fail and gives
            // IncorrectSensorCommandException as Error. The debug read completes too, with a null
            // Result.
            Assert.Equal(PassFail.Fail, upload.Result.passFail);
            Assert.IsType<IncorrectSensorCommandException>(upload.Error);
            Assert.Null(dump.Result);
        }
    }

    public sealed class BribeRixSensorTests : IDisposable
    {
        readonly SensorOnPty device = new SensorOnPty("AL12");

        Sensor Sensor
        {
            get { return device.Sensor; }
        }

        public void Dispose()
        {
            device.Dispose();
        }

        [Fact]
        public void FollowsTheSensorsReadingsAndMessages()
        {
            var changed = new BlockingCollection<string>();
            var lines = new BlockingCollection<string>();
            var sent = new List<string>();
            string received = "";
            // The handlers are attached before waiting, so no change raised by the continuous
            // readings is missed.
            Sensor.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            Sensor.lineReceived += (sender, data) => lines.Add(data);
            Sensor.MessageSending += (sender, data) => sent.Add(data);
            Sensor.MessageReceived += (sender, data) => received += data;

            // Humidity is the last reading that a line sets.
            string property = "";
            // Takes property names until Humidity arrives, waiting at most three seconds for each
            // one, so at least one whole reading line has been parsed before the values are
            // checked.
            while (property != "Humidity")
                Assert.True(changed.TryTake(out property, 3000));
            // The first line raised is a continuous reading, which starts with " D ".
            Assert.StartsWith(" D ", lines.Take());
            // getSerialNumber sends "Y" alone and reads the serial from the " B 12345 00000"
            // reply. The test then finds the same value in serialNumber and its name among the
            // raised changes.
            Assert.Equal(12345u, Sensor.getSerialNumber());

            Assert.Equal(12345u, Sensor.serialNumber);
            Assert.Contains("serialNumber", changed.ToArray());
            Assert.Equal(new[] { "Y\r\n" }, sent);
            Assert.Contains(" B 12345 00000\r\n", received);
            foreach (ushort value in new[] { Sensor.DFiltered, Sensor.DUnfiltered, Sensor.OFiltered, Sensor.OUnfiltered, Sensor.VFiltered, Sensor.VUnfiltered, Sensor.ZUnfiltered })
                Assert.NotEqual(0, value);
            Assert.InRange(Sensor.ZFiltered, 400, 500);
            Assert.InRange(Sensor.Temperature, 21.4f, 21.8f);
            Assert.Equal(45.2f, Sensor.Humidity);
        }

        [Fact]
        public void SendsCommandsAndReadsTheirAnswers()
        {
            // With one argument, the call returns whatever line comes back. The three-argument
            // form also gives the expected answer and the number of attempts.
            Assert.Equal(" K 00002\r\n", Sensor.SendStringGetResponse("K 2\r\n"));
            Assert.Equal(" A 00032\r\n", Sensor.SendStringGetResponse("A 32\r\n", " A 00032\r\n", 2));
            // Each mode call has to complete without throwing. The star reply afterwards still
            // shows the filter of 32 set above.
            Sensor.EnterK0Mode();
            Sensor.EnterK2Mode();
            Sensor.EnterK1Mode();
            Assert.Equal(" * SRN:12345 FLT:00032\r\n", Sensor.getStar());
            Assert.Equal("AL12", Sensor.getFirmware());

            // 86400 seconds after the base date, most significant byte at address 100.
            device.Poke16(100, 0x0001);
            // 0x0001 and 0x5180 together make 0x00015180, which is 86400.
            device.Poke16(102, 0x5180);
            Assert.Equal(new DateTime(2000, 1, 2), Sensor.getCozirProgramDate());
        }

        [Fact]
        public void AWrongOrMissingAnswerIsReported()
        {
            var sent = new List<string>();
            Sensor.MessageSending += (sender, data) => sent.Add(data);

            var error = Assert.Throws<IncorrectSensorResponseException>(() => Sensor.SendStringGetResponse("K 2\r\n", " K 00001\r\n", 2));
            Assert.Equal("No valid response to: 'K 2<CR><LF>' recieved after 2 attempt(s).", error.Message);
            // One send is made for each attempt.
            Assert.Equal(2, sent.Count);
            // The stand-in ignores an empty line.
            Assert.Equal("", Sensor.SendStringGetResponse("\r\n"));
        }

        [Fact]
        public void ReadsMemory()
        {
            // 1000 is 0x03E8, so 3 goes to 0x200 and 232 to 0x201.
            device.Poke16(0x200, 1000);

            // read8 at 0x200 gives the high byte 3, and read8_r at 0x201 gives the low byte 232.
            // read16 and read16_r both give 1000 from 0x200.
            Assert.Equal(3, Sensor.read8(0x200));
            Assert.Equal(232, Sensor.read8_r(0x201));
            Assert.Equal(1000, Sensor.read16(0x200));
            Assert.Equal(1000, Sensor.read16_r(0x200));
            // Memory that was never written reads 0xFFFF.
            Assert.Equal(0xFFFF, Sensor.read16(0x202));
            string dump = Sensor.dumpEEPROM();
            // The dump has 256 lines, each ending in a newline, so splitting leaves one extra
            // empty part after the last.
            Assert.Equal(256, dump.Split('\n').Length - 1);
            // Address 0 was never written and reads 255.
            Assert.StartsWith("Location 0: 255\n", dump);
        }
    
        [Fact]
        public void GetsTheDebugDataAsynchronously()
        {
            var completed = new BlockingCollection<SensorDebugResponse>();
            var information = new List<string>();
            // The async Result is compared with a synchronous getDebugResponse taken afterwards;
            // both read the same unchanged memory.
            Sensor.getDebugDataAsyncCompleted += (sender, e) => completed.Add(e.Result);
            Sensor.SensorInformation += (sender, data) => information.Add(data);

            Sensor.getDebugDataAsync();

            SensorDebugResponse response;
            // Waits up to thirty seconds for completion.
            Assert.True(completed.TryTake(out response, 30000));
            Assert.Equal(Sensor.getDebugResponse().listResults(), response.listResults());
            // "Read Limit" is among the information messages raised during the read.
            Assert.Contains("Read Limit\r\n", information);
        }

        [Fact]
        public void ADebugReadThatFailsStillReturnsTheSensorToK1()
        {
            var lines = new BlockingCollection<string>();
            // Throwing from the MessageSending handler on any command that starts with "R " makes
            // the debug read fail partway. The exception comes out of getDebugResponse as a
            // TimeoutException.
            Sensor.MessageSending += (sender, data) => { if (data.StartsWith("R ")) throw new TimeoutException(); };

            Assert.Throws<TimeoutException>(() => Sensor.getDebugResponse());

            // Subscribes only after the failure, then takes two lines and checks that the second
            // is a continuous reading, so output has resumed.
            Sensor.lineReceived += (sender, data) => lines.Add(data);
            string reading;
            Assert.True(lines.TryTake(out reading, 3000) && lines.TryTake(out reading, 3000));
            Assert.StartsWith(" D ", reading);
        }

        [Fact]
        public void SendsABulkTransferWithProgress()
        {
            var commands = new[] { "W 1 1 768", "W 2 2", "W 3 3 770" }.Select(c => new CommandWithResponse(c + "\r\n", c.StartsWith("W 3") ? " W 00770 00003\r\n" : "1\r\n", TimeSpan.Zero)).ToList();
            var progress = new List<int>();

            Sensor.sendBulkTransfer(commands, e => progress.Add(e.ProgressPercentage));

            // One progress report comes per command: 33, 66 and 100 for three commands.
            Assert.Equal(new[] { 33, 66, 100 }, progress);
            // read16(768) gives 0x0102; shifted left eight bits and ORed with 3, that makes
            // 0x010203.
            Assert.Equal(0x010203, Sensor.read16(768) << 8 | Sensor.read8(770));
            Assert.Equal(sensorActivity.SENSORACTIVITY_LOGGING, Sensor.SensorActivity);
            // Once the first command's expected answer no longer matches, the transfer throws, and
            // the activity is still set back to logging.
            commands[0].ExpectedResponse = "0\r\n";
            Assert.ThrowsAny<Exception>(() => Sensor.sendBulkTransfer(commands, e => { }));
            Assert.Equal(sensorActivity.SENSORACTIVITY_LOGGING, Sensor.SensorActivity);
        }

        [Fact]
        public void HandsABulkTransferToTheCallersHandler()
        {
            var commands = new List<CommandWithResponse> { new CommandWithResponse("W 1 1 768\r\n", "1\r\n", TimeSpan.Zero) };
            var sent = new List<string>();
            Sensor.MessageSending += (sender, data) => sent.Add(data);
            ProgressChangedEventHandler progress = e => { };
            sensorActivity during = sensorActivity.SENSORACTIVITY_LOGGING;
            // The assigned bulkTransfer delegate receives the same command list and progress
            // handler, and records the activity seen while it runs.
            Sensor.bulkTransfer = (sender, given, handler) => { during = Sensor.SensorActivity; Assert.Same(commands, given); Assert.Same(progress, handler); };

            Sensor.sendBulkTransfer(commands, progress);

            // The activity is AUTOWRITE inside the handler and LOGGING afterwards. Nothing reaches
            // the port, because the handler sent nothing.
            Assert.Equal(sensorActivity.SENSORACTIVITY_AUTOWRITE, during);
            Assert.Equal(sensorActivity.SENSORACTIVITY_LOGGING, Sensor.SensorActivity);
            Assert.Empty(sent);
        }

        [Fact]
        public void SetsPinsAndPowerThroughTheCallersDelegates()
        {
            // Assert.Throws needs the exact type, so with no delegates set, setPin and setPower
            // throw plain Exception.
            Assert.Throws<Exception>(() => Sensor.setPin(SensorPin.Boot, SensorPinState.high));
            Assert.Throws<Exception>(() => Sensor.setPower(SensorPowerState.ON));
            var calls = new List<string>();
            // Once the delegates are set, each call goes to them with its pin or state, as the
            // recorded strings show.
            Sensor.setPinDelegate((sender, pin, state) => calls.Add(pin + " " + state));
            Sensor.setPowerDelegate((sender, state) => calls.Add("power " + state));

            Sensor.setPin(SensorPin.NitrogenZero, SensorPinState.low);
            Sensor.setPower(SensorPowerState.OFF);

            Assert.Equal(new[] { "NitrogenZero low", "power OFF" }, calls);
        }

        [Fact]
        public void TheChannelKeepsWhatArrivedForReadExisting()
        {
            // Gives continuous readings time to arrive and be buffered by the channel.
            Thread.Sleep(1200);

            // The first ReadExisting returns what was buffered, starting with a reading line. The
            // second returns "" because the first took everything.
            Assert.StartsWith(" D ", device.Cable.CommsChannel.ReadExisting());
            Assert.Equal("", device.Cable.CommsChannel.ReadExisting());
        }
    }

    public class BribeRixChannelTests
    {
        [Fact]
        public void SendsAndReadsUpToATerminator()
        {
            // The channel's own DataReceived handler must leave the reply to ReadLine.
            using (SensorOnPty device = new SensorOnPty("AL12"))
            {
                // A three-second read timeout stops a missing terminator from blocking the test
                // for good.
                device.Cable.SerialPort.ReadTimeout = 3000;
                var channel = (SerialCommunicationChannel)device.Cable.CommsChannel;
                // Sends "K 0" again until the reply, read up to its "\r\n" and returned without
                // it, is exactly " K 00000". It stops after the sixth try whatever the reply.
                for (int tries = 0; channel.sendDataGetResponseWithTerminator("K 0\r\n", "\r\n") != " K 00000" && tries < 5; tries++)
                {
                }

                // The returned text stops just before the terminator, so the Y reply line comes
                // back and the " B 12345 00000" line that ends it is left out.
                Assert.Equal(" Y,16384,00016,AL12 00000\r\n", channel.sendDataGetResponseWithTerminator("Y\r\n", " B 12345 00000\r\n"));
                // The terminator can sit mid-line; the text before "FLT:" is what comes back.
                Assert.Equal(" * SRN:12345 ", channel.sendDataGetResponseWithTerminator("*\r\n", "FLT:"));
            }
        }

        [Fact]
        public void LogsErrorsToTheEventLog()
        {
            // Each run uses a new directory name.
            string log = Path.Combine(Path.GetTempPath(), "eventlog-" + Guid.NewGuid().ToString("N"));
            // Mono's EventLog reads MONO_EVENTLOG_TYPE. "local:" followed by a path makes it store
            // entries as files under that path, with one folder per log.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + log);

            PELDERIXSystemLogging.logError("upload failed");

            // Exactly one entry file is expected in the Application folder, and it names the
            // source and holds the message.
            string entry = File.ReadAllText(Directory.GetFiles(Path.Combine(log, "Application")).Single());
            Assert.Contains("Source: BribeRix.dll", entry);
            Assert.Contains("upload failed", entry);
        }
}

    public class BribeRixFirmwareTests
    {
        [Theory]
        [InlineData("AL12", typeof(AL12Sensor))]
        [InlineData("AL14", typeof(AL14Sensor))]
        [InlineData("AL17", typeof(ALXSensor))]
        public void ReadsTheSettingsOfAnAlSensor(string firmware, Type settingsClass)
        {
            using (SensorOnPty device = new SensorOnPty(firmware))
            {
                // Address and value pairs, written as 16-bit words. The first nine values come
                // back from the getters asserted below, in the same order.
                int[] words = { 21, 1000, 23, 2000, 36, 300, 38, 7, 40, 8000, 42, 16, 44, 16384, 16, 500, 54, 400, 49, 3456, 47, 1728 };
                for (int i = 0; i < words.Length; i += 2)
                    device.Poke16(words[i], words[i + 1]);
                // These four are single-byte writes.
                device.Poke(51, 1);
                device.Poke(63, 5);
                device.Poke(64, 2);
                device.Poke(67, 2);

                // SensorFactory picks the settings class from the firmware: AL12 and AL14 get
                // their own classes, and AL17 gets ALXSensor.
                AbsSensor settings = SensorFactory.Create(device.Sensor);

                Assert.IsType(settingsClass, settings);
                Assert.Equal(new[] { 1000, 2000, 300, 7, 8000, 16, 16384, 500, 400 }, new[] { settings.getLimit(), settings.getAlarm(), settings.getZero(), settings.getMask(), settings.getSpan(), settings.getFilter(), settings.getAnalogueScale(), settings.getSleepCycles(), settings.getGCommandSetting() }.Select(v => (int)v));
                Assert.Equal(2.5f, settings.getOMultiplier());
                Assert.Equal("First: 1 Day(s). \nPeriodic: 2Day(s)", settings.getAutocalInfo().ToString());
                // Only AL14Sensor has getDotCommand.
                if (settings is AL14Sensor)
                    Assert.Equal(2, ((AL14Sensor)settings).getDotCommand());
            }
        }

        [Fact]
        public void ReadsTheSettingsOfACaSensor()
        {
            using (SensorOnPty device = new SensorOnPty("CA15"))
            {
                // The CA sensor keeps these settings at different addresses from the AL sensors.
                int[] words = { 57, 1000, 59, 2000, 43, 300, 45, 7, 47, 8000, 55, 400, 67, 3456, 65, 1728 };
                for (int i = 0; i < words.Length; i += 2)
                    device.Poke16(words[i], words[i + 1]);
                device.Poke(42, 16);
                device.Poke(69, 0);

                AbsSensor settings = SensorFactory.Create(device.Sensor);

                Assert.IsType<CAXSensor>(settings);
                Assert.Equal(new[] { 1000, 2000, 300, 7, 8000, 16, 400 }, new[] { settings.getLimit(), settings.getAlarm(), settings.getZero(), settings.getMask(), settings.getSpan(), settings.getFilter(), settings.getGCommandSetting() }.Select(v => (int)v));
                // Autocal reports itself disabled but still returns a periodic interval of two
                // days.
                Assert.Equal("AutoCal is Disabled", settings.getAutocalInfo().ToString());
                Assert.Equal(TimeSpan.FromDays(2), settings.getAutocalInfo().periodicAutocal);
                // Settings that the CA class lacks throw NotSupportedException instead of
                // returning a value.
                Assert.Throws<NotSupportedException>(() => settings.getOMultiplier());
                Assert.Throws<NotSupportedException>(() => settings.getSleepCycles());
                Assert.Throws<NotSupportedException>(() => settings.getAnalogueScale());
            }
        }

        [Theory]
        [InlineData("AL12")]
        [InlineData("AL14")]
        [InlineData("AL17")]
        [InlineData("CA15")]
        public void FactoryResetRestoresTheFilterAndContinuousMode(string firmware)
        {
            using (SensorOnPty device = new SensorOnPty(firmware))
            {
                // "A 5" moves the filter away from 16 before the reset.
                device.Sensor.SendStringGetResponse("A 5\r\n");
                var lines = new BlockingCollection<string>();

                Assert.True(SensorFactory.Create(device.Sensor).FactoryReset());

                device.Sensor.lineReceived += (sender, data) => lines.Add(data);
                // The star reply shows the filter back at 16, and the second of the two lines
                // taken afterwards is a continuous reading again.
                Assert.Contains("FLT:00016", device.Sensor.getStar());
                string reading;
                Assert.True(lines.TryTake(out reading, 3000) && lines.TryTake(out reading, 3000));
                Assert.StartsWith(" D ", reading);
            }
        }

        [Theory]
        [InlineData("AL12", "Limit", "1000 ppm")]
        [InlineData("AL14", "Limit", "2000 ppm")]
        [InlineData("AL17", "Alarm", "1.50%")]
        [InlineData("CA15", "Limit", "1000 ppm")]
        [InlineData("CA15", "Alarm", "1.50%")]
        public void DumpsTheDebugSettings(string firmware, string name, string value)
        {
            using (SensorOnPty device = new SensorOnPty(firmware))
            {
                // CA firmware keeps the limit and alarm words at 57 and 59; AL firmware keeps them
                // at 21 and 23.
                bool ca = firmware.StartsWith("CA");
                device.Poke16(ca ? 57 : 21, 1000);
                device.Poke16(ca ? 59 : 23, 15000);
                device.Poke(67, 2);

                // Each row pairs a setting name with its formatted value.
                string[,] rows = device.Sensor.getDebugResponse().listResults();

                // AL14 lists ten rows, CA15 eight, and AL12 and AL17 nine.
                Assert.Equal(firmware == "AL14" ? 10 : firmware == "CA15" ? 8 : 9, rows.GetLength(0));
                // The same words format differently by firmware: 1000 shows as "1000 ppm" on AL12
                // but as "2000 ppm" on AL14.
                Assert.Contains(Enumerable.Range(0, rows.GetLength(0)), row => rows[row, 0] == name && rows[row, 1] == value);
            }
        }
    }

    public class BribeRixUploadTests
    {
        public const string LocalFolder = @"D:\Production Data\Calibration Folders\D";
        /// <summary>
        /// Files and Bases run in parallel: file i loads at Bases[i], so Thermistor.csv loads at
        /// 0x2F00.
        /// </summary>
        static readonly string[] Files = { "VFPD.csv", "VFnormalise.CSV", "LinearisationTables.CSV", "Thermistor.csv", "VFLinTable.csv", "AdaptiveFilter.csv", "ZeroCorrect.csv" };
        static readonly int[] Bases = { 0x100, 0x900, 0xB00, 0x2F00, 0x3100, 0x3300, 0x3500 };

        /// <summary>
        /// Puts a sensor's calibration files, named as the uploaders read them, in the working
        /// directory: three words per file, the first one the file's number times 0x101.
        /// </summary>
        public static void WriteCalibrationFolder(string folder)
        {
            // The first word of file i is (i + 1) × 0x101, which gives 0x101 for VFPD.csv and
            // 0x707 for ZeroCorrect.csv; the third word is 2000.
            for (int file = 0; file < Files.Length; file++)
                File.WriteAllLines(folder + Files[file], new[] { "Calibration", "Sensor", "Created", "Records,3", "0," + (file + 1) * 0x101, "1,1000", "2,2000" });
        }

        /// <summary>
        /// Runs uploadCalibrationFilesAsync and returns its result, its information messages and
        /// its progress.
        /// </summary>
        public static UploadResult Upload(Sensor sensor, List<string> information, List<int> progress)
        {
            var completed = new BlockingCollection<UploadResult>();
            // Locks, because the handlers can run on the upload's thread while the test reads the
            // lists afterwards.
            sensor.SensorInformation += (sender, data) => { lock (information) information.Add(data); };
            sensor.ProgressChanged += e => { lock (progress) progress.Add(e.ProgressPercentage); };
            sensor.uploadCalibrationFilesCompleted += (sender, e) => completed.Add(e.Result);

            sensor.uploadCalibrationFilesAsync(1000, 2000);

            UploadResult result;
            // Waits up to three minutes.
            Assert.True(completed.TryTake(out result, 180000), "the upload did not complete");
            return result;
        }

        /// <summary>
        /// Checks that each calibration file and the limit and alarm landed in the sensor memory.
        /// </summary>
        public static void AssertUploaded(Sensor sensor, int files, int limitAddress)
        {
            // With six files, Thermistor.csv is skipped; with seven, every file is checked.
            for (int file = 0; file < Files.Length; file++)
                if (files == Files.Length || Files[file] != "Thermistor.csv")
                    Assert.Equal((file + 1) * 0x101, sensor.read16((ushort)Bases[file]));
            // Word 2 of VFPD.csv, which is 2000, sits four bytes past its base.
            Assert.Equal(2000, sensor.read16((ushort)(Bases[0] + 4)));
            // The limit and alarm passed to the upload, 1000 and 2000, sit in consecutive words
            // starting at limitAddress.
            Assert.Equal(1000, sensor.read16((ushort)limitAddress));
            Assert.Equal(2000, sensor.read16((ushort)(limitAddress + 2)));
        }

        public const string ShareFolder = @"\\localhost\Production_Data\Production Data\Calibration Folders\D";

        /// <summary>
        /// AL14 reads the production file server's share when its local folder is missing, and
        /// MP01 reads only the share: the ProductionDataServer setting names the server.
        /// </summary>
        [Theory]
        [InlineData("AL12", "21012", LocalFolder, 0x15)]
        [InlineData("AL14", "21014", LocalFolder, 0x15)]
        [InlineData("AL14", "22014", ShareFolder, 0x15)]
        [InlineData("CA15", "21015", @"\\fileserver.example\Production_Data\Production Data\Calibration Folders\D", 0x39)]
        [InlineData("MP01", "21001", ShareFolder, 0x15)]
        public void UploadsTheCalibrationFiles(string firmware, string serial, string folder, int limitAddress)
        {
            // The serial and a trailing backslash complete the folder, and every file name begins
            // with it.
            folder += serial + @"\";
            WriteCalibrationFolder(folder);
            // Only the local cases create the folder as a directory. In the share cases the local
            // folder is missing, so the share is read.
            if (folder.StartsWith(LocalFolder))
                Directory.CreateDirectory(folder);
            using (SensorOnPty device = new SensorOnPty(firmware, serial))
            {
                var information = new List<string>();
                var progress = new List<int>();

                Assert.Equal(PassFail.Pass, Upload(device.Sensor, information, progress).passFail);

                // CA15 checks all seven files; the other firmware skip Thermistor.csv.
                AssertUploaded(device.Sensor, firmware == "CA15" ? 7 : 6, limitAddress);
                // The information messages include "serial : Pass", and the progress reports end
                // at 100.
                Assert.Contains(serial + " : Pass\r\n", information);
                Assert.Equal(100, progress.Last());
                // A SensorInformation.csv written beside the files records the result.
                Assert.Contains("Upload Passed", File.ReadAllText(folder + "SensorInformation.csv"));
            }
        }

        [Theory]
        [InlineData("AL12", "Error loading files\r\n")]
        [InlineData("MP01", "Error loading files\r\n")]
        [InlineData("ZZ01", "No uploader for this firmware\r\n")]
        public void FailsWithoutFilesOrWithoutAnUploader(string firmware, string reason)
        {
            // No files are written for serial 29999, and ZZ01 has no uploader.
            using (SensorOnPty device = new SensorOnPty(firmware, "29999"))
            {
                var information = new List<string>();
                // A marker word lets the test confirm the failed upload left memory alone.
                device.Poke16(0x100, 0x1234);

                Assert.Equal(PassFail.Fail, Upload(device.Sensor, information, new List<int>()).passFail);

                Assert.Contains(reason, information);
                // Whatever the reason, the last message is the serial followed by " : Fail".
                Assert.Equal("29999 : Fail\r\n", information.Last());
                // The sensor keeps its memory.
                Assert.Equal(0x1234, device.Sensor.read16(0x100));
            }
        }

        [Fact]
        public void ARerunWritesTheLimitAndAlarmAgain()
        {
            // Only this test uses serial 23014.
            string folder = LocalFolder + @"23014\";
            WriteCalibrationFolder(folder);
            Directory.CreateDirectory(folder);
            using (SensorOnPty device = new SensorOnPty("AL14", "23014"))
            {
                Assert.Equal(PassFail.Pass, Upload(device.Sensor, new List<string>(), new List<int>()).passFail);
                // Clears the limit and alarm words after the first upload.
                device.Poke16(0x15, 0);
                device.Poke16(0x17, 0);

                // A second upload to the same sensor passes and writes them again.
                Assert.Equal(PassFail.Pass, Upload(device.Sensor, new List<string>(), new List<int>()).passFail);

                AssertUploaded(device.Sensor, 6, 0x15);
            }
        }
    }
}
