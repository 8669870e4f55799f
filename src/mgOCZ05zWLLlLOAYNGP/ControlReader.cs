namespace mgOCZ05zWLLlLOAYNGP
{
	/// <summary>
	/// Reads the controls of a sheet.
	/// </summary>
	internal class ControlReader
	{
		internal ControlReader(WorkbookLoading3.WorkbookLoader loader)
		{
		}
	}
}
