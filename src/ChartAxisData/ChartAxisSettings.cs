/*
 * Holds a chart's category and value axes with their names, series name, format code, prefix and
 * flags; new instances start visible but not enabled.
 */
using Aspose.Cells;
using Aspose.Cells.Charts;

namespace ChartAxisData
{
	internal class ChartAxisSettings
	{
		internal Axis CategoryAxis;
		internal Axis ValueAxis;
		internal string CategoryName;
		internal string ValueName;
		internal string SeriesName;
		internal string FormatCode;
		internal string Prefix;
		internal bool IsVisible;
		internal bool IsEnabled;

		public ChartAxisSettings()
		{
			IsVisible = true;
		}
	}
}
