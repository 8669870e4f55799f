using System;
using System.Text;

namespace SheetCustomPropertyRecords
{
	/// <summary>
	/// The record of one custom property of a sheet: two zero bytes, the byte length of the value,
	/// the length of the name, the name in one-byte characters and the value in two-byte
	/// characters. A value longer than the record goes on in continue records.
	/// </summary>
	internal class CustomPropertyRecord : BiffRecordBase.BiffRecord
	{
		internal CustomPropertyRecord(Aspose.Cells.Properties.CustomProperty property)
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x418);
			string name = property.Name == null ? "" : property.Name;
			if (name.Length > 255)
			{
				name = name.Substring(0, 255);
			}
			string value = property.Value == null ? "" : property.Value.ToString();
			byte[] nameBytes = Encoding.ASCII.GetBytes(name);
			byte[] valueBytes = Encoding.Unicode.GetBytes(value);
			bzz = new byte[7 + nameBytes.Length + valueBytes.Length];
			Array.Copy(BitConverter.GetBytes(valueBytes.Length), 0, bzz, 2, 4);
			bzz[6] = (byte)nameBytes.Length;
			Array.Copy(nameBytes, 0, bzz, 7, nameBytes.Length);
			Array.Copy(valueBytes, 0, bzz, 7 + nameBytes.Length, valueBytes.Length);
		}

		/// <summary>
		/// Writes the record and its continue records.
		/// </summary>
		internal void eTONKwuqd(BiffStreams.LittleEndianWriter writer)
		{
			ContinueRecords.ContinueRecord.WriteSplit(writer, GetRecordId(), bzz);
		}
	}
}
