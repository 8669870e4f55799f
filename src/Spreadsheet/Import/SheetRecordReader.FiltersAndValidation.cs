using System;
using System.Collections;
using System.Text;
using System.IO;

using Streams;
using PivotTableRecords;
using CellStyleRecords;
using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace Spreadsheet.Import
{
	internal partial class SheetRecordReader
	{
		#region Worksheet

		#region AutoFilter

		private void ReadAutoFilterColumn(MemoryReader reader, AutoFilter autoFilter)
		{
			CustomFilterRecords.CustomFilterRecord filter = null;
			try
			{
				ReadRecordData(reader);

				int columnIndex = System.BitConverter.ToUInt16(recordData, 0);
				filter = new CustomFilterRecords.CustomFilterRecord(columnIndex);
				filter.Fi973KKdM = System.BitConverter.ToUInt16(recordData, 2);

				int fieldOffset = 4;
				int offset = 24;

				Boolean isToRead = false;

				//First condition
				switch(recordData[fieldOffset])
				{
					case 12:
					filter.HI99OwnSa = FilterOperatorType.Equal;
					return;

					case 13:
					filter.HI99OwnSa = FilterOperatorType.NotEqual;
					return;

					case 0x00:
					isToRead = true;
					break;

					case 0x02:
					filter.VuhPpv3is = RkEncoding.DoubleEncoder.whkuWmC8J(System.BitConverter.ToInt32(recordData, fieldOffset + 2));
					break;

					case 0x04:
					filter.VuhPpv3is = System.BitConverter.ToDouble(recordData, fieldOffset + 2);
					break;

					case 0x06:
					int strLen = recordData[fieldOffset + 6];
					if(recordData[offset] == 0)
					{
						filter.VuhPpv3is = System.Text.Encoding.ASCII.GetString(recordData, offset + 1, strLen);
						offset += strLen + 1;
					}
					else
					{
						filter.VuhPpv3is = System.Text.Encoding.Unicode.GetString(recordData, offset + 1, 2 * strLen);
						offset += 2 * strLen + 1;
					}
					break;

					case 0x08:
					if(recordData[fieldOffset + 3] == 0x1)
					{
						switch(recordData[fieldOffset + 2])
						{
							case 15:
							filter.VuhPpv3is = Resources2.FeatureFlags.IUuZohKNx(376532);
							break;
							case 7:
							filter.VuhPpv3is = Resources2.FeatureFlags.IUuZohKNx(376550);
							break;
							case 0:
							filter.VuhPpv3is = Resources2.FeatureFlags.IUuZohKNx(376568);
							break;
							case 29:
							filter.VuhPpv3is = Resources2.FeatureFlags.IUuZohKNx(376584);
							break;
							case 23:
							filter.VuhPpv3is = Resources2.FeatureFlags.IUuZohKNx(376600);
							break;
							case 42:
							filter.VuhPpv3is = Resources2.FeatureFlags.IUuZohKNx(376614);
							break;
							case 36:
							filter.VuhPpv3is = Resources2.FeatureFlags.IUuZohKNx(376626);
							break;
						}
					}
					else
					{
						filter.VuhPpv3is = recordData[fieldOffset + 2] == 0x1;
					}
					break;
				}

				if(!isToRead)
				{
					switch(recordData[fieldOffset + 1])
					{
						case 0x00:
						filter.HI99OwnSa = FilterOperatorType.None;
						break;

						case 0x01:
						filter.HI99OwnSa = FilterOperatorType.LessThan;
						break;

						case 0x02:
						filter.HI99OwnSa = FilterOperatorType.Equal;
						break;

						case 0x03:
						filter.HI99OwnSa = FilterOperatorType.LessOrEqual;
						break;

						case 0x04:
						filter.HI99OwnSa = FilterOperatorType.GreaterThan;
						break;

						case 0x05:
						filter.HI99OwnSa = FilterOperatorType.NotEqual;
						break;

						case 0x06:
						filter.HI99OwnSa = FilterOperatorType.GreaterOrEqual;
						break;
					}
				}

				//Second condition
				fieldOffset += 10;

				switch(recordData[fieldOffset])
				{
					case 12:
					filter.HunBwjrnI = FilterOperatorType.Equal;
					return;

					case 13:
					filter.HunBwjrnI = FilterOperatorType.NotEqual;
					return;

					case 0x00:
					return;

					case 0x02:
					filter.iwBLUhE3S = RkEncoding.DoubleEncoder.whkuWmC8J(System.BitConverter.ToInt32(recordData, fieldOffset + 2));
					break;

					case 0x04:
					filter.iwBLUhE3S = System.BitConverter.ToDouble(recordData, fieldOffset + 2);
					break;

					case 0x06:
					int secondLen = recordData[fieldOffset + 6];
					if(recordData[offset] == 0)
					{
						filter.iwBLUhE3S = System.Text.Encoding.ASCII.GetString(recordData, offset + 1, secondLen);
						offset += secondLen + 1;
					}
					else
					{
						filter.iwBLUhE3S = System.Text.Encoding.Unicode.GetString(recordData, offset + 1, 2 * secondLen);
						offset += 2 * secondLen + 1;
					}
					break;

					case 0x08:
					if(recordData[fieldOffset + 3] == 0x1)
					{
						switch(recordData[fieldOffset + 2])
						{
							case 15:
							filter.iwBLUhE3S = Resources2.FeatureFlags.IUuZohKNx(376640);
							break;
							case 7:
							filter.iwBLUhE3S = Resources2.FeatureFlags.IUuZohKNx(376658);
							break;
							case 0:
							filter.iwBLUhE3S = Resources2.FeatureFlags.IUuZohKNx(376676);
							break;
							case 29:
							filter.iwBLUhE3S = Resources2.FeatureFlags.IUuZohKNx(376692);
							break;
							case 23:
							filter.iwBLUhE3S = Resources2.FeatureFlags.IUuZohKNx(376708);
							break;
							case 42:
							filter.iwBLUhE3S = Resources2.FeatureFlags.IUuZohKNx(376722);
							break;
							case 36:
							filter.iwBLUhE3S = Resources2.FeatureFlags.IUuZohKNx(376734);
							break;
						}
					}
					else
					{
						filter.iwBLUhE3S = recordData[fieldOffset + 2] == 0x1;
					}
					break;
				}

				switch(recordData[fieldOffset + 1])
				{
					case 0x00:
					filter.HunBwjrnI = FilterOperatorType.None;
					break;

					case 0x01:
					filter.HunBwjrnI = FilterOperatorType.LessThan;
					break;

					case 0x02:
					filter.HunBwjrnI = FilterOperatorType.Equal;
					break;

					case 0x03:
					filter.HunBwjrnI = FilterOperatorType.LessOrEqual;
					break;

					case 0x04:
					filter.HunBwjrnI = FilterOperatorType.GreaterThan;
					break;

					case 0x05:
					filter.HunBwjrnI = FilterOperatorType.NotEqual;
					break;

					case 0x06:
					filter.HunBwjrnI = FilterOperatorType.GreaterOrEqual;
					break;
				}
			}
			finally
			{
				FilterColumn fc = filter.ToFilterColumn(autoFilter.FilterColumnCollection);
				autoFilter.FilterColumnCollection.dxHNOSgKe(fc);
				autoFilter.bhx = false;
			}
		}


		#endregion

		private void ReadAutoFilterMultipleFilters(MemoryReader reader, AutoFilter autoFilter)
		{
			ReadRecordData(reader);
			int columnIndex = System.BitConverter.ToUInt16(recordData, 12);

			//Filter Column
			FilterColumn filterColumn = new FilterColumn(autoFilter.FilterColumnCollection, columnIndex);
			filterColumn.method_1(System.BitConverter.ToInt32(recordData, 14) == 1);

			int stringCount = System.BitConverter.ToInt32(recordData, 18);
			int dateTimeCount = System.BitConverter.ToInt32(recordData, 22);

			if(stringCount == 0 && dateTimeCount == 0)
			{
				//Count
				int ruleCount = System.BitConverter.ToInt32(recordData, 26);
				int dynamicRuleCount = System.BitConverter.ToInt32(recordData, 30);

				//Multiple Filter
				MultipleFilterCollection multipleFilterCollection = new MultipleFilterCollection();


				for( int i = 0; i < ruleCount; i++ )
				{
					recordId = reader.ReadUInt16(headerBuffer);
					if(recordId != 0x87F)
					{
						reader.SeekFromCurrent(-2);
						return;
					}
					ReadRecordData(reader);
					switch(recordData[12])
					{
						case 12:
						multipleFilterCollection.MatchBlank = true;
						break;

						case 6:
						if(recordData[13] == 2)
							if(recordData[22] == 0)
							multipleFilterCollection.kZdHBbPyg(System.Text.Encoding.ASCII.GetString(recordData, 23, recordData[18]));
							else
							multipleFilterCollection.kZdHBbPyg(System.Text.Encoding.Unicode.GetString(recordData, 23, recordData[18] * 2));
						break;
					}

				}

				for( int i = 0; i < dynamicRuleCount; i++ )
				{
					recordId = reader.ReadUInt16(headerBuffer);
					if(recordId != 0x87F)
					{
						reader.SeekFromCurrent(-2);
						return;
					}
					ReadRecordData(reader);
					DateTimeGroupItem  dateTimeGroupItem = new DateTimeGroupItem();


					dateTimeGroupItem.Year = System.BitConverter.ToInt16(recordData, 12);
					dateTimeGroupItem.Month = System.BitConverter.ToInt16(recordData, 14);
					dateTimeGroupItem.Day = System.BitConverter.ToInt32(recordData, 16);
					dateTimeGroupItem.Hour = System.BitConverter.ToInt16(recordData, 20);
					dateTimeGroupItem.Minute = System.BitConverter.ToInt16(recordData, 22);
					dateTimeGroupItem.Second = System.BitConverter.ToInt16(recordData, 24);

					switch(recordData[32])
					{
						default:
						dateTimeGroupItem.DateTimeGroupingType = DateTimeGroupingType.Year;
						break;

						case 1:
						dateTimeGroupItem.DateTimeGroupingType = DateTimeGroupingType.Month;
						break;

						case 2:
						dateTimeGroupItem.DateTimeGroupingType = DateTimeGroupingType.Day;
						break;

						case 3:
						dateTimeGroupItem.DateTimeGroupingType = DateTimeGroupingType.Hour;
						break;

						case 4:
						dateTimeGroupItem.DateTimeGroupingType = DateTimeGroupingType.Minute;
						break;

						case 5:
						dateTimeGroupItem.DateTimeGroupingType = DateTimeGroupingType.Second;
						break;
					}

					multipleFilterCollection.bku95D15i(dateTimeGroupItem);

				}
				filterColumn.Filter = multipleFilterCollection;
				filterColumn.FilterType = FilterType.MultipleFilters;

				autoFilter.FilterColumnCollection.dxHNOSgKe(filterColumn);
			}
		}

		private void ReadCommentAuthor(MemoryReader reader)
		{
			
			ReadRecordData(reader);
				int shapeid = System.BitConverter.ToUInt16(recordData, 6);

			Shape shape=null;

			foreach(Shape sp in this.currentSheet.Shapes)
			{
				if(sp.GetObjectId()==shapeid)
				{
					shape=sp;
					break;
				}
			}
			if(shape != null)
			{
				if(shape is CommentShape)
				{
					Comment comment=((CommentShape)shape).method_69();
					comment.KajZ6me8u(System.BitConverter.ToUInt16(recordData, 0));
					comment.I6OuiW0yj(recordData[2]);
					comment.SetBound(true);

					int count=System.BitConverter.ToUInt16(recordData, 8);

					if(recordData[10]==0)
					{
						comment.Author=System.Text.Encoding.ASCII.GetString(recordData, 11, count);
					}
					else
					{
						comment.Author=System.Text.Encoding.Unicode.GetString(recordData, 11, 2*count);
					}
				}
			}
		}

		private void ReadSheetRecordGroup(MemoryReader reader)
		{
			
			System.Collections.ArrayList al=new ArrayList();
			reader.SeekFromCurrent(-2);


			ReadNextRecord(reader);
			al.Add(recordData);
			int mso_Offset=recordData.Length-12;
			
			int lengthRem= (int)System.BitConverter.ToInt32(recordData, 8);
			lengthRem-=mso_Offset;

			while(lengthRem>0)
			{
				ReadNextRecord(reader);

				int opt=(int)System.BitConverter.ToInt16(recordData, 0);
				switch(opt)
				{
					case 0xE9:
					case 0x3c:
					
					al.Add(recordData);
					lengthRem-=(int)(recordData.Length-4);

					break;
					default:
						throw new IOException(Resources2.FeatureFlags.IUuZohKNx(376748));
				}
			}
			currentSheet.SetBackgroundRecords(al);
			
		}

		private void ReadWorksheetName(MemoryReader reader)
		{
			ReadRecordData(reader);
			if(recordData[2]==0)
			{
				//Ansi
				currentSheet.DeZcfebE7(TextCodec.ByteStringDecoder.ReadCompressedChars(recordData, 3, recordData.Length-3));
			}
			else
			{
				//Unicode
				currentSheet.DeZcfebE7(Encoding.Unicode.GetString(recordData, 3, recordData.Length-3));
			}

		}

		#endregion

		#region Woksheet

		private void ProcessSheetRecord(MemoryReader reader)
		{
			PivotTableReader pivotReader=new PivotTableReader();
			pivotReader.Read( this.worksheets ,this.currentSheet, this, reader );
		}

		private void ReadDataValidation(MemoryReader reader)
		{
			
			if(currentSheet.GetAnchorEntries() == null )
				currentSheet.SetAnchorEntries( new global::Biff.SelectionLists.AnchorEntryList( currentSheet ));

			ReadRecordData(reader);

			global::Biff.Selections.PaneSelection data = new global::Biff.Selections.PaneSelection(recordData[0]);

			data.method_2(recordData[0]);
			data.SetRow(System.BitConverter.ToUInt16(recordData, 1));
			data.SetColumn(System.BitConverter.ToInt16(recordData, 3));
			data.SetActiveAreaIndex(System.BitConverter.ToUInt16(recordData, 5));

			for(int i = 9; i + 6 <= recordData.Length; i += 6)
			{
				CellArea cell;

				cell.StartRow = System.BitConverter.ToUInt16(recordData, i);
				cell.EndRow = System.BitConverter.ToUInt16(recordData, i + 2);

				cell.StartColumn = (int)recordData[i + 4];
				cell.EndColumn = (int)recordData[i + 5];
				data.method_3().Add(cell);
			}

			currentSheet.GetAnchorEntries().Add(data);
		}

		private void ReadContinuedRecords(MemoryReader reader)
		{
		
			reader.SeekFromCurrent(-2);

			if(currentSheet.GetScenarioRecords() == null)
				currentSheet.SetScenarioRecords(new ArrayList());
			while((recordId = reader.ReadUInt16(headerBuffer)) != 442)
			{
				if(recordId== 0x0A || recordId == 0xEF)
					break;
				if(recordId==0x1B0)
					break;

				recordLength = reader.ReadUInt16(headerBuffer);

				reader.SeekFromCurrent(-4);

				recordData = new byte[recordLength + 4];
				
				reader.ReadBytes(recordData);
				currentSheet.GetScenarioRecords().Add(recordData);
			}
			reader.SeekFromCurrent(-2);
		}

		private void ReadSheetView2(MemoryReader reader)
		{
			
			ReadRecordData(reader);
			currentSheet.SetWindowFlags((ushort)(System.BitConverter.ToUInt16(recordData, 0) & 0x3FF));
			
			if((recordData[1] & 0x08)!=0 )
			{
				currentSheet.ViewType=Aspose.Cells.ViewType.PageBreakPreview;
			}

			currentSheet.FirstVisibleRow = System.BitConverter.ToUInt16(recordData, 2);
			currentSheet.FirstVisibleColumn = recordData[4] & (0xFF);
			currentSheet.SetGridlineColorIndex(recordData[6]);

			if(recordLength > 10)
			{
				int sv = System.BitConverter.ToUInt16(recordData, 10);
            
				if(sv != 0)
					currentSheet.GetZoomScales()[1] = sv;

				sv = System.BitConverter.ToUInt16(recordData, 12);

				if(sv != 0)
					currentSheet.GetZoomScales()[0] = sv;
			}

		}

		private void ReadRecordGroup(MemoryReader reader)
		{
		

			AppendRecordData(reader,0x1AA);

			currentSheet.GetCustomViewRecords().Add(recordData);
			for(; ;)
			{
				recordId = reader.ReadUInt16(headerBuffer);

				AppendRecordData(reader,recordId);

				currentSheet.GetCustomViewRecords().Add(recordData);
				ushort ccs = recordId;
				if(ccs==0x1AB)
					break;
			}
		}

		internal void ReadNextRecord(MemoryReader reader)
		{
			recordId = reader.ReadUInt16(headerBuffer);

			AppendRecordData(reader,recordId);
		}

		/// <summary>
		/// Adds the 4 byte header to a record
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="recordType"></param>
		internal void AppendRecordData(MemoryReader reader, int recordType)
		{
			
			ReadRecordData(reader);

			if(recordData != null && recordData.Length != 0)
			{
				byte[] bds = new byte[recordData.Length + 4];

				System.Array.Copy(System.BitConverter.GetBytes((ushort)recordType), 0, bds, 0, 2);
				System.Array.Copy(System.BitConverter.GetBytes((ushort)recordData.Length), 0, bds, 2, 2);
				System.Array.Copy(recordData, 0, bds, 4, recordData.Length);

				recordData = bds;
			}
			else
			{
				recordData = new byte[4];
				System.Array.Copy(System.BitConverter.GetBytes((ushort)recordType), 0, recordData, 0, 2);
			}
		}

		private void ReadConditionalFormatting(MemoryReader reader)
		{
		
			ReadRecordData(reader);

			ConditionalFormattingCollection cfcoll = currentSheet.ConditionalFormattings;
			FormatConditionCollection fcond = null;

			int index = cfcoll.Add();
			fcond = cfcoll[index];

			int offset = 12;

			int count = System.BitConverter.ToUInt16(recordData, 12);
			fcond.NeedsRecalculation = ((recordData[14] & 0x1) != 0);

			int sqref = (System.BitConverter.ToUInt16(recordData, 12 + 2) >> 1);

			conditionalFormatIndex[sqref] = index;

			offset = 12 + 12;

			int num = System.Math.Min((int)System.BitConverter.ToUInt16(recordData, 12 + 12), (recordLength - 24 - 2) / 8);

			offset = 12 + 12 + 2;
			for(int i = 0; i < num; i++)
			{
				CellArea  cell;

				cell.StartRow = System.BitConverter.ToUInt16(recordData, offset);
				cell.EndRow = System.BitConverter.ToUInt16(recordData, offset + 2);
				cell.StartColumn = System.BitConverter.ToUInt16(recordData, offset + 4);
				cell.EndColumn = System.BitConverter.ToUInt16(recordData, offset + 6);
				fcond.RmDlWmivR.Add(cell);

				offset += 8;
			}

			for(int i = 0; i < count; i++)
			{
				recordId = reader.ReadUInt16(headerBuffer);
				if(recordId != 0x87A)
				{
					reader.SeekFromCurrent(-2);
					break;
				}

				FormatCondition fcnd = new FormatCondition(fcond);
				fcond.AddCondition(fcnd);            
				ReadFormatCondition(reader, fcnd);
			}
		}

		private int ReadStyleBlock(int offset, Style style, int length)
		{
		
			int oldLoc = offset;
			offset = ReadXfStyle(recordData, offset, style);
			int tmpLen = offset - oldLoc;
			if(length == tmpLen)
				return offset;

			offset += 2 + 2 + 2;
			int count = (int)System.BitConverter.ToUInt16(recordData, offset);
			offset += 2;

			StyleRecordList styles = ReadExtendedProperties(recordData, ref offset, count);
			styles.ApplyToStyle(style);

			return offset;
		}

		private int ReadFormatConditionStyle(int offset, Style style)
		{
		
			int len =(int) System.BitConverter.ToUInt16(recordData, offset);
			int oldLen=len;
			
			int oldLoc=offset;

			offset += 4;
			if(len == 0)
			{
				offset += 2;
				return offset;
			}
			int t = offset;
			offset = ReadXfStyle(recordData, offset, style);
			

			len -= (offset - t);

			if(len == 0)
				return offset;

			offset += 2 + 2 + 2;

			int count =(int) System.BitConverter.ToUInt16(recordData, offset);
			offset += 2;

			StyleRecordList styles = ReadExtendedProperties(recordData, ref offset, count);
            styles.ApplyToStyle(style);

			if(oldLoc + 4 + oldLen!=offset)
				offset = oldLoc + 6 + oldLen;

			return offset;
		}

		private void ReadFormatCondition(MemoryReader reader, FormatCondition condition)
		{
		
			ReadRecordData(reader);
			
			byte[] data;

			condition.vTtTVn2P2 = (ErrorValues.AlignmentConverter.ToOperatorType(recordData[13]));

			int offset = 18;

			offset = ReadFormatConditionStyle(offset, condition.Style);

			int len = System.BitConverter.ToUInt16(recordData, 14);

			if(len != 0)
			{

				data = new byte[len + 2];

				System.Array.Copy(System.BitConverter.GetBytes(len), 0, data, 0, 2);
				System.Array.Copy(recordData, offset, data, 2, len);
				condition.method_1(data);
			}

			offset += len;

			len = System.BitConverter.ToUInt16(recordData, 16);

			if(len != 0)
			{

				data = new byte[len + 2];

				System.Array.Copy(System.BitConverter.GetBytes(len), 0, data, 0, 2);
				System.Array.Copy(recordData, offset, data, 2, len);
				condition.method_5(data);
			}

			offset += len;

			len = System.BitConverter.ToUInt16(recordData, offset);
			offset +=(2 + len);

			condition.StopIfTrue=((recordData[offset] & 0x2)!=0);
			offset++;

			condition.Priority= System.BitConverter.ToUInt16(recordData, offset);
			offset+=2;

			if(condition.Priority>condition.YP7EIWQ1B.ufVUWOZZ2.method_3())
				condition.YP7EIWQ1B.ufVUWOZZ2.method_4(condition.Priority+1);

			switch(recordData[12])
			{
				case 1:
				condition.CDi5RZGmN=FormatConditionType.CellValue;
				break;

				case 2:
				condition.CDi5RZGmN=FormatConditionType.Expression;
				break;
			}

			
			len = (int) System.BitConverter.ToUInt16(recordData, offset);
			offset += 2;
			this.ReadFormatCondition(condition, len, offset, true, recordData[12]);
        }
		#endregion
	}
}
