using Aspose.Cells;
namespace CellTextResolvers
{
	/// <summary>
	/// Resolves formula text, choosing between two resolvers depending on a setting of the
	/// worksheet collection.
	/// </summary>
	internal class CellTextResolver
	{
		private FallbackTextResolution.FallbackTextResolver fallbackResolver;

		private NativeTextResolution.NativeTextResolver nativeResolver;

		private WorksheetCollection sheets;

		/// <summary>
		/// Whether a workbook save is under way (between dqk and cUrZR86PD).
		/// </summary>
		private bool saving;


		internal CellTextResolver(WorksheetCollection sheets)
		{
			this.sheets = sheets;
			this.fallbackResolver = new FallbackTextResolution.FallbackTextResolver(sheets);
			this.nativeResolver = new NativeTextResolution.NativeTextResolver(sheets);
		}


		/// <summary>
		/// Marks the start of a workbook save: texts resolved from now on are written to the file.
		/// </summary>
		internal void BeginSave()
		{
			this.saving = true;
		}

		/// <summary>
		/// Marks the end of a workbook save.
		/// </summary>
		internal void EndSave()
		{
			this.saving = false;
		}

		internal string ResolveText(int offset, byte[] formula, int targetRow, int targetColumn, bool relativeName)
		{
			// A length of -1 means the tokens run to the end of the data (or, with offset -1, that
			// the data begins with its token length).
			return this.ResolveTextAt(offset, -1, formula, targetRow, targetColumn, relativeName);
		}


		internal string Dg6V1v3eg(int offset, byte[] formula, int targetRow, int targetColumn, bool relativeName) => ResolveText(offset, formula, targetRow, targetColumn, relativeName);

		internal string ji294XGCB(int offset, int length, byte[] formula, int targetRow, int targetColumn, bool relativeName) => ResolveTextAt(offset, length, formula, targetRow, targetColumn, relativeName);

		/// <summary>
		/// The formula text of the tokens at offset (length bytes) in formula; targetRow and
		/// targetColumn are the cell that relative references start from, and relativeName marks
		/// formulas kept in offset form (shared formulas).
		/// </summary>
		internal string ResolveTextAt(int offset, int length, byte[] formula, int targetRow, int targetColumn, bool relativeName)
		{
			if (this.sheets.GetWorkbook().UsesNewEngine())
			{
				return this.nativeResolver.LCDZOkd0D(offset, length, formula, targetRow, targetColumn, relativeName);
			}
			return this.fallbackResolver.ewt(offset, length, formula, targetRow, targetColumn, relativeName);
		}
	}
}
