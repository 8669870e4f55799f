namespace Aspose.Cells
{
	/// <summary>
	/// One row of a sheet's cells, with its height and style.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Row
	{
		internal Row()
		{
			Runtime3.Bootstrap.Initialize();
		}

		internal Row(int rowIndex, RowCollection rows, double height, bool isHeightMatched)
		{
			Runtime3.Bootstrap.Initialize();
		}

		internal Row(int rowIndex, RowCollection rows, double height, int cellCapacity)
		{
			Runtime3.Bootstrap.Initialize();
		}

		public virtual void ApplyStyle(Style style, StyleFlag flag)
		{
		}
	}
}
