using System;
using System.Text;
using Aspose.Cells;

namespace HeaderFooterRecords
{
	/// <summary>
	/// The header and footer record of a sheet's page setup: its flags and the headers and footers
	/// of even and first pages.
	/// </summary>
	internal class HeaderFooterRecord : BiffRecordBase.BiffRecord
	{
		internal HeaderFooterRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x89C);
		}

		/// <summary>
		/// Builds the body: the record's own type, 10 zero bytes, 16 zero bytes of view id, the
		/// flags, the character counts of the even header, even footer, first header and first
		/// footer, then those texts that are not empty, each as count, 1 and two-byte characters.
		/// </summary>
		internal void eTONKwuqd(PageSetup pageSetup)
		{
			string[] texts = new string[]
			{
				pageSetup.GetEvenHeader(0) + pageSetup.GetEvenHeader(1) + pageSetup.GetEvenHeader(2),
				pageSetup.GetEvenFooter(0) + pageSetup.GetEvenFooter(1) + pageSetup.GetEvenFooter(2),
				pageSetup.GetFirstPageHeader(0) + pageSetup.GetFirstPageHeader(1) + pageSetup.GetFirstPageHeader(2),
				pageSetup.GetFirstPageFooter(0) + pageSetup.GetFirstPageFooter(1) + pageSetup.GetFirstPageFooter(2)
			};
			int length = 38;
			for (int i = 0; i < texts.Length; i++)
			{
				if (texts[i].Length > 0)
				{
					length += 3 + texts[i].Length * 2;
				}
			}
			bzz = new byte[length];
			SetRecordLength((short)length);
			Array.Copy(BitConverter.GetBytes((ushort)0x89C), 0, bzz, 0, 2);
			int flags = 0;
			if (pageSetup.IsHFDiffOddEven)
			{
				flags |= 1;
			}
			if (pageSetup.IsHFDiffFirst)
			{
				flags |= 2;
			}
			if (pageSetup.IsHFScaleWithDoc)
			{
				flags |= 4;
			}
			if (pageSetup.IsHFAlignMargins)
			{
				flags |= 8;
			}
			Array.Copy(BitConverter.GetBytes((ushort)flags), 0, bzz, 28, 2);
			int offset = 38;
			for (int i = 0; i < texts.Length; i++)
			{
				Array.Copy(BitConverter.GetBytes((ushort)texts[i].Length), 0, bzz, 30 + 2 * i, 2);
				if (texts[i].Length == 0)
				{
					continue;
				}
				Array.Copy(BitConverter.GetBytes((ushort)texts[i].Length), 0, bzz, offset, 2);
				bzz[offset + 2] = 1;
				byte[] chars = Encoding.Unicode.GetBytes(texts[i]);
				Array.Copy(chars, 0, bzz, offset + 3, chars.Length);
				offset += 3 + chars.Length;
			}
		}
	}
}
