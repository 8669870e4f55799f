namespace Aspose.Cells.Properties
{
	/// <summary>
	/// One named custom property of a worksheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CustomProperty
	{
		private string name;

		private string value;

		internal CustomProperty(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		public string Value
		{
			get { return this.value; }
			set { this.value = value; }
		}
	}
}
