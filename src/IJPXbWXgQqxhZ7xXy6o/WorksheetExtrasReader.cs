namespace IJPXbWXgQqxhZ7xXy6o
{
	/// <summary>
	/// Reads the parts that a sheet keeps beside its cells.
	/// </summary>
	internal class WorksheetExtrasReader
	{
		private WorkbookLoading3.WorkbookLoader loader;

		internal WorksheetExtrasReader(WorkbookLoading3.WorkbookLoader loader)
		{
			this.loader = loader;
		}

		/// <summary>
		/// Reads the sheet's part of the objects the sheet moved beside its cells. The model keeps no
		/// such data, and the binary package names the part under a hidden name, so its records are
		/// read past.
		/// </summary>
		internal void Read(UmCipL9NiXICDjpC1tn.SheetContext sheet, BinaryStreams.VarIntReader reader)
		{
		}
	}
}
