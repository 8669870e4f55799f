namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The kinds of segment in a shape's path.
	/// </summary>
	public enum MsoPathType
	{
		Unknown,
		MsopathLineTo,
		MsopathCurveTo,
		MsopathMoveTo,
		MsopathClose,
		MsopathEnd,
		MsopathEscape,
		MsopathArcTo
	}
}
