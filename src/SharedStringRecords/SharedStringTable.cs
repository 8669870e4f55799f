/*
 * Builds one record with id 0x005A from a CellRecord's cells and writes it along with any
 * continuation records. The body is a 4-byte header (column byte, flagged-value byte, 16-bit row)
 * followed by one slot per kind from lowest to highest: 9 bytes for numbers, logicals, errors and
 * empties, and a variable block for text. CalculateRecordSize sets remainingSize first, and
 * WriteRecord then either fills one exact buffer or, past 8224 bytes, writes through
 * AddContinueRecord. WriteTo emits bzz and the continuation records, so WriteRecord must run
 * first.
 */
using System;
using System.Collections;
using Aspose.Cells;

namespace SharedStringRecords
{
	class SharedStringTable:BiffRecordBase.BiffRecord
	{
		ArrayList continueRecords;
		/// <summary>
		/// Bytes not yet placed in a closed buffer; AddContinueRecord subtracts each closed buffer
		/// and sizes the next one from what is left.
		/// </summary>
		int remainingSize;
		internal SharedStringTable():base()
		{
			base.SetRecordId(0x005A);
		}

		internal int CalculateRecordSize(CellRecordStorage.CellRecord cellRecord, ArrayList  dt)
		{
			if(cellRecord.HasEntries())
			{
				int num = 0;
				CellValues.CellData idRecord = (CellValues.CellData)dt[0];
				// The first and last cells are read as the lowest and highest kind, so dt must be
				// sorted by kind.
				int minid = idRecord.kind;
				idRecord = (CellValues.CellData)dt[dt.Count - 1];
				int maxid = idRecord.kind;

				// Every kind in the span first counts as a 9-byte slot, then each text cell swaps
				// its slot for 4 bytes plus one byte per char when NumericText.YdSEMLmI4 accepts
				// the string, or two per char otherwise. For kinds 3 to 5 with one two-char,
				// one-byte text: 27 - 9 + 6 + 4 header = 28.
				int bitsLen = maxid - minid + 1;
				num += bitsLen * 9; //Because FODs is fixed 9 bytes in length

				for(int i = 0; i < dt.Count; i++)
				{
					idRecord = (CellValues.CellData)dt[i];
					if(idRecord.GetCategory() == CellValueTypes.CellValueCategory.Text)
					{
						num -= 9; //Because FODs is fixed 9 bytes in length

						string s = idRecord.Value.ToString();
						if(NumericTextParsing.NumericText.YdSEMLmI4(s))
							num += 4 + s.Length;
						else
							num += 4 + s.Length * 2;
					}
				}

				num += 4;
				return num;
			}
			return 0;
        }

		/// <summary>
		/// Closes the current record at the bytes written so far, its buffer cut to them, then
		/// starts a continue record sized to what is left, capped at 8224 bytes; index is reset so
		/// writing resumes at the start of the new buffer.
		/// </summary>
		private BiffRecordBase.BiffRecord AddContinueRecord(BiffRecordBase.BiffRecord record, ref int index)
		{
			record.SetRecordLength((short) index);
			Array.Resize(ref record.bzz, index);
			remainingSize -= index;
			index = 0;
			ContinueRecords.ContinueRecord continueRecord = new ContinueRecords.ContinueRecord();
			byte[] data=null;
			if (remainingSize < 8224)
				data = new byte[remainingSize];
			else
				data = new byte[8224] ;
			continueRecord.SetData(data);
			continueRecords.Add(continueRecord);
			return continueRecord;
		}

		internal void WriteRecord(CellRecordStorage.CellRecord cellRecord)
		{
			if(Resources2.FeatureFlags.iew(0x184C)) return;
			ArrayList dt= cellRecord.GetCells();

			remainingSize = CalculateRecordSize(cellRecord,dt);

			// 8224 is the same buffer cap AddContinueRecord uses; only larger records take the
			// split path.
			if(remainingSize > 8224)
			{
				bzz = new byte[8224];
				byte[] b = bzz;
				BiffRecordBase.BiffRecord record = this;
				continueRecords = new ArrayList();
				int index = 4;
				bzz[0]=(byte) cellRecord.GetColumn();
				bzz[1]=(byte)cellRecord.GetFlaggedValue();
				// idbits holds the last kind written; starting it one below the header's second
				// byte means a first kind equal to that byte leaves no gap.
				int idbits = bzz[1] - 1;
				Array.Copy(BitConverter.GetBytes((ushort)cellRecord.GetRowIndex()),0,bzz,2,2);

				for(int j = 0;j < dt.Count; j++)
				{
					CellValues.CellData idRecord = (CellValues.CellData)dt[j];
					// Gaps between kinds are skipped as empty 9-byte slots, matching the size
					// computed above; each one gets the space check of a 9-byte slot.
					for(; idbits + 1 < idRecord.kind; idbits++)
					{
						if(index + 9 > b.Length)
						{
							record = AddContinueRecord( record, ref index );
							b = record.GetData();
						}
						index += 9;
					}
					idbits = idRecord.kind;
					if(idRecord.GetCategory() == CellValueTypes.CellValueCategory.Text)
					{
						//Check the space in the record
						if(index + 4 > b.Length)
						{
							record = AddContinueRecord( record, ref index );
							b = record.GetData( );
						}

						string str = idRecord.Value.ToString();
						byte[] tb = NumericTextParsing.NumericText.Sk0CBA9Q3(str);

						// A text block is type 2, a 16-bit char count, a flag byte (0 for one byte
						// per char, else 1), then the bytes; the 4-byte check above keeps this
						// header within one buffer.
						b[index] = (byte)2;
						Array.Copy(BitConverter.GetBytes((ushort)str.Length),0,b,index + 1,2); //length of the string
						b[index + 3] = 0;
						if(tb == null) continue;

						index += 3;
						int tIndex = 0;
						int tRemainLen = b.Length - index;
						// Both remaining counts include the flag byte, which is repeated at the
						// start of every buffer the string crosses.
						int strRemainLen = tb.Length - 0 + 1;

						bool bCompress = (tb.Length == str.Length);
						if(tRemainLen >= strRemainLen)
						{
						  if(!bCompress)
							  b[index]=1;
						  index++;
						  Array.Copy(tb,0,b,index,tb.Length);
						  index += tb.Length;
						  continue;
						}
						else
						{
						  // Each pass fills the buffer, dropping one byte for the flag and, for
						  // two-byte text, one more when the count is odd so no char is split. A
						  // 10-byte one-byte string with 6 bytes free puts 5 bytes here and the
						  // other 5 after a new flag in the next buffer.
						  while(tRemainLen < strRemainLen)
						  {
							  b[index] = (byte)(bCompress ? 0 : 1);
							  index++;
							  tRemainLen--;
							  if(!bCompress && tRemainLen % 2 != 0)tRemainLen--;
							  Array.Copy(tb,tIndex,b,index,tRemainLen);
							  tIndex += tRemainLen;
							  index += tRemainLen;
							  // The repeated flag byte is not counted by CalculateRecordSize, so
							  // remainingSize grows by one to keep the next buffer large enough.
							  remainingSize++;
							  record = AddContinueRecord( record, ref index );
							  b = record.GetData();
							  index = 0;
							  tRemainLen = b.Length - index;
							  strRemainLen = tb.Length - tIndex + 1;
						  }
						  b[index] = (byte)(bCompress ? 0 : 1);
						  index++;
						  Array.Copy(tb,tIndex,b,index,strRemainLen - 1);
						  tIndex += strRemainLen - 1;
						  index += strRemainLen - 1;
						}
					}
					else
					{
						//Check the space in the record
						if(index + 9 > b.Length)
						{
							record = AddContinueRecord( record, ref index );
							b = record.GetData();
						}
					}

					// A null value leaves an all-zero 9-byte slot.
					if(idRecord.Value == null)
					{
						index += 9;
					}
					else
					{
						switch(idRecord.GetCategory())
						{
							case CellValueTypes.CellValueCategory.Empty :
								index += 9;
								continue;
							case CellValueTypes.CellValueCategory.Number :
								b[index] = (byte) 1;
								Array.Copy(BitConverter.GetBytes(idRecord.GetDouble()),0,b,index + 1,8);
								index += 9;
								continue;

							default:

								// Text reaches this case after its block was written above and
								// simply moves on; of the other values here, only an ErrorValue
								// gets a slot.
								if(!(idRecord.Value is ErrorValues2.ErrorValue))
								{
									continue;
								}
								// Type 0x10; WriteErrorValue fills the code byte that follows it.
								b[index]=0x10;
								WriteErrorValue((ErrorValues2.ErrorValue)idRecord.Value,b,index);
								index += 9;
								continue;

							case CellValueTypes.CellValueCategory.Error :
								b[index]=0x10;
								WriteErrorValue(idRecord.GetErrorValue(),b,index);
								index += 9;
								continue;

							case CellValueTypes.CellValueCategory.Logical :

								b[index]=0x04; //Boolean
								if(idRecord.GetBool())
									b[index + 1] = 1;
								index += 9;
								continue;
						}
					}
				}
			}
			else
			{
				// The buffer is exactly the computed size, so every slot and text block written
				// below must match what CalculateRecordSize counted.
				SetRecordLength((short)remainingSize);
				bzz = new byte[remainingSize];
				int index = 4;
				bzz[0]=(byte) cellRecord.GetColumn();
				bzz[1]=(byte)cellRecord.GetFlaggedValue();
				int idbits = bzz[1] - 1;
				Array.Copy(BitConverter.GetBytes((ushort)cellRecord.GetRowIndex()),0,bzz,2,2);

				for(int j = 0;j < dt.Count; j++)
				{
					CellValues.CellData idRecord = (CellValues.CellData)dt[j];

					// Skips the gap in one step: going from last kind 2 to kind 5 moves index 18
					// bytes, for kinds 3 and 4.
					if((idbits + 1) != idRecord.kind)
						index += (idRecord.kind - idbits - 1) * 9;
					idbits = idRecord.kind;

					if(idRecord.Value == null)
					{
						index += 9;
					}
					else
					{
						switch(idRecord.GetCategory())
						{
						case CellValueTypes.CellValueCategory.Empty :
							index += 9;
							continue;

						case CellValueTypes.CellValueCategory.Number :
							bzz[index] = 1;
							Array.Copy(BitConverter.GetBytes(idRecord.GetDouble()),0,bzz,index + 1,8);
							index += 9;
							continue;

						default :
							string colorStr = idRecord.Value.ToString(); 

							bool convert = false;
							// Other values are written through their string: when
							// AlignmentConverter.nJoW9lfLY reports a conversion to an ErrorValue
							// other than None, an error slot is written; otherwise a text block.
							ErrorValues2.ErrorValue color = ErrorValues.AlignmentConverter.nJoW9lfLY(colorStr,out convert);

							if(convert && color != ErrorValues2.ErrorValue.None)
							{
								bzz[index]=0x10;
								WriteErrorValue(color,bzz,index);
								index += 9;
							}
							else
							{
								bzz[index] = 2;
								byte[] tb = NumericTextParsing.NumericText.Sk0CBA9Q3(colorStr);
								if(tb == null) //Ignore the record which value null
								{
									bzz[index + 3] = 0;
									index += 4;
									continue;
								}

								// The flag is 0 when the byte count equals the char count, else 1;
								// "abc" in three bytes takes 4 + 3 = 7 bytes.
								if(tb.Length == colorStr.Length)
								{
									Array.Copy(BitConverter.GetBytes((ushort)colorStr.Length),0,bzz,index + 1,2);
									bzz[index + 3] = 0;
									Array.Copy(tb,0,bzz,index + 4,tb.Length);
								}
								else
								{
									Array.Copy(BitConverter.GetBytes((ushort)colorStr.Length),0,bzz,index + 1,2);
									bzz[index + 3] = 1;
									Array.Copy(tb,0,bzz,index + 4,tb.Length);
								}
								index += 4 + tb.Length;
							}
							continue;

						case CellValueTypes.CellValueCategory.Error :
							bzz[index]=0x10;
							WriteErrorValue(idRecord.GetErrorValue(),bzz,index);
							index += 9;
							continue;

						case CellValueTypes.CellValueCategory.Logical :
							bzz[index]=0x04; //Boolean
							if(idRecord.GetBool())
								bzz[index + 1] = 1;
							index += 9;
							continue;
						}
					}
				}
			}
		}

		/// <summary>
		/// Acts only when iew(0x1850) is true. Writes one code byte after the type byte for the
		/// listed values; Automatic, None and unlisted values leave that byte zero.
		/// </summary>
		void WriteErrorValue(ErrorValues2.ErrorValue color,byte[] bytes,int index)
		{
			if(Resources2.FeatureFlags.iew(0x1850)) {
			switch(color)
			{
				case ErrorValues2.ErrorValue.Automatic:
					return;
				case ErrorValues2.ErrorValue.None:
					return;
				case ErrorValues2.ErrorValue.J1CJmHfiBS:
					bytes[index + 1]=0x07;
					return;
					case ErrorValues2.ErrorValue.J3gUBPIcc:
						bytes[index + 1]=0x2A;
						return;
					case ErrorValues2.ErrorValue.RUmeJQBRF:
						bytes[index + 1]=0x1D;
						return;
					case ErrorValues2.ErrorValue.RFje5cA8i:
						bytes[index + 1]=0x00;
						return;
					case ErrorValues2.ErrorValue.R0Bvp9WLZ:
						bytes[index + 1]=0x24;
						return;
					case ErrorValues2.ErrorValue.Sr8v4EFQs:
						bytes[index + 1]=0x17;
						return;
					case ErrorValues2.ErrorValue.IFTUF9nT5:
						bytes[index + 1]=0x0F;
						return;
			}
			}
		}
		#region Write the record to stream.

		/// <summary>
		/// Writes the id and length, then bzz, then each continuation record in the order it was
		/// created; on the split path the length was set by AddContinueRecord when the first buffer
		/// closed.
		/// </summary>
		internal override void WriteTo(BiffStreams.LittleEndianWriter  stream)
		{
			stream.WriteInt16(GetRecordId());
			stream.WriteInt16(GetRecordLength());
			stream.WriteAllBytes(bzz);
			if(continueRecords!=null)
			for(int i=0;i<continueRecords.Count;i++)
			{
				ContinueRecords.ContinueRecord yrec=(ContinueRecords.ContinueRecord)continueRecords[i];
				yrec.WriteTo(stream);
			}

		}
		#endregion
	}
}
