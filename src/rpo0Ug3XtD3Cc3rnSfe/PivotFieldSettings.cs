namespace rpo0Ug3XtD3Cc3rnSfe
{
	/// <summary>
	/// The settings that a pivot table's field records are written from.
	/// </summary>
	internal class PivotFieldSettings
	{
	}
}
