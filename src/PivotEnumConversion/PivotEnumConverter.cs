using Aspose.Cells.Pivot;

namespace PivotEnumConversion
{
	/// <summary>
	/// Converts the codes of the pivot table's binary records to the engine's enumerations.
	/// </summary>
	internal static class PivotEnumConverter
	{
		/// <summary>
		/// The auto format of a stored auto format code.
		/// </summary>
		internal static PivotTableAutoFormatType ToAutoFormatType(ushort code)
		{
			return App.CellFormatting.EnumConverters.CodeToAutoFormatType(code);
		}
	}
}
