using System;
using System.IO;
using System.Linq;
using BribeRix;
using Xunit;

namespace EmbeddedHardware.Tests
{
    public class BribeRixTests
    {
        /// <summary>
        /// Writes a calibration CSV: four header rows, the fourth carrying the record count, then
        /// address,value rows.
        /// </summary>
        static string WriteCalibrationFile(string path, params string[] records)
        {
            File.WriteAllLines(path, new[] { "Calibration", "Sensor", "Created", "Records," + records.Length }.Concat(records));
            return path;
        }

        [Fact]
        public void CalibrationFilePutsHighByteAtStartPlusTwiceAddressAndLowByteAfter()
        {
            string path = WriteCalibrationFile(Path.GetTempFileName(), "0,4660", "3,65280");

            var locations = new CalibrationFile(path, 0x100).sensorMemoryData;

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

            Assert.Equal(0x1234, memory.get16bit(0x1000));
            Assert.Equal(0x0100, memory.get16bit(0x1004));
            Assert.Equal(0xFFFF, memory.get16bit(0x1002));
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
            Assert.Equal(3769485843u, memory.getChecksum(0x100, 0x102));
        }

        [Fact]
        public void SensorMemoryRefusesASecondLoadOfTheSameAddress()
        {
            string path = WriteCalibrationFile(Path.GetTempFileName(), "0,4660");
            SensorMemory memory = new SensorMemory();
            memory.loadFileIntoMemory(path, 0x100);

            Assert.Throws<ArgumentException>(() => memory.loadFileIntoMemory(path, 0x100));
        }
    }
}
