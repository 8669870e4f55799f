namespace mgOCZ05zWLLlLOAYNGP
{
	/// <summary>
	/// Reads the controls of a sheet.
	/// </summary>
	internal class ControlReader
	{
		private WorkbookLoading3.WorkbookLoader loader;

		internal ControlReader(WorkbookLoading3.WorkbookLoader loader)
		{
			this.loader = loader;
		}

		/// <summary>
		/// Reads the sheet's part of the control properties. The model keeps no such data, and the
		/// binary package names the part under a hidden name, so its records are read past.
		/// </summary>
		internal void ReadControls(UmCipL9NiXICDjpC1tn.SheetContext sheet, BinaryStreams.VarIntReader reader)
		{
		}
	}
}
