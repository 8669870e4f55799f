namespace SheetControlReading
{
	/// <summary>
	/// Reads the controls of a sheet.
	/// </summary>
	internal class ControlReader
	{
		private BinaryWorkbookLoading.WorkbookLoader loader;

		internal ControlReader(BinaryWorkbookLoading.WorkbookLoader loader)
		{
			this.loader = loader;
		}

		/// <summary>
		/// Reads the sheet's part of the control properties. The binary package names the part
		/// under a hidden name, the engine holds no layout of its records (nothing writes or reads
		/// them), and the shape whose linked cell and settings they are is found only through the
		/// part's relationship id, which is not handed over; so its records are read past.
		/// </summary>
		internal void ReadControls(SheetLoadContexts.SheetContext sheet, BinaryStreams.VarIntReader reader)
		{
		}
	}
}
