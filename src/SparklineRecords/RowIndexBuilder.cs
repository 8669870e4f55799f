/*
 * Writes a list of index entries as one or more records with id 0xff, each sent through the writer
 * as a 16-bit id, a 16-bit body length and the body. A body is a two-byte header whose first byte
 * holds the entry size, followed by eight-byte entries. Lists too large for one body are split
 * across consecutive records.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;

namespace SparklineRecords
{
    class RowIndexBuilder : BiffRecordBase.BiffRecord
    {
        private short entrySize;

        internal RowIndexBuilder()
        {
            base.SetRecordId(0xff);
            this.entrySize = 8;
        }

        internal void WriteIndex(BiffStreams.LittleEndianWriter package, ArrayList cellarea)
        {
            WriteRecords(package, cellarea);
        }

        internal void WriteRecords(BiffStreams.LittleEndianWriter package, ArrayList cellarea)
        {
            // Body length is two header bytes plus eight per entry, so 3 entries give 26 bytes.
            int moduAreaSize = cellarea.Count * 8 + 2;
            int data_start_index = 0;
            // 8224 is the largest body written, so up to 1027 entries (1027*8+2 = 8218) go into a
            // single record; an empty list yields a two-byte header-only body.
            if (moduAreaSize <= 8192 + 32)
            {
                bzz = new byte[moduAreaSize];
                bzz[0] = (byte)entrySize;
                data_start_index = 2;
                for (int i = 0; i < cellarea.Count; i++)
                {
                    StringBucketIndexes.IndexEntry endCell = (StringBucketIndexes.IndexEntry)cellarea[i];
                    // Each entry holds four bytes of sifN3pCWU at its start and two bytes of
                    // FBcZxXji9 at offset 4; its last two bytes stay zero from the new array.
                    Array.Copy(BitConverter.GetBytes(endCell.sifN3pCWU), 0, bzz, data_start_index, 4);
                    Array.Copy(BitConverter.GetBytes(endCell.FBcZxXji9), 0, bzz, data_start_index + 4, 2);
                    data_start_index += 8;
                }
                package.WriteInt16(GetRecordId());
                package.WriteUInt16((ushort)moduAreaSize);
                package.WriteBytes(bzz, bzz.Length);
            }
            else
            {
                // 8222 / 8 = 1027 entries per full record, so full bodies are 8218 bytes.
                int packageCellNum = 8222 / entrySize;
                moduAreaSize = packageCellNum * entrySize + 2;
                for (int i = 0; i < cellarea.Count; i++)
                {
                    if (i == 0)
                    {
                        bzz = new byte[moduAreaSize];
                        bzz[0] = (byte)entrySize;
                        data_start_index = 2;
                    }
                    else if (i % packageCellNum == 0)
                    {
                        package.WriteInt16(GetRecordId());
                        package.WriteUInt16((ushort)bzz.Length);
                        package.WriteBytes(bzz, bzz.Length);
                        // At a chunk boundary the filled buffer is written first. The next buffer
                        // is sized exactly if the remaining entries fit: 2000 entries leave 973 at
                        // i = 1027, so cur = 7786. Otherwise it is full-size.
                        int cur = 2 + entrySize * (cellarea.Count - i);
                        if (cur <= 8192 + 32)
                        {
                            bzz = new byte[cur];
                        }
                        else
                        {
                            bzz = new byte[moduAreaSize];
                        }
                        bzz[0] = (byte)entrySize;
                        data_start_index = 2;
                    }
                    StringBucketIndexes.IndexEntry cs = (StringBucketIndexes.IndexEntry)cellarea[i];
                    Array.Copy(BitConverter.GetBytes(cs.sifN3pCWU), 0, bzz, data_start_index, 4);
                    Array.Copy(BitConverter.GetBytes(cs.FBcZxXji9), 0, bzz, data_start_index + 4, 2);
                    data_start_index += 8;
                }

                // Writes the last buffer, which holds entries because every reset at a boundary is
                // followed by storing that entry.
                if (data_start_index != 2)
                {
                    package.WriteInt16(GetRecordId());
                    package.WriteUInt16((ushort)bzz.Length);
                    package.WriteBytes(bzz, bzz.Length);
                }
            }
        }
    }
}
