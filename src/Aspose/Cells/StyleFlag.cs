using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// Says which parts of a style are applied to a range.
	/// </summary>
	[ComVisible(true)]
	public class StyleFlag
	{
		private bool all;

		/// <summary>
		/// Every part of the style is applied.
		/// </summary>
		public bool All
		{
			get { return all; }
			set { all = value; }
		}
	}
}
