using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using EnergyBoard;
using SerialPortEvents;
using Xunit;

namespace EmbeddedHardware.Tests
{
    public sealed class EnergyBoardTests : IDisposable
    {
        readonly DeviceOnPty device = new DeviceOnPty("energyboard");
        readonly energyBoardwithUSB board;
        readonly BlockingCollection<float> microjoules = new BlockingCollection<float>();
        readonly BlockingCollection<float> microwatts = new BlockingCollection<float>();

        public EnergyBoardTests()
        {
            board = new energyBoardwithUSB(device.Port);
            DataReceivedPump.Start(board.serialPort);
            board.energyBoard.newuJEvent += sender => microjoules.Add(board.energyBoard.uJ);
            board.energyBoard.newuWEvent += sender => microwatts.Add(board.energyBoard.uW);
        }

        public void Dispose()
        {
            board.serialPort.Close();
            device.Dispose();
        }

        static float Next(BlockingCollection<float> readings)
        {
            float reading;
            Assert.True(readings.TryTake(out reading, 3000), "no reading from the board");
            return reading;
        }

        [Fact]
        public void PowersTheSensorOnAndOff()
        {
            // Unpowered, a single shot reads 0 µJ; once powered, it reads more than 0.
            board.energyBoard.powerSensor(false);
            board.energyBoard.triggerSingle();
            Assert.Equal(0, Next(microjoules));

            board.energyBoard.powerSensor(true);
            board.energyBoard.triggerSingle();
            Assert.True(Next(microjoules) > 0);
        }

        [Fact]
        public void TakesSingleContinuousAndProfileReadings()
        {
            List<string> raw = new List<string>();
            board.energyBoard.newEBLine += (sender, data) => { lock (raw) raw.Add(data); };
            board.energyBoard.powerSensor(true);

            board.energyBoard.triggerSingle();
            Assert.True(Next(microjoules) > 0);
            Assert.Equal(EnergyBoardMode.SINGLESHOT, board.energyBoard.mode);

            board.energyBoard.triggerContinuous();
            Assert.Equal(EnergyBoardMode.INTEGRATING, board.energyBoard.mode);
            Assert.True(Next(microwatts) > 0);
            Assert.True(Next(microwatts) > 0);

            // Empties the power readings left by continuous mode without waiting, so the count
            // below starts from nothing.
            while (microwatts.TryTake(out _))
            {
            }
            board.energyBoard.captureProfile();
            Assert.Equal(EnergyBoardMode.PROFILE, board.energyBoard.mode);
            int profile = 0;
            // Counts readings until a second passes with none; the profile has to give at least
            // 20.
            while (microwatts.TryTake(out _, 1000))
                profile++;
            Assert.True(profile >= 20, profile + " profile readings");
            lock (raw)
            {
                // The raw lines carry the unit suffixes " uJ" and " uW".
                Assert.Contains(" uJ\r\n", string.Concat(raw));
                Assert.Contains(" uW\r\n", string.Concat(raw));
            }
        }

        [Fact]
        public void TheIntegrationTimeScalesTheNextSingleShot()
        {
            board.energyBoard.powerSensor(true);
            board.energyBoard.integrationTime = 1000;
            board.energyBoard.triggerSingle();
            float oneSecond = Next(microjoules);

            // Tripling the integration time from 1000 to 3000 has to give exactly three times the
            // first single-shot energy.
            board.energyBoard.integrationTime = 3000;
            board.energyBoard.triggerSingle();

            Assert.Equal(3 * oneSecond, Next(microjoules));
        }
    }

    public class EnergyBoardParsingTests
    {
        [Fact]
        public void ALineSplitAcrossChunksIsReadOnceWhole()
        {
            EnergyBoard.EnergyBoard board = new EnergyBoard.EnergyBoard();
            List<string> raw = new List<string>();
            int readings = 0;
            board.newEBLine += (sender, data) => raw.Add(data);
            board.newuJEvent += sender => readings++;

            // A chunk with no line end raises no reading. The next chunk completes the line as
            // "1500 uJ", which is read once, while newEBLine receives the chunks exactly as they
            // arrived.
            board.dataReceive("15");
            Assert.Equal(0, readings);
            board.dataReceive("00 uJ\r\n42 uW\r\n");

            Assert.Equal(1, readings);
            Assert.Equal(1500, board.uJ);
            Assert.Equal(42, board.uW);
            Assert.Equal(new[] { "15", "00 uJ\r\n42 uW\r\n" }, raw);
        }

        [Fact]
        public void ReadsDecimalPowerAndEnergyAbove65535()
        {
            EnergyBoard.EnergyBoard board = new EnergyBoard.EnergyBoard();

            // Values can be decimal and can exceed 65535.
            board.dataReceive("12.5 uW\r\n70000 uJ\r\n");

            Assert.Equal(12.5f, board.uW);
            Assert.Equal(70000f, board.uJ);
        }
    }
}
