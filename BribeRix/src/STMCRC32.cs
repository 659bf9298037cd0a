/*
 * Computes a 32-bit CRC over whole 32-bit words, most significant bit first, using a 16-entry
 * nibble table for the polynomial 0x04C11DB7. The running value lives in the public Crc field:
 * call resetCRC, feed words in order with addValue, then read Crc. No final XOR or bit reversal is
 * applied.
 */
using System;

namespace BribeRix
{
    public class STMCRC32
    {
        /// <summary>
        /// Entry n is the carry-less product of the 4-bit value n and 0x04C11DB7. Entry 1 is the
        /// polynomial itself, and entry 2 is the polynomial shifted left once.
        /// </summary>
        uint[] CrcTable = {
                                0x00000000, 0x04C11DB7,
                                0x09823B6E, 0x0D4326D9, 0x130476DC, 0x17C56B6B,
                                0x1A864DB2, 0x1E475005, 0x2608EDB8, 0x22C9F00F,
                                0x2F8AD6D6, 0x2B4BCB61, 0x350C9B64, 0x31CD86D3,
                                0x3C8EA00A, 0x384FBDBD
        };

        /// <summary>
        /// Starts at 0xFFFFFFFF and carries over between addValue calls until resetCRC restores it.
        /// </summary>
        public UInt32 Crc = 0xFFFFFFFF;
        uint[] table;

        public STMCRC32()
        {
            UInt32 polynomial = 0x04c11db7;

            table = new UInt32[256];
            UInt32 temp = 0;
            for (uint i = 0; i < table.Length; ++i)
            {
                temp = i;
                for (int j = 8; j > 0; --j)
                {
                    if ((temp & 1) == 1)
                        temp = ((temp >> 1) ^ polynomial);
                    else
                        temp >>= 1;
                }
                table[i] = temp;
            }
        }

        uint addValues(UInt32[] data)
        {

            foreach (var value in data)
            {
                Crc = Crc ^ value;
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
            }
            return Crc;
        }

        /// <summary>
        /// XORs the word into Crc. Then, eight times, it takes the top nibble n, shifts Crc left
        /// four bits (which drops n) and XORs in CrcTable[n]. Eight nibbles use up the whole word;
        /// a top nibble of 1, for example, XORs in 0x04C11DB7.
        /// </summary>
        public void addValue(uint value)
        {

                Crc = Crc ^ value;
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
                Crc = (Crc << 4) ^ CrcTable[Crc >> 28];
           

        }

        public void resetCRC()
        {
            Crc = 0xFFFFFFFF;
        }
    }
}
