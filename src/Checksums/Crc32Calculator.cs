/*
 * Computes a running table-driven checksum over byte arrays. The constructor fills a 256-entry
 * lookup table once. Each Update call folds more bytes into crc, which starts at zero and is never
 * reset, so Value returns the checksum of every byte passed in since construction.
 */
using System.Runtime.CompilerServices;

namespace Checksums
{
    internal class Crc32Calculator
    {
        // Fields
        private uint[] table;
        private uint crc;

        // Methods
        [SpecialName]
        internal uint Value() => this.crc;

        internal Crc32Calculator()
        {
            this.table = new uint[0x100];
            this.BuildTable();
        }

        /// <summary>
        /// Each entry starts as its index shifted into the top byte. It then goes through eight
        /// shift-left steps that XOR in 0xaf whenever the top bit was set before the shift, and is
        /// finally masked to its low 16 bits. Index 0 stays 0 throughout.
        /// </summary>
        internal void BuildTable()
        {
            int index = 0;
            while(true)
            {
                if(index >= 0x100)
                {
                    break;
                }
                uint entry = (uint) index;
                entry = entry << 0x18;
                int bit = 0;
                while (true)
                {
                    if (bit >= 8)
                    {
                        break;
                    }
                    if ((entry & 0x80000000) == 0)
                    {
                        entry = entry << 1;
                    }
                    else
                    {
                        entry = entry << 1;
                        entry = entry ^ 0xaf;
                    }
                    bit++;
                }
                entry = entry & 0xffff;
                this.table[index] = entry;
                index++;
            }
        }

        /// <summary>
        /// For each byte, the top byte of crc XORed with the data byte picks a table entry, always
        /// in 0..255, and crc shifted left by 8 is XORed with that entry. A null array throws; an
        /// empty array leaves crc unchanged.
        /// </summary>
        internal void Update(byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                byte value = data[i];
                uint tableIndex = this.crc;
                tableIndex = tableIndex >> 0x18;
                tableIndex = tableIndex ^ value;
                this.crc = this.crc << 8;
                this.crc = this.crc ^ this.table[tableIndex];
            }
        }
    }
}
