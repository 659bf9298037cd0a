using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace BribeRix
{
    /// <summary>
    /// Parses one calibration CSV into byte-wide memory locations starting from a base address.
    /// </summary>
    public class CalibrationFile: ICalibrationFile
    {
        private string _loadFilePath ;
        private uint _startAddress;
        private ICollection<MemoryLocation> _sensorMemoryData;

        public CalibrationFile(string loadFilePath, uint startAddress)
        {
            _startAddress = startAddress; // start address in memory of this map eg. 0x0100
            _loadFilePath = loadFilePath; // the csv file to load, holds the decimal addresses to save at and the data 2 bytes long
            _sensorMemoryData = new List<MemoryLocation>();

            string[] csvFile;
            try
            {
                csvFile = File.ReadAllLines(loadFilePath);
            }
            catch (DirectoryNotFoundException ex)
            {
                throw ex;
            }
            
            // The first four rows are a header. Blank or malformed rows throw on parse.
            for (int row = 4; row < csvFile.Length; row++)
            {   // format of each row is 0,12476
                string[] line = csvFile[row].Split(',');
                ushort address = ushort.Parse(line[0]); // address colume is a decimal address eg. 16
                ushort data = ushort.Parse(line[1]);    // data is a 16 bit decimal number eg. 12642
                // each 16 bit value takes two bytes in memory
                ushort memoryAddress = (ushort)(startAddress + (address * 2));
                MemoryLocation memoryLocation = new MemoryLocation();
                memoryLocation.address = memoryAddress;
                memoryLocation.data = (byte)(data >> 8);
                
                _sensorMemoryData.Add(memoryLocation); // add the upper 8 bits to the first address
                // start building second memory location
                MemoryLocation memoryLocationTwo = new MemoryLocation();
                memoryLocationTwo.address = (ushort)(memoryAddress + 1);
                memoryLocationTwo.data = (byte)data;

                _sensorMemoryData.Add(memoryLocationTwo); // add the lower 8 bits to the first address +1


            }
        }

        #region Accessors

        public List<MemoryLocation> sensorMemoryData
        {
            get
            {
                // Returns a copy, so callers cannot change the parsed data.
                return _sensorMemoryData.ToList();
            }
        }

        #endregion
    }

    public class MemoryLocation
    {
        public ushort address;
        public byte data;

        public MemoryLocation( ushort address, byte data )
        {
            this.address = address;
            this.data = data;
        }

        public MemoryLocation()
        {
        }
    }
}
