/*
 * Tracks one drawing's id record, owning group and shape list, with option and client-data blocks
 * created on first use, and writes the drawing's header bytes. WriteShape and AttachShape raise
 * the record's width through the owning group and stamp the new width on the shape's container as
 * its id, so each attached shape takes the next value. GetShapesSize and GetRecordSize estimate
 * byte counts. WriteBytes emits the fixed header sequence and places this drawing among the
 * group's link entries through GetDrawingBlockOffset.
 */
using System;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Pivot;
using System.IO;
using Biff;
using Worksheets.Records;
namespace Spreadsheet.DrawingRecordParts
{
	internal class DrawingContext
	{
		private ColumnRecord columnRecord;

		private ShapeOptions options;

		private BinaryDrawingGroup versionInfo;

		private ShapeCollection shapes;

		private ClientDataBlock clientData;

		internal DrawingContext(ShapeCollection shapes, BinaryDrawingGroup versionInfo, int column)
		{
			this.versionInfo = versionInfo;
			this.shapes = shapes;
			columnRecord = new ColumnRecord(column);
		}

		internal DrawingContext(ShapeCollection shapes, BinaryDrawingGroup versionInfo, int column, int state)
		{
			this.versionInfo = versionInfo;
			this.shapes = shapes;
			columnRecord = new ColumnRecord(column, state);
		}

		internal BinaryDrawingGroup GetOwner()
		{
			return versionInfo;
		}

		internal WorksheetCollection GetWorksheets()
		{
			return shapes.GetWorksheets();
		}

		internal WorksheetCollection method_1()
		{
			return GetWorksheets();
		}

		/// <summary>
		/// The id is assigned whether or not a stream is given; the result is the byte count the
		/// owning group writes, or 0 when the stream is null.
		/// </summary>
		internal int WriteShape(Shape shape, Stream stream)
		{
			GetRecord().AdjustWidth(GetOwner(), 1);
			shape.GetShapeRecord().GetContainer().SetId(GetRecord().GetWidth());
			if (stream != null)
			{
				return versionInfo.WriteTo(stream);
			}
			return 0;
		}

		internal void AttachShape(Shape shape)
		{
			GetRecord().AdjustWidth(GetOwner(), 1);
			shape.GetShapeRecord().GetContainer().SetId(GetRecord().GetWidth());
		}

		internal ColumnRecord GetRecord()
		{
			return columnRecord;
		}

		internal ColumnRecord method_2()
		{
			return GetRecord();
		}

		internal ShapeOptions GetOptions()
		{
			if (options == null)
			{
				options = new ShapeOptions();
			}
			return options;
		}

		/// <summary>
		/// Starts from a fixed 48 bytes. Ordinary shapes add their own record size, and controls
		/// are counted at 90 bytes each. A combo box linked to an autofilter or pivot table is
		/// charged 90 per drop-down or page field, so three page fields add 270.
		/// </summary>
		internal uint GetShapesSize()
		{
			long num = 48L;
			foreach (Shape item in shapes)
			{
				if (!item.IsControl())
				{
					num += item.GetRecordSize();
					continue;
				}
				MsoDrawingType mSODrawingType = item.MsoDrawingType;
				if (mSODrawingType == MsoDrawingType.ComboBox)
				{
					object obj = ((ComboBox)(object)item).GetLinkedObject();
					if (obj is AutoFilter)
					{
						num += (((AutoFilter)obj).GetDropDownCount() * 90);
					}
					else if (obj is PivotTable)
					{
						PivotTable pivotTable = (PivotTable)obj;
						num += (pivotTable.PageFields.Count * 90);
					}
					else
					{
						num += 90L;
					}
				}
				else
				{
					num += 90L;
				}
			}
			return (uint)num;
		}

		internal int GetRecordSize()
		{
			// Adds two 8-byte headers; options count only if GetOptions has already created them.
			int num = GetRecord().GetSize() + 8 + 8;
			if (options != null)
			{
				num += options.GetSize();
			}
			return num;
		}

		internal ClientDataBlock GetClientData()
		{
			if (clientData == null)
			{
				clientData = new ClientDataBlock();
			}
			return clientData;
		}

		internal ClientDataBlock PeekClientData()
		{
			return clientData;
		}

		internal ClientDataBlock method_3()
		{
			return GetClientData();
		}

		internal ClientDataBlock method_6()
		{
			return GetClientData();
		}

		internal ClientDataBlock i2PuxPf0v()
		{
			return PeekClientData();
		}

		/// <summary>
		/// Uses the 1-based position of the link entry whose Id equals the record's first column,
		/// so a match in the third entry gives 3 × 1024 = 3072; with no match the result is 1024.
		/// </summary>
		internal int GetDrawingBlockOffset()
		{
			System.Collections.ArrayList arrayList = versionInfo.GetLinkTable().GetEntries();
			int result = 1;
			for (int i = 0; i < arrayList.Count; i++)
			{
				DrawingClusterLinks.LinkEntry linkEntry = (DrawingClusterLinks.LinkEntry)arrayList[i];
				if (linkEntry.Id == GetRecord().GetFirstColumn())
				{
					result = i + 1;
					break;
				}
			}
			return result * 1024;
		}

		/// <summary>
		/// Writes headers starting at offset and returns the offset just past them; bytes not set
		/// here, such as each header's second byte, keep whatever the caller's buffer holds. When
		/// feature 6960 is set, the first 32 bytes (three 8-byte headers and the 8-byte body
		/// holding state and width) are not written.
		/// </summary>
		internal int WriteBytes(byte[] buffer, int offset, int containerLength, int groupLength)
		{
			bool flag = Resources2.FeatureFlags.IsSet(6960);

			if (!flag)
			{
				buffer[offset] = 15;
				buffer[offset + 2] = 2;
				buffer[offset + 3] = 240;
				Array.Copy(BitConverter.GetBytes(containerLength), 0, buffer, offset + 4, 4);
				offset += 8;
				ushort value = 0;
				// The first column goes into the upper 12 bits, so column 3 gives 48; the ushort
				// cast drops any higher bits.
				value = (ushort)(0 | (ushort)(GetRecord().GetFirstColumn() << 4));
				Array.Copy(BitConverter.GetBytes(value), 0, buffer, offset, 2);
				buffer[offset + 2] = 8;
				buffer[offset + 3] = 240;
				buffer[offset + 4] = 8;
				offset += 8;
				Array.Copy(BitConverter.GetBytes(GetRecord().GetState()), 0, buffer, offset, 4);
				Array.Copy(BitConverter.GetBytes(GetRecord().GetWidth()), 0, buffer, offset + 4, 4);
				offset += 8;
				buffer[offset] = 15;
				buffer[offset + 2] = 3;
				buffer[offset + 3] = 240;
				Array.Copy(BitConverter.GetBytes(groupLength), 0, buffer, offset + 4, 4);
				offset += 8;
			}
			buffer[offset] = 15;
			buffer[offset + 2] = 4;
			buffer[offset + 3] = 240;
			buffer[offset + 4] = 40;
			offset += 8;
			buffer[offset] = 1;
			buffer[offset + 2] = 9;
			buffer[offset + 3] = 240;
			buffer[offset + 4] = 16;
			// Skips 24 bytes: the 8-byte header plus 16 data bytes left untouched.
			offset += 24;
			buffer[offset] = 2;
			buffer[offset + 2] = 10;
			buffer[offset + 3] = 240;
			buffer[offset + 4] = 8;
			offset += 8;
			Array.Copy(BitConverter.GetBytes(GetDrawingBlockOffset()), 0, buffer, offset, 4);
			buffer[offset + 4] = 5;
			offset += 8;
			return offset;
		}
	}
}
