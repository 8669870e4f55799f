/*
 * Fills the body of record 0x1c with one cell note: row, column, a visibility flag, an object id
 * and the author name in UTF-16, all only when iew(7144) is true.
 */
using System;
using System.Text;

namespace Biff.LabelRecords
{
	internal class CommentRecord : BiffRecordBase.BiffRecord
	{
		internal CommentRecord() : base()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x1c); //Note Record
		}

		internal void hk9Nbaptb(ushort row, byte column, ushort objectId, bool isVisible, string author)
		{
			WriteLabel(row, column, objectId, isVisible, author);
		}

		internal void WriteLabel(ushort row, byte column, ushort objectId, bool isVisible, string author)
		{
			if(Resources2.FeatureFlags.iew(7144))
			{
				byte[] authorBytes = System.Text.Encoding.Unicode.GetBytes(author);

				// Twelve fixed bytes plus two per UTF-16 unit: author "Ann" gives 12 + 6 = 18, and
				// since the name starts at offset 11, the last byte stays zero.
				SetRecordLength((short)(12 + authorBytes.Length));

				bzz = new byte[GetRecordLength()];

				System.Array.Copy(System.BitConverter.GetBytes(row), 0, bzz, 0, 2);
				bzz[2] = column;

				if(isVisible)
					bzz[4] = 2;

				System.Array.Copy(System.BitConverter.GetBytes(objectId), 0, bzz, 6, 2);
				System.Array.Copy(System.BitConverter.GetBytes((ushort)author.Length), 0, bzz, 8, 2);

				bzz[10] = 1; //Unicode author name

				System.Array.Copy(authorBytes, 0, bzz, 11, authorBytes.Length);
			}
		}
	}
}
