using System.Text;

namespace Aspose.Cells
{
	/// <summary>
	/// Options for loading an HTML file into a workbook.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class HTMLLoadOptions : LoadOptions
	{
		private Encoding encoding = Encoding.UTF8;
		private string attachedFilesDirectory;
		private bool convertNumericData = true;
		private bool convertDateTimeData = true;
		private bool loadFormulas = true;

		/// <summary>
		/// The encoding of the document; the loader stores it on the workbook's settings.
		/// </summary>
		public Encoding Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		/// <summary>
		/// The folder that holds the files the document links to, such as its images.
		/// </summary>
		public string AttachedFilesDirectory
		{
			get { return attachedFilesDirectory; }
			set { attachedFilesDirectory = value; }
		}

		/// <summary>
		/// Whether text that reads as a number becomes a number.
		/// </summary>
		public bool ConvertNumericData
		{
			get { return convertNumericData; }
			set { convertNumericData = value; }
		}

		/// <summary>
		/// Whether text that reads as a date becomes a date.
		/// </summary>
		public bool ConvertDateTimeData
		{
			get { return convertDateTimeData; }
			set { convertDateTimeData = value; }
		}

		/// <summary>
		/// Whether the formulas that cells carry are loaded as formulas.
		/// </summary>
		public bool LoadFormulas
		{
			get { return loadFormulas; }
			set { loadFormulas = value; }
		}
	}
}
