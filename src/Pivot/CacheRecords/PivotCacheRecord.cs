/*
 * Builds the cache-record payload from rows of integers, storing each value as a 16-bit word and
 * moving anything past the 8224-byte record limit into a chain of CONTINUE records. WriteRows
 * fills the main Data buffer and the continueRecords list, using WriteRow to place whole rows.
 * WriteTo then emits the main record followed by each continuation in list order, so WriteRows
 * must run before WriteTo.
 */
using Aspose.Cells.Charts;
using Aspose.Cells.Pivot;
using Aspose.Cells;
using System.Data;
using System.Collections;
using Aspose.Cells.Drawing;
using System;

namespace Pivot.CacheRecords
{
	internal class PivotCacheRecord  :BiffRecordBase.BiffRecord
	{
		/// <summary>
		/// Continuations from the last WriteRows call, in write order; null when all rows fit in
		/// the main record.
		/// </summary>
		private System.Collections.ArrayList continueRecords;

		internal PivotCacheRecord()
		{
			this.SetRecordType(181);
		}

		/// <summary>
		/// The row size comes from aa[0] alone, so every row is expected to be that long. Example:
		/// rows of 3 values give sSize 6, so 8224 / 6 = 1370 whole rows fit per record with 4 bytes
		/// to spare.
		/// </summary>
		internal void WriteRows(ArrayList aa)
		{
			continueRecords = null;
			if (aa != null && aa.Count > 0)
			{
				//Obtain single-line length.				
				int[] dd = (int[])(aa[0]);
				int sSize = dd.Length * 2;
				int recordNumforPerContinue = 8224 / sSize;
				int surplusInfo = 8224 % sSize;
				int iOffset = 0;

				//One CONTINUE record satisfy
				if (recordNumforPerContinue >= aa.Count)
				{
					SetSize((Int16)(sSize * aa.Count));	
					Data = new byte[GetSize()];
					foreach (int[] array in aa)
					{
						WriteRow(array, Data, iOffset);
						iOffset += sSize;
					}
				}
				else
				{
					//Write offset to 8224
					//not enough
					if (surplusInfo == 0) //整除
					{
						//The first record 
						continueRecords = new System.Collections.ArrayList();

						byte[] buf = null;

						for (int i = 0; i < aa.Count; i++)
						{
							// When the row size divides 8224 evenly, each record holds exactly
							// recordNumforPerContinue whole rows, and the last record is sized to
							// the rows left.
							if (i == 0)
							{
								SetSize((Int16)(recordNumforPerContinue * sSize));
								Data = new byte[GetSize()];
								buf = Data;
							}
							else if (i % recordNumforPerContinue == 0)
							{
								//Create a new Continute
								ContinueRecords.ContinueRecord ff = new ContinueRecords.ContinueRecord();

								int iSurplusItems = aa.Count - i;//The current number of lines
								int recordLen = (iSurplusItems > recordNumforPerContinue ? recordNumforPerContinue : iSurplusItems) * sSize;
								buf = new byte[recordLen];

								ff.SetData(buf);
								continueRecords.Add(ff);

								iOffset = 0;
							}
							WriteRow((int[])(aa[i]), buf, iOffset);
							iOffset += sSize;
						}
					}
					else
					{
						continueRecords = new System.Collections.ArrayList();

						byte[] buf = null;
						int curOffset = 0;

						// Otherwise rows straddle records: the main record is filled to exactly
						// 8224 bytes, and the boundary row is split between the end of one record
						// and the start of the next.
						for (int i = 0; i < aa.Count; i++, curOffset++)
						{
							if (i == 0)
							{
								SetSize((Int16)8224);
								Data = new byte[GetSize()];
								buf = Data;
							}
							else if (curOffset == recordNumforPerContinue)
							{
								//Write remaining lines
								int[] newArray = (int[])aa[i];
								int newOffset = 0;
								for (; newOffset < (surplusInfo / 2); newOffset++)
								{
									Array.Copy(BitConverter.GetBytes((UInt16)newArray[newOffset]), 0,
										buf, iOffset, 2);
									iOffset += 2;
								}

								//Create a new CONTINUTE entry
								ContinueRecords.ContinueRecord ff = new ContinueRecords.ContinueRecord();
								// In the 3-value example, the split row puts 4 bytes in the old
								// record and iRestlen = 2 in the new one, leaving room for (8224 -
								// 2) / 6 = 1370 rows with 2 bytes spare. Setting curOffset to -1
								// lets the loop's increment restart it at 0.
								int iRestlen = sSize - surplusInfo;
								curOffset = -1;
								recordNumforPerContinue = (8224 - iRestlen) / sSize;
								surplusInfo = (8224 - iRestlen) % sSize;
								int iSurplusItems = aa.Count - i - 1;//The current number of lines
								// A record that another follows is a full 8224 bytes; the final
								// one holds only the carried tail plus the remaining rows.
								int recordLen = iSurplusItems > recordNumforPerContinue ? 8224 :
									(iSurplusItems * sSize + iRestlen);

								buf = new byte[recordLen];
								ff.SetData(buf);
								continueRecords.Add(ff);
								iOffset = 0;
								for (; newOffset < newArray.Length; newOffset++)
								{
									Array.Copy(BitConverter.GetBytes((UInt16)newArray[newOffset]), 0,
										buf, iOffset, 2);
									iOffset += 2;
								}
								continue;
							}
							WriteRow((int[])(aa[i]), buf, iOffset);
							iOffset += sSize;
						}
					}
				}

			}
			else
			{
				// With no rows, the record still carries 8 zero bytes.
				SetSize((Int16)8);
				Data = new byte[GetSize()];
			}
		}

		internal static void WriteRow(int[] array, byte[] buf, int offset)
		{
			for (int i = 0; i < array.Length; i++)
			{
				// Zero values are skipped because the target buffers are freshly allocated and
				// already zero.
				if (array[i] != 0)
					Array.Copy(BitConverter.GetBytes((UInt16)array[i]), 0,
						buf, offset, 2);
				offset += 2;
			}
		}//end

		internal override void WriteTo(BiffStreams.LittleEndianWriter ms)
		{
			base.WriteTo(ms);

			//Write CONTINUE records
			if (continueRecords != null)
			{
				foreach (ContinueRecords.ContinueRecord fff in continueRecords)
					fff.WriteTo(ms);
			}
		}//End WriteToStream
	}//End Record
}//End NameSpace
