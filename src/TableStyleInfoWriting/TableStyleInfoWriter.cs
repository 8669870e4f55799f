using System;
using RecordFieldCoding;

namespace TableStyleInfoWriting
{
	/// <summary>
	/// Writes the style info record of a table.
	/// </summary>
	internal class TableStyleInfoWriter : BinaryPartRecords.RecordBase
	{
		/// <summary>
		/// The style record of a table (513), as the table reader takes it back: two bytes of
		/// flags (1 first column, 2 last column, 4 row stripes, 8 column stripes), then the name
		/// of the table style, or none.
		/// </summary>
		internal TableStyleInfoWriter(Aspose.Cells.Tables.ListObject listObject)
		{
			RecordType = 513;
			string styleName = listObject.TableStyleName;
			byte[] data = new byte[2 + RecordFieldCodec.SizeOf(styleName)];
			data[0] = (byte)((listObject.ShowTableStyleFirstColumn ? 1 : 0) | (listObject.ShowTableStyleLastColumn ? 2 : 0)
				| (listObject.ShowTableStyleRowStripes ? 4 : 0) | (listObject.ShowTableStyleColumnStripes ? 8 : 0));
			int offset = 2;
			RecordFieldCodec.WriteNullableString(data, ref offset, styleName);
			Data = data;
		}
	}
}
