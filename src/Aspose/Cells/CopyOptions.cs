namespace Aspose.Cells
{
	/// <summary>
	/// Options for copying shapes, formulas and formatting.
	/// </summary>
	public class CopyOptions
	{
		private bool copyFormula;

		internal CopyOptions(bool copyFormula)
		{
			this.copyFormula = copyFormula;
		}

		/// <summary>
		/// False copies the values that formulas have calculated instead of the formulas.
		/// </summary>
		public bool CopyFormula
		{
			get { return this.copyFormula; }
			set { this.copyFormula = value; }
		}
	}
}
