/*
 * Serializes a pivot field's settings into one record of type 241 whose size is fixed at
 * construction. AllocateRecord reserves 24 header bytes plus the encoded bytes of six optional
 * strings, and WriteFields fills them. The strings follow the header in a fixed order, and the two
 * groups of three length slots in the header must match that order.
 */
using Aspose.Cells.Charts;
using Aspose.Cells.Pivot;
using Aspose.Cells;
using System.Data;
using Aspose.Cells.Drawing;
using System;
using PivotFieldRecordSettings;

namespace Pivot.FieldWriters
{
	internal class PivotFieldRecord:BiffRecordBase.BiffRecord
	{
		private PivotFieldSettings settings;

		internal PivotFieldRecord(PivotFieldSettings f)
		{
			//Set the record type
			this.SetRecordType(241);
			settings = f;
			AllocateRecord();
		}



        #region IWriteAvaliable Members

        internal void AllocateRecord()
        {
            // The 24 covers the twelve 16-bit header fields. The strings are measured in encoded
            // bytes, while the header length slots hold character counts.
            this.SetSize((Int16)(24 + NumericTextParsing.NumericText.GetByteCount(settings.ErrorString)
                + NumericTextParsing.NumericText.GetByteCount(settings.NullString) + NumericTextParsing.NumericText.GetByteCount(settings.Tag)
                + NumericTextParsing.NumericText.GetByteCount(settings.PageFieldStyle) + NumericTextParsing.NumericText.GetByteCount(settings.TableStyle)
                + NumericTextParsing.NumericText.GetByteCount(settings.VacateStyle)));
			Data = new byte[GetSize()];

			WriteFields();
        }

		private void WriteFields()
		{
			int offset = 0;
			short length = 0;

			Array.Copy(BitConverter.GetBytes(settings.FormatCount), 0, Data, 0, 2);
			offset += 2;

			// A null string is marked by length -1 and takes no bytes in the string area.
			length = (short)(settings.ErrorString == null ? -1 : settings.ErrorString.Length);
			Array.Copy(BitConverter.GetBytes(length), 0, Data, offset, 2);
			length = (short)(settings.NullString == null ? -1 : settings.NullString.Length);
			Array.Copy(BitConverter.GetBytes(length), 0, Data, offset + 2, 2);
			length = (short)(settings.Tag == null ? -1 : settings.Tag.Length);
			Array.Copy(BitConverter.GetBytes(length), 0, Data, offset + 4, 2);
			offset += 6;

			Array.Copy(BitConverter.GetBytes(settings.SelectionCount), 0, Data, offset, 2);
			PivotFieldCollection pfs = settings.Table.PageFields;
			Array.Copy(BitConverter.GetBytes((Int16)(pfs.Count)), 0, Data, offset + 2, 2);
			// Bytes 10 to 13 hold the table's page field count, then a flag that is 1 when there
			// is at least one page field and 0 otherwise.
			Array.Copy(BitConverter.GetBytes((Int16)(pfs.Count == 0 ? 0 : 0X1)), 0, Data, offset + 4, 2);
			offset += 6;


			Array.Copy(BitConverter.GetBytes(settings.Flags), 0, Data, offset, 2);
			Array.Copy(BitConverter.GetBytes(settings.ExtraFlags), 0, Data, offset + 2, 2);
			offset += 4;


			length = (short)(settings.PageFieldStyle == null ? -1 : settings.PageFieldStyle.Length);
			Array.Copy(BitConverter.GetBytes(length), 0, Data, offset, 2);
			length = (short)(settings.TableStyle == null ? -1 : settings.TableStyle.Length);
			Array.Copy(BitConverter.GetBytes(length), 0, Data, offset + 2, 2);
			length = (short)(settings.VacateStyle == null ? -1 : settings.VacateStyle.Length);
			Array.Copy(BitConverter.GetBytes(length), 0, Data, offset + 4, 2);

			offset += 6;

			// Strings start at offset 24. Each WriteString returns the bytes it used, so each
			// string begins right after the previous one.
			if (settings.ErrorString != null)
				offset += TextCodec.ByteStringDecoder.WriteString(Data, offset, settings.ErrorString);

			if (settings.NullString != null)
				offset += TextCodec.ByteStringDecoder.WriteString(Data, offset, settings.NullString);

			if (settings.Tag != null)
				offset += TextCodec.ByteStringDecoder.WriteString(Data, offset, settings.Tag);

			if (settings.PageFieldStyle != null)
				offset += TextCodec.ByteStringDecoder.WriteString(Data, offset, settings.PageFieldStyle);

			if (settings.TableStyle != null)
				offset += TextCodec.ByteStringDecoder.WriteString(Data, offset, settings.TableStyle);

			if (settings.VacateStyle != null)
				offset += TextCodec.ByteStringDecoder.WriteString(Data, offset, settings.VacateStyle);

		}//end WriteToSream

        #endregion
    }//End Record
}//End Name Space
