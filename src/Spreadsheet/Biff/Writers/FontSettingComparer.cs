using System.Collections;

/// <summary>
/// Orders the font settings of a text by the index of their first character.
/// </summary>
internal class FontSettingComparer : IComparer
{
	public int Compare(object x, object y)
	{
		return ((Aspose.Cells.FontSetting)x).StartIndex.CompareTo(((Aspose.Cells.FontSetting)y).StartIndex);
	}
}
