using Aspose.Cells;
namespace CellTextResolvers
{
	/// <summary>
	/// Resolves formula text, choosing between two resolvers depending on a setting of the
	/// worksheet collection.
	/// </summary>
	internal class CellTextResolver
	{
		private TowIBsW2KpKSVIILmHG.FallbackTextResolver fallbackResolver;

		private F4C9e1y7YYM4SQu93vc.NativeTextResolver nativeResolver;

		private WorksheetCollection sheets;

		/// <summary>
		/// Whether a workbook save is under way (between dqk and cUrZR86PD).
		/// </summary>
		private bool saving;


		internal CellTextResolver(WorksheetCollection sheets)
		{
			this.sheets = sheets;
			this.fallbackResolver = new TowIBsW2KpKSVIILmHG.FallbackTextResolver(sheets);
			this.nativeResolver = new F4C9e1y7YYM4SQu93vc.NativeTextResolver(sheets);
		}


		/// <summary>
		/// Marks the start of a workbook save: texts resolved from now on are written to the file.
		/// </summary>
		internal void dqk()
		{
			this.saving = true;
		}

		/// <summary>
		/// Marks the end of a workbook save.
		/// </summary>
		internal void cUrZR86PD()
		{
			this.saving = false;
		}

		internal string ResolveText(int atRow, byte[] formula, int targetRow, int targetColumn, bool relativeName)
		{
			// Passing -1 as the column means the position is given by the row alone.
			return this.ResolveTextAt(atRow, -1, formula, targetRow, targetColumn, relativeName);
		}


		internal string Dg6V1v3eg(int atRow, byte[] formula, int targetRow, int targetColumn, bool relativeName) => ResolveText(atRow, formula, targetRow, targetColumn, relativeName);

		internal string ji294XGCB(int atRow, int atColumn, byte[] formula, int targetRow, int targetColumn, bool relativeName) => ResolveTextAt(atRow, atColumn, formula, targetRow, targetColumn, relativeName);

		internal string ResolveTextAt(int atRow, int atColumn, byte[] formula, int targetRow, int targetColumn, bool relativeName)
		{
			if (this.sheets.Psq059UOA().method_24())
			{
				return this.nativeResolver.LCDZOkd0D(atRow, atColumn, formula, targetRow, targetColumn, relativeName);
			}
			return this.fallbackResolver.ewt(atRow, atColumn, formula, targetRow, targetColumn, relativeName);
		}
	}
}
