namespace Aspose.Cells
{
	/// <summary>
	/// The options of loading a workbook, shared by every format's options.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class LoadOptions
	{
		private string password;

		/// <summary>
		/// The password that the file is encrypted with; the workbook's settings take it before
		/// the file is read.
		/// </summary>
		public string Password
		{
			get { return password; }
			set { password = value; }
		}
	}
}
