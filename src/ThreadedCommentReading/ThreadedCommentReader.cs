using System;
using System.Collections;
using RecordFieldCoding;

namespace ThreadedCommentReading
{
	/// <summary>
	/// Reads the threaded comments of a sheet.
	/// </summary>
	internal class ThreadedCommentReader
	{
		private BinaryWorkbookLoading.WorkbookLoader loader;

		internal ThreadedCommentReader(BinaryWorkbookLoading.WorkbookLoader loader)
		{
			this.loader = loader;
		}

		/// <summary>
		/// Reads the sheet's comments part, as the binary comments writer writes it, up to its end
		/// record (629): the authors (632, each a wide string), then for each comment its author's
		/// index and cell (635) and its text (637: a flags byte, then the text). The text's runs
		/// point at the fonts of the styles part, of which the loader reads only the palette, so
		/// the text is read without them. Other records are skipped.
		/// </summary>
		internal void Read(SheetLoadContexts.SheetContext sheet, BinaryStreams.VarIntReader reader)
		{
			Aspose.Cells.CommentCollection comments = sheet.Worksheet.Comments;
			ArrayList authors = new ArrayList();
			Aspose.Cells.Comment comment = null;
			while (true)
			{
				int type = reader.ReadPackedInt();
				if (type == 629)
				{
					reader.Skip(1L);
					return;
				}
				byte[] data = reader.ReadBytes(reader.ReadVarInt());
				if (type == 632)
				{
					authors.Add(RecordFieldCodec.AIqQOnRO8(data, 0));
				}
				else if (type == 635)
				{
					int author = BitConverter.ToInt32(data, 0);
					Aspose.Cells.CellArea area = RecordFieldCodec.BnoZQKGn4(data, 4);
					comment = comments[comments.Add(area.StartRow, area.StartColumn)];
					if (author >= 0 && author < authors.Count)
						comment.Author = (string)authors[author];
				}
				else if (type == 637 && comment != null)
				{
					comment.GetTextShape().SetText(RecordFieldCodec.AIqQOnRO8(data, 1));
				}
			}
		}
	}
}
