using System;
using System.Collections;
using Aspose.Cells;

namespace FormulaTokenRewriting
{
	partial class BiffRecordCodec
	{
		/// <summary>
		/// Scans one encoded formula and moves its relative row and column references in place.
		/// When start is -1, the buffer begins with a 4-byte little-endian token length, so the
		/// tokens run from offset 4 to 4+length. Otherwise the caller gives the [start,end) window.
		/// The walk depends on every token's size being stepped exactly; a wrong step makes every
		/// later byte be read as a token id.
		/// </summary>
		internal static void ShiftRelativeReferences(int baseRow,int rowOffset,int minRow,int targetColumn,int columnOffset,int minColumn,byte[] array,int start, int end)
		{
			if(!Resources2.FeatureFlags.iew(20896))
			{
				return;
			}
			int begin;
      if(start==-1)
			{
				begin=4;
        end=4+BitConverter.ToInt32(array,0);
      }
			else
			{
				begin=start;
      }
			byte flag=0;
			while(begin<end)
      {
        // Every token id listed here, and any id with no case, ends the scan at once. Bytes before
        // it may already have been rewritten and stay that way, and bytes after it are left as
        // they are.
        switch(array[begin])
        {
						case 0x18:
							return;
						case 0x1A:
							return;
						case 0x1B:
							return;
						case 0x26:
							return;
						case 0x27:
							return;
						case 0x2E:
							return;
						case 0x2F:
							return;
						case 0x30:
							return;
						case 0x31:
							return;
						case 0x32:
							return;
						case 0x33:
							return;
						case 0x34:
							return;
						case 0x35:
							return;
						case 0x36:
							return;
						case 0x37:
							return;
						case 0x38:
							return;
						case 0x3E:
							return;
						case 0x3F:
							return;
						case 0x46:
							return;
						case 0x47:
							return;
						case 0x4E:
							return;
						case 0x4F:
							return;
						case 0x50:
							return;
						case 0x51:
							return;
						case 0x52:
							return;
						case 0x53:
							return;
						case 0x54:
							return;
						case 0x55:
							return;
						case 0x56:
							return;
						case 0x57:
							return;
						case 0x58:
							return;
						case 0x5E:
							return;
						case 0x5F:
							return;
						case 0x66:
							return;
						case 0x67:
							return;
						case 0x6E:
							return;
						case 0x6F:
							return;
						case 0x70:
							return;
						case 0x71:
							return;
						case 0x72:
							return;
						case 0x73:
							return;
						case 0x74:
							return;
						case 0x75:
							return;
						case 0x76:
							return;
						case 0x77:
							return;
						case 0x78:
							return;
						case 1:
							// A row offset is stored as 4 bytes at +1 and limited to 0..0xFFFFF,
							// which is 0..1048575. For example, 1048570 + 10 is stored as 1048575.
							if(rowOffset!=0)
							{
								int row=BitConverter.ToInt32(array,begin+1);
								row+=rowOffset;
								if(row<0)
								{
									row=0;
								}
								else if(row>0xFFFFF)
								{
									row=0xFFFFF;
								}
								Codecs.ByteReader.Fi973KKdM(array,begin+1,row,0,true,false);
							}
							// A column is read as 2 bytes at +5 and its range is limited to
							// 0..0x3FFF, which is 0..16383.
							if(columnOffset!=0)
							{
								int column=Codecs.ByteReader.wHdZDarrJ(array,begin+5);
								column+=columnOffset;
								if(column<0)
								{
									column=0;
								}
								else if(column>0x3FFF)
								{
									column=0x3FFF;
								}
								Codecs.ByteReader.HI99OwnSa(array,begin+5,column,0,true,false);
							}
							begin+=7;
							break;
						case 2:
							begin+=7;
							break;
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
						case 16:
						case 17:
						case 18:
						case 19:
						case 20:
						case 21:
						case 22:
							begin++;
							break;
						case 0x17:
							// Step = 3 + 2 * count, so count 5 steps 13 bytes.
							int count=BitConverter.ToUInt16(array,begin+1);
							begin=begin+(count*2)+3;
							break;
						case 0x19:
							byte kind=array[begin+1];
							if(kind==3||kind==0x8||kind==0x1||kind==0x2||kind==0x4)
							{
								if(kind==0x8)
								{
									begin+=4;
									break;
								}
								else if(kind==0x1)
								{
									begin+=4;
									break;
								}
								else if(kind==0x2)
								{
									begin+=4;
									break;
								}
								else if(kind==0x4)
								{
									// This subtype has a length-prefixed body: step = length + 5,
									// so length 10 steps 15 bytes.
									ushort length=BitConverter.ToUInt16(array,begin+2);
									begin=begin+length+5;
									break;
								}
							}
							else if(kind==0x40)
							{
								begin+=4;
								break;
							}
							else if(kind==0x20)
							{
								begin+=4;
								break;
							}
							else if(kind==0x10)
							{
								begin+=4;
								break;
							}
							begin+=4;
							break;
						case 0x1C:
						case 0x1D:
							begin+=2;
							break;
						case 0x1F:
							begin+=9;
							break;
						case 0x20:
						case 0x40:
						case 0x60:
							begin+=15;
							break;
						case 0x1E:
						case 0x21:
						case 0x41:
						case 0x61:
							begin+=3;
							break;
						case 0x22:
						case 0x42:
						case 0x62:
							begin+=4;
							break;
						case 0x23:
						case 0x43:
						case 0x63:
							begin+=5;
							break;
						case 0x24:
						case 0x44:
						case 100:
							// Only the top two bits (0xC0) of the byte at +6 are kept. X64T1oBD1
							// tests them to decide whether the row moves, and AnbrnQ7lX tests them
							// to decide whether the column moves.
							flag=(byte)(array[begin+6]&0xC0);
							if(((rowOffset!=0)&&HasRowFlag(flag)))
							{
								int row=BitConverter.ToInt32(array,begin+1);
								row+=rowOffset;
								if(row>0xFFFFF)
								{
									row=0xFFFFF;
								}
								else
								{
									// A row that would go below zero is not limited to zero. The
									// token id is raised by 6, so 0x24 becomes 0x2A. The new id
									// also has a 7-byte step, so the rest of the walk still lines
									// up.
									if(row<0)
									{
										array[begin]=(byte)((array[begin])+6);
										begin+=7;
										break;
									}
									Codecs.ByteReader.Fi973KKdM(array,begin+1,row,0,false,false);
								}
							}
							if(((columnOffset!=0)&&HasColumnFlag(flag)))
							{
								int column=((int)Codecs.ByteReader.wHdZDarrJ(array,begin+5))+columnOffset;
								if(column<0)
								{
									// The column side treats a negative result the same way: it
									// raises the id by 6 and skips the rest of this token.
									array[begin]=(byte)((array[begin])+6);
									begin+=7;
									break;
								}
								if(column>0x3FFF)
								{
									column=0x3FFF;
								}
								Codecs.ByteReader.HunBwjrnI(array,begin+5,column,0,false,false);
							}
							// Writing the column can overwrite the byte at +6, so the two saved
							// top bits are put back after both writes.
							array[begin+6]|=flag;
							begin+=7;
							break;
						case 0x25:
						case 0x45:
						case 0x65:
							if(rowOffset!=0)
							{
								// A two-corner area keeps its first row at +1 and second row at
								// +5. Their flag bytes are at +10 and +12.
								flag=array[begin+10];
								if(HasRowFlag(flag))
								{
									int row=BitConverter.ToInt32(array,begin+1);
									row+=rowOffset;
									if(row>0xFFFFF)
									{
										row=0xFFFFF;
									}
									else if(row<0)
									{
										row=0;
									}
									Codecs.ByteReader.Fi973KKdM(array,begin+1,row,0,false,false);
								}
								flag=array[begin+12];
								if(HasRowFlag(flag))
								{
									int row=BitConverter.ToInt32(array,begin+5);
									row+=rowOffset;
									if(row>0xFFFFF)
									{
										row=0xFFFFF;
									}
									else if(row<0)
									{
										row=0;
									}
									Codecs.ByteReader.Fi973KKdM(array,begin+5,row,0,false,false);
								}
							}
							if(columnOffset!=0)
							{
								// The first column's flags are masked to 0xC0 and then ORed back
								// into +0xA after the write. The second column's flags at +0xC
								// are handled the same way.
								if(HasColumnFlag(flag=(byte)(array[begin+0xA]&0xC0)))
								{
									int column=Codecs.ByteReader.wHdZDarrJ(array,begin+0x9)+columnOffset;
									if(column>0x3FFF)
									{
										column=0x3FFF;
									}
									else if(column<0)
									{
										column=0;
									}
									Codecs.ByteReader.HunBwjrnI(array,begin+9,column,0,false,false);
									array[begin+0xA] |= flag;
								}
								if(HasColumnFlag(flag=(byte)(array[begin+0xC]&0xC0)))
								{
									int column=Codecs.ByteReader.wHdZDarrJ(array,begin+0xB)+columnOffset;
									if(column>0x3FFF)
									{
										column=0x3FFF;
									}
									else if(column<0)
									{
										column=0;
									}
									Codecs.ByteReader.HunBwjrnI(array,begin+0xB,column,0,false,false);
									array[begin+0xC] |= flag;
								}
							}
							begin+=13;
							break;
						case 0x28:
						case 0x48:
						case 0x68:
							begin+=7;
							break;
						case 0x29:
						case 0x49:
						case 0x69:
							begin+=3;
							break;
						case 0x2B:
						case 0x4B:
						case 0x6B:
							begin+=13;
							break;
						case 0x2A:
						case 0x2C:
						case 0x4A:
						case 0x4C:
						case 0x6A:
						case 0x6C:
							begin+=7;
							break;
						case 0x2D:
						case 0x4D:
						case 0x6D:
							begin+=13;
							break;
						case 0x39:
						case 0x59:
						case 0x79:
							begin+=7;
							break;
						case 0x3A:
						case 90:
						case 0x7A:
							if(rowOffset!=0)
							{
								// In the 9-byte sheet-qualified cell token, bytes +1..+2 hold a
								// sheet index. The row is at +3, the column at +7 and the flags at
								// +8.
								flag=(byte)((byte)(array[begin+8]&(byte)0xC0));
								if(HasRowFlag(flag))
								{
									int row=BitConverter.ToInt32(array,begin+3);
									row+=rowOffset;
									if(row>0xFFFFF)
									{
										row=0xFFFFF;
									}
									else if(row<0)
									{
										row=0;
									}
									Codecs.ByteReader.Fi973KKdM(array,begin+3,row,0,false,false);
								}
							}
							if(columnOffset!=0)
							{
								flag=(byte)((byte)(array[begin+8]&(byte)0xC0));
								if(HasColumnFlag(flag))
								{
									int column=Codecs.ByteReader.wHdZDarrJ(array,begin+7);
									column+=columnOffset;
									if(column>0x3FFF)
									{
										column=0x3FFF;
									}
									else if(column<0)
									{
										column=0;
									}
									Codecs.ByteReader.HunBwjrnI(array,begin+7,column,0,false,false);
									array[begin+8] |= flag;
								}
							}
							begin+=9;
							break;
						case 0x3B:
						case 0x5B:
						case 0x7B:
							if(rowOffset!=0)
							{
								flag=(byte)((byte)(array[begin+12]&(byte)0xC0));
								if(HasRowFlag(flag))
								{
									int row=BitConverter.ToInt32(array,begin+3);
									row+=rowOffset;
									if(row>0xFFFFF)
									{
										row=0xFFFFF;
									}
									else if(row<0)
									{
										row=0;
									}
									else if(row<minRow&&rowOffset<0)
									{
										row=minRow;
									}
									Codecs.ByteReader.Fi973KKdM(array,begin+3,row,0,false,false);
								}
								flag=(byte)((byte)(array[begin+14]&(byte)0xC0));
								if(HasRowFlag(flag))
								{
									int row=BitConverter.ToInt32(array,begin+7);
									row+=rowOffset;
									if(row>0xFFFFF)
									{
										row=0xFFFFF;
									}
									else if(row<0)
									{
										row=0;
									}
									else if(row<minRow&&rowOffset<0)
									{
										row=minRow;
									}
									Codecs.ByteReader.Fi973KKdM(array,begin+7,row,0,false,false);
								}
							}
							if(columnOffset!=0)
							{
								flag=(byte)((byte)(array[begin+12]&(byte)0xC0));
								if(HasColumnFlag(flag))
								{
									int column=Codecs.ByteReader.wHdZDarrJ(array,begin+11);
									column+=columnOffset;
									if(column>0x3FFF)
									{
										column=0x3FFF;
									}
									else if(column<0)
									{
										column=0;
									}
									// This uses the same lower bound for columns, with minColumn,
									// and it only applies when columnOffset is negative.
									if(column<minColumn&&columnOffset<0)
									{
										column=minColumn;
									}
									Codecs.ByteReader.HunBwjrnI(array,begin+11,column,0,false,false);
									array[begin+12] |= flag;
								}
								flag=(byte)(array[begin+0xE]&(byte)0xC0);
								if(HasColumnFlag(flag))
								{
									int column=Codecs.ByteReader.wHdZDarrJ(array,begin+13);
									column+=columnOffset;
									if(column>0x3FFF)
									{
										column=0x3FFF;
									}
									else if(column<0)
									{
										column=0;
									}
									if(column<minColumn&&columnOffset<0)
									{
										column=minColumn;
									}
									Codecs.ByteReader.HunBwjrnI(array,begin+13,column,0,false,false);
									array[begin+0xE] |= flag;
								}
							}
							begin+=15;
							break;
						case 0x3C:
						case 0x5C:
						case 0x7C:
							begin+=9;
							break;
						case 0x3D:
						case 0x5D:
						case 0x7D:
							begin+=15;
							break;
						default:
							return;
        }
      }
    }

		/// <summary>
		/// Rewrites the 2-byte sheet index stored at +1 of sheet-qualified tokens through indexMap.
		/// The feature check and the -1/length-prefix rule work the same way as in
		/// ShiftRelativeReferences.
		/// </summary>
		internal static void RemapTokenIndexes(Hashtable indexMap,bool flag,int defaultIndex,int begin,int end,byte[] array)
		{
			if(Resources2.FeatureFlags.iew(20900))
			{
				return;
			}
			if(begin==-1)
			{
				begin=4;
				end=4+BitConverter.ToInt32(array,0);
			}
			int index=0;
			while(begin < end)
			{
				switch(array[begin])
				{
						case 0x18:
							return;
						case 0x1A:
							return;
						case 0x1B:
							return;
						case 0x26:
							return;
						case 0x27:
							return;
						case 0x2E:
							return;
						case 0x2F:
							return;
						case 0x30:
							return;
						case 0x31:
							return;
						case 0x32:
							return;
						case 0x33:
							return;
						case 0x34:
							return;
						case 0x35:
							return;
						case 0x36:
							return;
						case 0x37:
							return;
						case 0x38:
							return;
						case 0x3E:
							return;
						case 0x3F:
							return;
						case 0x46:
							return;
						case 0x47:
							return;
						case 0x4E:
							return;
						case 0x4F:
							return;
						case 0x50:
							return;
						case 0x51:
							return;
						case 0x52:
							return;
						case 0x53:
							return;
						case 0x54:
							return;
						case 0x55:
							return;
						case 0x56:
							return;
						case 0x57:
							return;
						case 0x58:
							return;
						case 0x5E:
							return;
						case 0x5F:
							return;
						case 0x66:
							return;
						case 0x67:
							return;
						case 0x6E:
							return;
						case 0x6F:
							return;
						case 0x70:
							return;
						case 0x71:
							return;
						case 0x72:
							return;
						case 0x73:
							return;
						case 0x74:
							return;
						case 0x75:
							return;
						case 0x76:
							return;
						case 0x77:
							return;
						case 0x78:
							return;
						case 1:
						case 2:
							begin=begin+7;
							break;
                        case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
						case 0x10:
						case 0x11:
						case 0x12:
						case 0x13:
						case 20:
						case 0x15:
						case 0x16:
							begin++;
							break;
						case 0x17:
							int count=BitConverter.ToUInt16(array,begin+1);
							begin=begin+(count*2)+3;
							break;
						case 0x19:
							byte kind=array[begin+1];
							if(kind==3||kind==8||kind==1||kind==2||kind==4)
							{
								if (kind==8)
								{
									begin+=4;
									break;
								}
								else if(kind==1)
								{
									begin+=4;
									break;
								}
								else if(kind==2)
								{
									begin+=4;
									break;
								}
								else if(kind==4)
								{
									ushort length=BitConverter.ToUInt16(array,begin+2);
									begin=begin+length+5;
									break;
								}
							}
							else if(kind==0x40)
							{
								begin+=4;
								break;
							}
							else if(kind==0x20)
							{
								begin+=4;
								break;
							}
							else if(kind==0x10)
							{
								begin+=4;
								break;
							}
							begin+=4;
							break;
						case 0x1C:
						case 0x1D:
							begin+=2;
							break;
						case 0x1F:
							begin+=9;
							break;
						case 0x20:
						case 0x40:
						case 0x60:
							begin+=15;
							break;
						case 30:
						case 0x21:
						case 0x41:
						case 0x61:
							begin+=3;
							break;
						case 0x22:
						case 0x42:
						case 0x62:
							begin+=4;
							break;
						case 0x23:
						case 0x43:
						case 0x63:
							begin+=5;
							break;
						case 0x24:
						case 0x44:
						case 100:
							begin+=7;
							break;
						case 0x25:
						case 0x45:
						case 0x65:
							begin+=13;
							break;
						case 40:
						case 0x48:
						case 0x68:
							begin+=7;
							break;
						case 0x29:
						case 0x49:
						case 0x69:
							begin+=3;
							break;
						case 0x2A:
						case 0x4A:
						case 0x6A:
							begin+=7;
							break;
						case 0x2B:
						case 0x4B:
						case 0x6B:
							begin+=13;
							break;
						case 0x2C:
						case 0x4C:
						case 0x6C:
							begin+=7;
							break;
						case 0x2D:
						case 0x4D:
						case 0x6D:
							begin+=13;
							break;
						case 0x39:
						case 0x59:
						case 0x79:
							index=BitConverter.ToUInt16(array,begin+1);
							// If an index has no map entry, it is replaced by defaultIndex only
							// when flag is false. When flag is true, it is left unchanged. Values
							// are written as ushort, so only the low 16 bits of a map value are
							// kept.
							if(indexMap[index]==null)
							{
								if(!flag)
								{
									index=defaultIndex;
									System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
								}
							}
							else
							{
								index=(int)indexMap[index];
								System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
							}
							begin+=7;
							break;
						case 0x3A:
						case 90:
						case 0x7A:
							index=BitConverter.ToUInt16(array,begin+1);
							if(indexMap[index]==null)
							{
								if(!flag)
								{
									index=defaultIndex;
									System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
								}
							}
							else
							{
								index=(int)indexMap[index];
								System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
							}
							begin+=9;
							break;
						case 0x3B:
						case 0x5B:
						case 0x7B:
							index=BitConverter.ToUInt16(array,begin+1);
							if(indexMap[index]==null)
							{
								if(!flag)
								{
									index=defaultIndex;
									System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
								}
							}
							else
							{
								index=(int)indexMap[index];
								System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
							}
							begin+=15;
							break;
						case 0x3C:
						case 0x5C:
						case 0x7C:
							begin+=9;
							break;
						case 0x3D:
						case 0x5D:
						case 0x7D:
							begin+=15;
							break;
						default:
							return;
				}
			}
		}

		/// <summary>
		/// Rebinds sheet and name indexes in a formula copied from worksheettoBeCombined into
		/// worksheet. It returns false when a reference cannot be carried over or when an unknown
		/// token appears, and true when the whole window is walked. When it returns false, tokens
		/// handled so far stay rewritten.
		/// </summary>
		internal static bool RebindFormulaTokens(Hashtable sheetMap,Hashtable nameMap,Worksheet worksheettoBeCombined,Worksheet worksheet,Hashtable referenceMap,int defaultIndex,int begin,int end,byte[] array)
		{
			WorksheetCollection worksheettoBeCombined2=worksheettoBeCombined.GetWorksheets();
			WorksheetCollection worksheetCopy2=worksheet.GetWorksheets();
			// flag is true only when the two sheets belong to different WorksheetCollection
			// instances. Only then are names copied and sheet indexes resolved across workbooks.
			bool flag=!object.ReferenceEquals(worksheettoBeCombined2,worksheetCopy2);
      
			if(begin==-1)
      {
        begin=4;
        end=4+BitConverter.ToInt32(array,0);
      }

			int index=0;
			while(begin<end)
            {
                switch(array[begin])
                {
                        case 1:
						case 2:
							begin+=7;
							break;
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
						case 16:
						case 17:
						case 18:
						case 19:
						case 20:
						case 21:
						case 22:
							begin++;
							break;
						case 0x17:
							int count=BitConverter.ToUInt16(array,begin+1);
							begin=begin+(count*2)+3;
							break;
						case 0x19:
							byte kind=array[begin+1];
							if(kind==3||kind==8||kind==1||kind==2||kind==4)
							{
								if(kind==8)
								{
									begin+=4;
									break;
								}
								else if(kind==1)
								{
									begin+=4;
									break;
								}
								else if(kind==2)
								{
									begin+=4;
									break;
								}
								else if(kind==4)
								{
									ushort length=BitConverter.ToUInt16(array,begin+2);
									begin=begin+length+5;
									break;
								}
							}
							else if(kind==0x40)
							{
								begin+=4;
								break;
							}
							else if(kind==0x20)
							{
								begin+=4;
								break;
							}
							else if(kind==0x10)
							{
								begin+=4;
								break;
							}
							begin+=4;
							break;
						case 0x1C:
						case 0x1D:
							begin+=2;
							break;
						case 0x1F:
							begin+=9;
							break;
						case 0x20:
						case 0x40:
						case 0x60:
							begin+=15;
							break;
						case 30:
						case 0x21:
						case 0x41:
						case 0x61:
							begin+=3;
							break;
						case 0x22:
						case 0x42:
						case 0x62:
							begin+=4;
							break;
						case 0x23:
						case 0x43:
						case 0x63:
							// Name tokens store a 1-based index. A stored 3 becomes key 2, and the
							// mapped result gets 1 added back before it is written.
							index=BitConverter.ToUInt16(array,begin+1)-1;
							int nameIndex=index+1;
							if(nameMap[index]!=null)
							{
								nameIndex=((int)nameMap[index])+1;
							}
							else if(flag)
							{
								Name name=worksheettoBeCombined2.Names[index];
								// A name scoped to one sheet is not copied, and the whole rebind
								// fails.
								if(name.SheetIndex!=-1)
								{
									return false;
								}
								int sheetIndex=worksheet.Index;
								// The copy is scoped to the target sheet unless nR2YWmtrx returns
								// -1 for the name's text. In that case it is added with sheet
								// index -1.
								if(worksheetCopy2.Names.nR2YWmtrx(name.Text,-1,false)==-1)
								{
									sheetIndex=-1;
								}
								int newNameIndex=worksheetCopy2.Names.ho7Z6qjDO(sheetIndex,name.ho7Z6qjDO());
								Name copiedName=worksheetCopy2.Names[newNameIndex];
								copiedName.f60nenXeL(name);
								// The new index is recorded, so later tokens for the same source
								// name reuse this copy instead of adding another.
								nameMap.Add(index,newNameIndex);
								nameIndex=newNameIndex+1;
							}
							System.Array.Copy(BitConverter.GetBytes((ushort)(nameIndex)),0,array,begin+1,2);
							begin+=5;
							break;
						case 0x24:
						case 0x44:
						case 100:
							begin+=7;
							break;
						case 0x25:
						case 0x45:
						case 0x65:
							begin+=13;
							break;
						case 40:
						case 0x48:
						case 0x68:
							begin+=7;
							break;
						case 0x29:
						case 0x49:
						case 0x69:
							begin+=3;
							break;
						case 0x2A:
						case 0x4A:
						case 0x6A:
							begin+=7;
							break;
						case 0x2B:
						case 0x4B:
						case 0x6B:
							begin+=13;
							break;
						case 0x2C:
						case 0x4C:
						case 0x6C:
							begin+=7;
							break;
						case 0x2D:
						case 0x4D:
						case 0x6D:
							begin+=13;
							break;
						case 0x39:
						case 0x59:
						case 0x79:
							index=BitConverter.ToUInt16(array,begin+1);
							if(sheetMap[index]==null)
							{
								if(flag)
								{
									int referenceIndex=worksheettoBeCombined2.GetExternSheets().GetEntrySheet(index);
									// Single-cell sheet references fail when the source reference
									// index equals method_36(). They also fail when vlANoysA9
									// returns -1. Area and other sheet-qualified tokens below fall
									// back to defaultIndex instead.
									if(worksheettoBeCombined2.GetSelfLinkIndex()==referenceIndex)
									{
										return false;
									}
									index=NameRemapping.RangeEvaluator.vlANoysA9(index,worksheettoBeCombined2,worksheetCopy2,sheetMap,referenceMap);
									if(index==-1)
									{
										return false;
									}
									System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
								}
							}
							else
							{
								index=(int)sheetMap[index];
								System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
							}
							begin+=7;
							break;
						// 0x3C, 0x5C and 0x7C are remapped here too. ShiftRelativeReferences and
						// RemapTokenIndexes only step over them.
						case 0x3A:
						case 0x3C:
						case 90:
						case 0x5C:
						case 0x7A:
						case 0x7C:
							index=BitConverter.ToUInt16(array,begin+1);
							if(sheetMap[index]==null)
							{
								if(flag)
								{
									index=NameRemapping.RangeEvaluator.vlANoysA9(index,worksheettoBeCombined2,worksheetCopy2,sheetMap,referenceMap);
									if (index==-1)
									{
										index = defaultIndex;
									}
									System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
								}
							}
							else
							{
								index=(int)sheetMap[index];
								System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
							}
							begin+=9;
							break;
						case 0x3B:
						case 0x5B:
						case 0x7B:
							index=BitConverter.ToUInt16(array,begin+1);
							if(sheetMap[index]==null)
							{
								if(flag)
								{
									index=NameRemapping.RangeEvaluator.vlANoysA9(index,worksheettoBeCombined2,worksheetCopy2,sheetMap,referenceMap);
									if (index==-1)
									{
										index=defaultIndex;
									}
									System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
								}
							}
							else
							{
								index=(int)sheetMap[index];
								System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
							}
							begin+=15;
							break;
						case 0x3D:
						case 0x5D:
						case 0x7D:
							index=BitConverter.ToUInt16(array,begin+1);
							if(sheetMap[index]==null)
							{
								if(flag)
								{
									index=NameRemapping.RangeEvaluator.vlANoysA9(index,worksheettoBeCombined2,worksheetCopy2,sheetMap,referenceMap);
									if (index==-1)
									{
										index=defaultIndex;
									}
									System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
								}
							}
							else
							{
								index=(int)sheetMap[index];
								System.Array.Copy(BitConverter.GetBytes((ushort)(index)),0,array,begin+1,2);
							}
							begin+=15;
							break;
						default:
							return false;
                }
            }
      // This is reached only when begin reaches or passes end. A last token whose step runs past
      // end is not checked.
      return true;
    }
	}
}
