namespace HeaderFooterDrawings
{
	/// <summary>
	/// Reads the pictures of page headers and footers.
	/// </summary>
	internal class VmlPictureReader
	{
		internal VmlPictureReader()
		{
		}

		/// <summary>
		/// The picture settings of the drawing (fy.PictureSettingsParser reads them).
		/// </summary>
		internal System.Collections.ArrayList ReadPictures(System.Xml.XmlTextReader reader)
		{
			return new PictureSettingsParsing.PictureSettingsParser().Parse(reader);
		}
	}
}
