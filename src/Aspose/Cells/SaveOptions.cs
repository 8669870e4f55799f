namespace Aspose.Cells
{
	/// <summary>
	/// The options of saving a workbook, shared by every format's options.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class SaveOptions
	{
		internal SaveFormat m_SaveFormat;
		private bool clearData;

		/// <summary>
		/// The format the workbook is saved in.
		/// </summary>
		public SaveFormat SaveFormat
		{
			get { return m_SaveFormat; }
		}

		/// <summary>
		/// Whether the cells of each sheet are cleared once the sheet is written.
		/// </summary>
		public bool ClearData
		{
			get { return clearData; }
			set { clearData = value; }
		}

		/// <summary>
		/// Takes the settings that every format shares from other options; the format stays.
		/// </summary>
		internal void CopySettings(SaveOptions source)
		{
			clearData = source.clearData;
		}
	}
}
