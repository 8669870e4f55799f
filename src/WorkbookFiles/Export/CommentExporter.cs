/*
 * Serializes a worksheet's comments into a binary record stream and stores it in a package
 * archive. The constructor gives each distinct comment author an index in order of first
 * appearance. WriteCommentBlock writes a begin record, the author list, the comment list and an
 * end record into an in-memory stream. Save hands that stream to ChunkSerializer.Z1pUpi1uS with
 * the target path, then closes and drops it, so an exporter can save only once.
 */
using System.Collections;
using System.IO;
using Aspose.Cells;
using BinaryPartRecords;

namespace WorkbookFiles.Export
{
	internal class CommentExporter
	{
		private PackageSheetParts.PackageSheetPart worksheet;
		private MemoryStream stream;
		private BinaryPartWriting.ChunkSerializer reader;
		private Hashtable _authors;

		internal CommentExporter(BinaryPartWriting.ChunkSerializer serializer, PackageSheetParts.PackageSheetPart sheet)
		{	
			Runtime3.Bootstrap.Initialize();
			reader = serializer;
			this.worksheet = sheet;
			stream = new MemoryStream();

			_authors = new Hashtable();
			for(int i = 0; i < sheet.B4rsHC2m0.Comments.Count; ++i)
			{
				Comment comment = sheet.B4rsHC2m0.Comments[i];
				// The Hashtable indexer yields null for a missing key, so each author is added
				// once, taking the table's size at that moment as its index; authors A, B, A map
				// to A=0, B=1.
				if(_authors[comment.Author] == null)
					_authors.Add(comment.Author,_authors.Count);
			}
		}
		internal void Save(string path, Packaging.PackageArchive archive)
		{
			WriteCommentBlock();
			BinaryPartWriting.ChunkSerializer.Z1pUpi1uS(path,stream,archive);
			stream.Close();
			stream = null;
		}
		#region read/write records

		internal void WriteCommentBlock()
		{
			RecordBase bof = new RecordBase(628);
			bof.O2WNIQFKr(stream);
			
			WriteAuthors();
			WriteComments();

			RecordBase eof = new RecordBase(629);
			eof.O2WNIQFKr(stream);
		}
		private void WriteAuthors()
		{
			RecordBase begin = new RecordBase(630);
			begin.O2WNIQFKr(stream);

			int written = 0;
			for(int i = 0; i < worksheet.B4rsHC2m0.Comments.Count; ++i)
			{
				Comment comment = worksheet.B4rsHC2m0.Comments[i];
				// An author is written only at its first comment, where its index equals the count
				// written so far. For A, B, A the third comment has index 0 while written is 2, so
				// it is skipped and the list stays in index order.
				if((int)_authors[comment.Author] != written)
					continue;
				string name = comment.Author;
				UnicodeStrings.UnicodeStringRecord tAuthor = new UnicodeStrings.UnicodeStringRecord(name);
				tAuthor.O2WNIQFKr(stream);
				++written;
			}


			RecordBase end = new RecordBase(631);
			end.O2WNIQFKr(stream);
		}
		private void WriteComments()
		{
			RecordBase begin = new RecordBase(633);
			begin.O2WNIQFKr(stream);

			for(int i = 0; i < worksheet.B4rsHC2m0.Comments.Count; ++i)
			{
				Comment comment = worksheet.B4rsHC2m0.Comments[i];
				WriteComment(comment);
			}
			
			RecordBase end = new RecordBase(634);
			end.O2WNIQFKr(stream);
		}
		private void WriteComment(Comment comment)
		{
			// The author index in the comment record is that author's position in the list
			// WriteAuthors wrote.
			App.Records.Comment.CommentRecord tNote = new App.Records.Comment.CommentRecord((int)_authors[comment.Author],comment);
			tNote.O2WNIQFKr(stream);
			// Text runs are written only when the body has text; the closing 636 record follows in
			// either case.
			if(comment.GetTextBody().GetBodyText() != null)
			{
				RichText.RichTextRecord tTxO = new RichText.RichTextRecord();
				tTxO.WriteRuns(comment.GetTextBody(),worksheet.wxtiSYFTW);
				tTxO.O2WNIQFKr(stream);
			}
			RecordBase end = new RecordBase(636);
			end.O2WNIQFKr(stream);
		}
		#endregion
	}
}
