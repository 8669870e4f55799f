using System;
using System.Text;

namespace PageHeaderRecords
{
	/// <summary>
	/// The header or the footer record of a sheet's page setup: the text printed at the top or
	/// the bottom of each page.
	/// </summary>
	internal class PageMarginRecord : BiffRecordBase.BiffRecord
	{
		internal PageMarginRecord(bool isHeader)
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(isHeader ? 0x14 : 0x15);
			SetRecordLength(0);
		}

		/// <summary>
		/// Takes the text, its sections led by their codes; an empty text leaves the record empty.
		/// The body is the character count, 1 for two-byte characters, then the characters.
		/// </summary>
		internal void eTONKwuqd(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				bzz = null;
				SetRecordLength(0);
				return;
			}
			// The text takes at most 255 characters.
			if (text.Length > 255)
			{
				text = text.Substring(0, 255);
			}
			byte[] chars = Encoding.Unicode.GetBytes(text);
			bzz = new byte[3 + chars.Length];
			Array.Copy(BitConverter.GetBytes((ushort)text.Length), 0, bzz, 0, 2);
			bzz[2] = 1;
			Array.Copy(chars, 0, bzz, 3, chars.Length);
			SetRecordLength((short)bzz.Length);
		}
	}
}
