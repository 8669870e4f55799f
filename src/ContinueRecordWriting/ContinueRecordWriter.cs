/*
 * Lays a BinaryDrawingGroup's body out across byte blocks of at most maxBlockSize, where
 * maxBlockSize is 8224 minus the header size the caller passes in. Begin sizes the first block
 * (bzz) and writes an 8-byte header. It then streams the external part, the picture store and the
 * blobs (or a fixed byte sequence) through WriteBytes. When a block is full, FinishBlock records
 * its used length in BlockEnds and allocates the next block from remaining. WriteTo emits the
 * first block under record id 235 and each later block as a record with id 60. Begin must run
 * before WriteTo or GetBlocks.
 */
using Aspose.Cells;
using D0B5pXnctn4n5kq7GBf;
using Biff;
using BiffRecordBase;
using BiffStreams;
using DrawingGroupPictures;
using ImageConversion;
using System;
using System.Collections;
namespace ContinueRecordWriting
{
	internal class ContinueRecordWriter : BiffRecord
	{
		/// <summary>
		/// For example, ObjectDataRecord passes 14, which gives 8210.
		/// </summary>
		private short maxBlockSize;

		private ArrayList blocks;

		private WorksheetCollection worksheets;

		private BinaryDrawingGroup versionInfo;

		/// <summary>
		/// Body bytes not yet given a block beyond currentBlock.
		/// </summary>
		private int remaining;

		private byte[] currentBlock;

		private int position;

		/// <summary>
		/// Used length of each finished block in order: entry 0 belongs to bzz and entry k+1 to
		/// blocks[k]. Writers use these values as record lengths.
		/// </summary>
		internal ArrayList BlockEnds;

		internal ContinueRecordWriter(WorksheetCollection a, int b)
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(235);
			worksheets = a;
			maxBlockSize = (short)(8224 - b);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal ArrayList GetBlocks()
		{
			return blocks;
		}

		internal void Begin(BinaryDrawingGroup a)
		{
			if (Resources2.FeatureFlags.iew(5996))
			{
				versionInfo = a;
				int i = (int) a.GetBodyLength();
				// The total is the body length plus the 8 header bytes. For a body of 20000 bytes
				// with a limit of 8210, the total is 20008, the first block is 8210 bytes and
				// remaining is 11798. If everything fits, remaining is 0 and blocks stays null.
				remaining = i + 8;
				position = 0;
				if (i + 8 > maxBlockSize)
				{
					SetRecordLength(maxBlockSize);
					blocks = new ArrayList();
					remaining -= GetRecordLength();
				}
				else
				{
					SetRecordLength((short)(i + 8));
					remaining = 0;
				}
				bzz = new byte[(int) GetRecordLength()];
				currentBlock = bzz;
				// Bytes 0, 2 and 3 are fixed values, and bytes 4-7 hold the body length i.
				currentBlock[position] = 15;
				currentBlock[position + 2] = (byte)(0 & 255);
				currentBlock[position + 3] = 240;
				Array.Copy(BitConverter.GetBytes(i), 0, currentBlock, position + 4, 4);
				position += 8;
				// The order of these writes sets the body layout: external part, picture records,
				// then blobs or the fixed sequence.
				WriteSeriesData(a.GetExternalPart());
				WriteFormulaRecords();
				ArrayList arr = versionInfo.GetBlobs();
				if (arr != null && arr.Count != 0)
				{
					foreach (byte[] arr2 in arr)
						WriteBytes(arr2);
				}
				else
				{
					byte[] byteArr = new byte[]
					{
						51,
						0,
						11,
						240,
						18,
						0,
						0,
						0,
						191,
						0,
						8,
						0,
						8,
						0,
						129,
						1,
						9,
						0,
						0,
						8,
						192,
						1,
						64,
						0,
						0,
						8,
						64,
						0,
						30,
						241,
						16,
						0,
						0,
						0,
						13,
						0,
						0,
						8,
						12,
						0,
						0,
						8,
						23,
						0,
						0,
						8,
						247,
						0,
						0,
						16
					};
					WriteBytes(byteArr);
				}
				currentBlock = null;
			}
		}

		internal void WriteFormulaRecords()
		{
			if (Resources2.FeatureFlags.iew(6000))
			{
				PictureStore ls = versionInfo.GetPictures();
				if (ls != null && ls.Count != 0)
				{
					byte[] arr = new byte[8];
					ushort var;
					// The low four bits are 15 and the picture count sits above them; for example,
					// 3 pictures give 15 | 48 = 63. Each picture then adds a header of GetSize()+8
					// bytes, followed by its chunk data when that data is present.
					var = (ushort) (15 | (ushort) (ls.Count << 4));
					Array.Copy(BitConverter.GetBytes(var), 0, arr, 0, 2);
					arr[2] = (byte)(1 & 255);
					arr[3] = 240;
					Array.Copy(BitConverter.GetBytes(ls.GetRecordsLength()), 0, arr, 4, 4);
					WriteBytes(arr);
					foreach (PictureConverter bj in ls)
					{
						arr = new byte[bj.GetSize() + 8];
						bj.WriteHeader(arr);
						WriteBytes(arr);
						if (bj.GetChunk().GetData() != null)
							WriteBytes(bj.GetChunk().GetData());
					}
				}
			}
		}

		internal void WriteBytes(byte[] a)
		{
			if (Resources2.FeatureFlags.iew(6004))
				return;

			int i = 0, j = 0;

			// While the rest of a exceeds the space left, the loop copies what fits and calls
			// FinishBlock. For example, with 100 bytes free and a 250-byte array, it copies 100,
			// moves to a new block and copies 150. A block that is filled exactly is finished at
			// once.
			for (j = a.Length - i; j > (currentBlock.Length - position); j = a.Length - i)
			{
				j = currentBlock.Length - position;
				Array.Copy(a, i, currentBlock, position, j);
				i += j;
				position = currentBlock.Length;
				FinishBlock();
			}
			Array.Copy(a, i, currentBlock, position, j);
			i += j;
			position += j;
			if (position == currentBlock.Length)
				FinishBlock();
		}

		internal void WriteSeriesData(ExternalPart a)
		{
			if (Resources2.FeatureFlags.iew(6008))
			{
				// Writes straight into currentBlock instead of using WriteBytes, so these 24 bytes
				// must fit in the current block. The written count is the link count plus 1.
				currentBlock[position + 2] = (byte)(6 & 255);
				currentBlock[position + 3] = 240;
				Array.Copy(BitConverter.GetBytes(a.cdc()), 0, currentBlock, position + 4, 4);
				position += 8;
				Array.Copy(BitConverter.GetBytes(a.method_0().MaxShapeId), 0, currentBlock, position, 4);
				position += 4;
				Array.Copy(BitConverter.GetBytes(a.method_1().Count + 1), 0, currentBlock, position, 4);
				position += 4;
				Array.Copy(BitConverter.GetBytes(a.method_0().SavedShapeCount), 0, currentBlock, position, 4);
				position += 4;
				Array.Copy(BitConverter.GetBytes(a.method_0().SavedDrawingCount), 0, currentBlock, position, 4);
				position += 4;
				foreach (DrawingClusterLinks.LinkEntry t in a.method_1())
				{
					Array.Copy(BitConverter.GetBytes(t.lnTZfAJch), 0, currentBlock, position, 4);
					Array.Copy(BitConverter.GetBytes(t.U3fuH1T01), 0, currentBlock, position + 4, 4);
					position += 8;
					// The block is finished once fewer than 8 bytes are free, so each 8-byte pair
					// stays in one block.
					if (position == currentBlock.Length || position + 8 > currentBlock.Length)
						FinishBlock();
				}
			}
		}

		internal void FinishBlock()
		{
			if (Resources2.FeatureFlags.iew(6012))
				return;
			// The unused tail goes back into remaining so those bytes are allocated to later
			// blocks. For example, with remaining 11798 and a limit of 8210, the next block is
			// 8210 bytes, leaving 3588 for the one after.
			if (position < currentBlock.Length)
				remaining += currentBlock.Length - position;
			if (BlockEnds == null)
				BlockEnds = new ArrayList();
			BlockEnds.Add(position);
			// When nothing remains, no block is added and currentBlock stays the finished one.
			if (remaining == 0)
				return;
			if (remaining <= maxBlockSize)
			{
				currentBlock = new byte[remaining];
				remaining = 0;
			}
			else
			{
				currentBlock = new byte[maxBlockSize];
				remaining -= maxBlockSize;
			}
			blocks.Add(currentBlock);
			position = 0;
		}

		internal override void WriteTo(LittleEndianWriter a)
		{
			if (Resources2.FeatureFlags.iew(6016))
				return;
			// Without BlockEnds the length comes from Begin's SetRecordLength; otherwise it is the
			// used length of the first block.
			int i = (BlockEnds == null) ? GetRecordLength() : (int) BlockEnds[0];
			a.WriteInt16(GetRecordId());
			a.WriteInt16((short) i);
			a.WriteBytes(bzz, i);
			if (blocks != null)
			{
				for (int j = 0; j < blocks.Count; j++)
				{
					byte[] b = (byte[]) blocks[j];
					// A block with no later BlockEnds entry is written at its full array length.
					if (j + 1 < BlockEnds.Count)
						i = (int) BlockEnds[j + 1];
					else
						i = b.Length;
					// Every later block goes out as its own record with id 60 and its recorded
					// end as length.
					a.WriteInt16FromInt(60);
					a.WriteInt16((short) i);
					a.WriteBytes(b, i);
				}
			}
		}
	}
}
