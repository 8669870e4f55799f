namespace WorkbookStateHost
{
	/// <summary>
	/// The state shared by the loaders while one workbook is imported.
	/// </summary>
	internal static class WorkbookImportState
	{
		/// <summary>
		/// Marks the start of the sheets of a new import. The loaders of this tree keep no state
		/// here between two imports, so there is nothing to clear.
		/// </summary>
		internal static void Reset()
		{
		}

		internal static void qWOZlsBCN()
		{
			Reset();
		}
	}
}
