namespace Yjjo62XLhL4XdM1jf6Z
{
	/// <summary>
	/// Reads the threaded comments of a sheet.
	/// </summary>
	internal class ThreadedCommentReader
	{
		private WorkbookLoading3.WorkbookLoader loader;

		internal ThreadedCommentReader(WorkbookLoading3.WorkbookLoader loader)
		{
			this.loader = loader;
		}

		/// <summary>
		/// Reads the sheet's part of threaded comments. The model keeps no such data, and the binary
		/// package names the part under a hidden name, so its records are read past.
		/// </summary>
		internal void Read(UmCipL9NiXICDjpC1tn.SheetContext sheet, BinaryStreams.VarIntReader reader)
		{
		}
	}
}
