/*
 * Builds the body of record 0x1AE for one LinkTarget, in a layout chosen by its kind, then writes
 * it with any continue records after it. WriteRecord must run before WriteTo, which reads the body
 * and length that WriteRecord leaves. In an external link's record, sheet names that do not fit
 * within 8224 bytes spill into ContinueRecord chunks.
 */
using System;
using System.Collections;
using LinkModel;

using ContinueRecords;
using NumericTextParsing;
using BiffRecordBase;
using BiffStreams;
namespace RecordWriters
{

	internal class LinkRecordWriter:BiffRecord
	{
		/// <summary>
		/// Set only when WriteSupBookRecord splits the sheet list.
		/// </summary>
		ArrayList continueRecords;
		internal LinkRecordWriter()
		{
			SetRecordId(0x1AE);
		}
		/// <summary>
		/// index is used only for self-reference links; a kind not listed leaves the body as it
		/// was.
		/// </summary>
		internal void WriteRecord(LinkTarget target,int index)
		{
			switch(target.Kind())
			{
				case CellType.LinkKind.External:
					WriteSupBookRecord(target.Target(),target.SheetNames());
					break;

				case CellType.LinkKind.SelfReference:
					WriteSelfReferenceRecord((ushort)index);	
					break;

				case CellType.LinkKind.AddIn:
					WriteAddInRecord();		
					break;

				case CellType.LinkKind.Dde:
				case CellType.LinkKind.Ole:
					WriteSheetRecord(target.Target());
					break;
			}
		}
		internal void WriteSelfReferenceRecord(ushort count)
		{
			SetRecordLength(0x4);
			bzz = new byte[0x4];
			bzz[0x0] = System.BitConverter.GetBytes(count)[0];
			bzz[0x1] = System.BitConverter.GetBytes(count)[1];
			bzz[0x2] = 0x1;
			bzz[0x3] = 0x4;
		}
		internal void WriteAddInRecord()
		{
			SetRecordLength(0x4);
			bzz = new byte[0x4];
			bzz[0x0] = 0x1;
			bzz[0x2] = 0x1;
			bzz[0x3] = 0x3a;
		}
		/// <summary>
		/// Bytes 0 and 1 stay zero, bytes 2 and 3 hold the character count, byte 4 is 1 when
		/// encoding changed the byte count, and the text starts at byte 5.
		/// </summary>
		internal void WriteSheetRecord(String text)
		{	
			byte[] textBytes = NumericText.Sk0CBA9Q3(text);
			SetRecordLength((short)(0x5+textBytes.Length));
			bzz = new byte[GetRecordLength()];
			Array.Copy(System.BitConverter.GetBytes(text.Length), 0, bzz, 0x2, 0x2);
			bzz[0x4] = (byte)((text.Length == textBytes.Length)?0:1);
			Array.Copy(textBytes,0,bzz,0x5,textBytes.Length);
		}
		/// <summary>
		/// Each sheet takes a two-byte character count, a flag byte and its bytes, so 3 bytes plus
		/// its text. Sheets join the main record while its length stays within 8224. With a
		/// 100-byte path (length 105) and 10-byte sheets, 624 fit at 8217 and the sheet at index
		/// 624 becomes splitAt.
		/// </summary>
		internal void WriteSupBookRecord(String path,String[] sheets)
		{
			byte[] pathBytes = NumericText.Sk0CBA9Q3(path);
			SetRecordLength((short)(5+pathBytes.Length));
			byte[][] sheetBytes = new byte[sheets.Length][];
			int splitAt = -1;
			for(int i=0;i<sheets.Length;i++)
			{
				sheetBytes[i] = NumericText.Sk0CBA9Q3(sheets[i]);
				// After the split point is found, later sheets are not added to the main length,
				// even small ones.
				if(splitAt == -1)
				{
					int size = 3+((sheetBytes[i]==null)?0:sheetBytes[i].Length);
					if(GetRecordLength() + size > 8224)
						splitAt = i;
					else
						SetRecordLength((short)(GetRecordLength() + (short)size));
				}
			}
			
			bzz = new byte[GetRecordLength()];
			// The count written covers all sheets, including those in continue records.
			Array.Copy(BitConverter.GetBytes((ushort)sheets.Length),0,bzz,0,2);
			Array.Copy(BitConverter.GetBytes((ushort)path.Length),0,bzz,0x2,0x2);
			bzz[0x4] = (byte)((path.Length == pathBytes.Length)?0:1);
			Array.Copy(pathBytes,0,bzz,0x5,pathBytes.Length);
			int offset = 0x5+pathBytes.Length;
			int count = (splitAt==-1)?sheets.Length:splitAt;
			for(int p=0;p<count;p++)
			{
				Array.Copy(System.BitConverter.GetBytes((ushort)sheets[p].Length), 0, bzz, offset, 0x2);
				if(sheetBytes[p] == null)
				{
					bzz[offset+2] = 0;
					offset += 3;
				}
				else
				{
					bzz[offset+2] = (byte)((sheets[p].Length == sheetBytes[p].Length)?0:1);
					Array.Copy(sheetBytes[p],0,bzz,offset+3,sheetBytes[p].Length);
					offset += 3+sheetBytes[p].Length;	
				}
			}
			// From splitAt on, sheets are gathered into chunks. A chunk is closed into a
			// ContinueRecord when adding the next sheet would take it past 8224 bytes, and a new
			// chunk starts with that sheet.
			if(splitAt != -1)
			{
				int chunkSize = 0;
				continueRecords = new ArrayList();
				for(int s=splitAt;s<sheets.Length;s++)
				{
					int size = 3+((sheetBytes[s]==null)?0:sheetBytes[s].Length);
					if(chunkSize+size>8224)
					{
						byte[] chunk = new byte[chunkSize];
						offset = 0;
						for(;splitAt<s;splitAt++)
						{
							Array.Copy(System.BitConverter.GetBytes((ushort)sheets[splitAt].Length), 0, chunk, offset, 0x2);
							if(sheetBytes[splitAt] == null)
							{
								chunk[offset+2] = 0;
								offset += 3;
							}
							else
							{
								chunk[offset+2] = (byte)((sheets[splitAt].Length == sheetBytes[splitAt].Length)?0:1);
								Array.Copy(sheetBytes[splitAt],0,chunk,offset+3,sheetBytes[splitAt].Length);
								offset += 3+sheetBytes[splitAt].Length;	
							}
						}
						ContinueRecord record = new ContinueRecord();
						record.SetData(chunk);
						continueRecords.Add(record);
						chunkSize = 0;
					}
					chunkSize+=size;	
				}
				// The sheets still gathered form the last ContinueRecord.
				if(chunkSize != 0)
				{
					offset = 0;
					byte[] lastChunk = new byte[chunkSize];
					for(;splitAt<sheets.Length;splitAt++)
					{
						Array.Copy(System.BitConverter.GetBytes((ushort)sheets[splitAt].Length), 0, lastChunk, offset, 0x2);
						// Tests the sheet bytes, like the loop above.
						if(sheetBytes[splitAt] == null)
						{
							lastChunk[offset+2] = 0;
							offset += 3;
						}
						else
						{
							lastChunk[offset+2] = (byte)((sheets[splitAt].Length == sheetBytes[splitAt].Length)?0:1);
							Array.Copy(sheetBytes[splitAt],0,lastChunk,offset+3,sheetBytes[splitAt].Length);
							offset += 3+sheetBytes[splitAt].Length;	
						}
					}
					ContinueRecord lastRecord = new ContinueRecord();
					lastRecord.SetData(lastChunk);
					continueRecords.Add(lastRecord);
				}
			}
		}
		/// <summary>
		/// Writes a 4-byte header of id and length, then the body, then each continue record in
		/// order.
		/// </summary>
		internal void WriteTo(LittleEndianWriter writer)
		{
			byte[] data = null;
			data = new byte[bzz.Length+4];
			Array.Copy(BitConverter.GetBytes(GetRecordId()),0,data,0,2);
			Array.Copy(BitConverter.GetBytes(GetRecordLength()),0,data,0x2,2);
			Array.Copy(bzz,0,data,0x4,bzz.Length);
			writer.WriteAllBytes(data);
			
			if(continueRecords != null && continueRecords.Count != 0)
			{
				for(int i = 0;i<continueRecords.Count;i++)
				{
					ContinueRecord record = (ContinueRecord)continueRecords[i];
					record.Write(writer);
				}
			}
		}
	}
}
