/*
 * Holds a sensor memory image in two forms: a sparse dictionary of the bytes loaded from files and
 * a 0x4000-byte array. Word files have a header whose fourth row gives the record count in its
 * second column, followed by that many rows of word offset and 16-bit value. Each value is stored
 * big-endian at startAddress + offset * 2. The byte and word readers and the checksum read the
 * dictionary, while getMemoryinRange reads the array. Only erasememory and the end-address loader
 * write the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace BribeRix
{
    public class SensorMemory
    {
        /// <summary>
        /// Add throws on an address that is already present, so loading overlapping files or the
        /// same file twice fails partway.
        /// </summary>
        Dictionary<ushort, byte> _memory = new Dictionary<ushort, byte>();
        /// <summary>
        /// Zero-filled until erasememory runs, so it should be erased before loading if unwritten
        /// bytes are meant to read 0xFF.
        /// </summary>
        byte[] _memorymap = new byte[0x4000];


        public void erasememory()
        {
            for (int i = 0; i < _memorymap.GetLength(0); i++)
            {
                _memorymap[i] = 0xFF;

            }
            return;


        }

        public void loadFileIntoMemory(string fullFilePath, ushort startAddress)
        {
            string[] filerows = System.IO.File.ReadAllLines(fullFilePath);
            string[] offsetSizecol = filerows[3].Split(new char[] { ',' });
            uint filerecordstart = 4;
            uint filerecordcount = Convert.ToUInt32(offsetSizecol[1]);
            uint filerecordend = filerecordstart + filerecordcount;
            for (uint currentRecord = filerecordstart; currentRecord < filerecordend; currentRecord++)
            {
                string[] rowcol = filerows[currentRecord].Split(new char[] { ',' });
                // Offsets count 16-bit words, e.g. startAddress 0x0100 with offset 3 gives 0x0106;
                // the ushort cast wraps past 0xFFFF.
                ushort address = (ushort)(startAddress + Convert.ToUInt16(rowcol[0]) * 2);
                ushort value = Convert.ToUInt16(rowcol[1]);
                // Splits the word big-endian, e.g. 4660 (0x1234) gives upper 0x12 at address and
                // lower 0x34 at address+1.
                byte upperByte = (byte)(value / 256);
                byte lowerByte = (byte)(value - (upperByte * 256));
                _memory.Add(address, upperByte);
                _memory.Add((ushort)(address + 1), lowerByte);


            }


        }
        public ushort loadFileIntoMemoryMapwithEndAdress(string fullFilePath, ushort startAddress)
        {
            string[] filerows = System.IO.File.ReadAllLines(fullFilePath);
            string[] offsetSizecol = filerows[3].Split(new char[] { ',' });
            uint filerecordstart = 4;
            uint filerecordcount = Convert.ToUInt32(offsetSizecol[1]);
            uint filerecordend = filerecordstart + filerecordcount;
            ushort endAddress = 0;
            for (uint currentRecord = filerecordstart; currentRecord < filerecordend; currentRecord++)
            {
                string[] rowcol = filerows[currentRecord].Split(new char[] { ',' });
                ushort address = (ushort)(startAddress + Convert.ToUInt16(rowcol[0]) * 2);
                ushort value = Convert.ToUInt16(rowcol[1]);
                byte upperByte = (byte)(value / 256);
                byte lowerByte = (byte)(value - (upperByte * 256));
                _memory.Add(address, upperByte);
                _memory.Add((ushort)(address + 1), lowerByte);
                // These are also added to the memory map.
                _memorymap[address] = upperByte;
                _memorymap[address+1] = lowerByte;
                // Holds the lower-byte address of the last record read, not the highest address;
                // stays 0 when the count is zero.
                endAddress = ((ushort)(address + 1));


            }
            return endAddress;

        }
        public void load8bitCSVIntoMemory(string fullFilePath)
        {
            string[] filerows = System.IO.File.ReadAllLines(fullFilePath);
            foreach (string row in filerows)
            {
                string[] cols = row.Split(new char[] { ',' });
                // Every row is address,byte in decimal, with no header rows; hex text throws
                // FormatException.
                ushort address = Convert.ToUInt16(cols[0]);
                byte value = Convert.ToByte(cols[1]);
                _memory.Add(address, value);

            }


        }


        public byte get8bit(ushort address)
        {

            byte result;
            // An address never loaded reads 0xFF, the same as erased memory.
            if(_memory.ContainsKey(address))
                result = _memory[address];
            else
                result = 0xFF;
            return result;

        }

        public ushort get16bit(ushort address)
        {
            byte upperByte;
            byte lowerByte;
            if (_memory.ContainsKey(address))
                upperByte = _memory[address];
            else
                upperByte = 0xFF;
            if (_memory.ContainsKey((ushort)(address+1)))
                lowerByte = _memory[(ushort)(address + 1)];
            else
                lowerByte = 0xFF;
            // Big-endian join, e.g. 0x12 and 0x34 give 0x1234; two absent bytes give 0xFFFF.
            return (ushort)((upperByte * 256) + (lowerByte));

        }

        public MemoryLocation[] getMemoryinRange(ushort startaddress, ushort endaddress)
        {
            List<MemoryLocation> result = new List<MemoryLocation>();
            // Inclusive of endaddress, and it reads the array, so bytes loaded only into the
            // dictionary do not show up here.
            for (ushort currentaddress = startaddress; currentaddress <= endaddress; currentaddress++)
            {
                MemoryLocation current = new MemoryLocation();
                current.address = currentaddress;
                current.data = _memorymap[currentaddress];
                result.Add(current);
            }
            return result.ToArray();

        }
        public MemoryLocation[] getUsedLocations()
        {
            List<MemoryLocation> result = new List<MemoryLocation>();
            // Entries come in dictionary order, which is not sorted by address.
            foreach(KeyValuePair<ushort,byte> cur in _memory)
            {
                MemoryLocation current = new MemoryLocation();
                current.address = cur.Key;
                current.data = cur.Value;
                result.Add(current);
            }
            return result.ToArray();

        }
        /// <summary>
        /// returns a checksum for a bank of memory
        /// </summary>
        /// <param name="startAddress">start of physical memory location</param>
        /// <param name="endAddress">end of physical memory location</param>
        public uint getChecksum(ushort startAddress, ushort endAddress)
        {
            STMCRC32 crcgen = new STMCRC32();

            // An int counter lets endAddress 0xFFFF end the loop; the range is inclusive and
            // absent bytes feed 0xFF into the CRC.
            for(int currAddress = startAddress; (currAddress<=endAddress); currAddress++)
            {
              crcgen.addValue(this.get8bit((ushort)currAddress)); 
                
            }
            return crcgen.Crc;


        }


    }
}
