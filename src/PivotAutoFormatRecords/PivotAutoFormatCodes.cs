/*
 * Maps a pivot table auto-format type to a numeric code; the class uses none of its record state.
 */
using BiffRecordBase;
using Aspose.Cells.Pivot;

namespace PivotAutoFormatRecords
{
	internal class PivotAutoFormatCodes : BiffRecord
	{
		internal static int GetFormatCode(PivotTableAutoFormatType a)
		{
			// Report1 to Report10 take 4096 to 4105 and Table1 to Table10 continue at 4106 to
			// 4115, so Table3 gives 4108; None is 4117, and any value not listed falls back to 1,
			// the same code as Classic.
			return a switch
			{
				PivotTableAutoFormatType.None => 4117, 
				PivotTableAutoFormatType.Classic => 1, 
				PivotTableAutoFormatType.Report1 => 4096, 
				PivotTableAutoFormatType.Report2 => 4097, 
				PivotTableAutoFormatType.Report3 => 4098, 
				PivotTableAutoFormatType.Report4 => 4099, 
				PivotTableAutoFormatType.Report5 => 4100, 
				PivotTableAutoFormatType.Report6 => 4101, 
				PivotTableAutoFormatType.Report7 => 4102, 
				PivotTableAutoFormatType.Report8 => 4103, 
				PivotTableAutoFormatType.Report9 => 4104, 
				PivotTableAutoFormatType.Report10 => 4105, 
				PivotTableAutoFormatType.Table1 => 4106, 
				PivotTableAutoFormatType.Table2 => 4107, 
				PivotTableAutoFormatType.Table3 => 4108, 
				PivotTableAutoFormatType.Table4 => 4109, 
				PivotTableAutoFormatType.Table5 => 4110, 
				PivotTableAutoFormatType.Table6 => 4111, 
				PivotTableAutoFormatType.Table7 => 4112, 
				PivotTableAutoFormatType.Table8 => 4113, 
				PivotTableAutoFormatType.Table9 => 4114, 
				PivotTableAutoFormatType.Table10 => 4115, 
				_ => 1, 
			};
		}
	}
}
