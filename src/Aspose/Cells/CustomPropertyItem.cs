namespace Aspose.Cells
{
	/// <summary>
	/// One named geometry guide of a shape.
	/// </summary>
	internal class CustomPropertyItem
	{
		private string name;

		private string formula;

		/// <summary>
		/// The name of the guide.
		/// </summary>
		internal string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// The formula that gives the guide's value.
		/// </summary>
		internal string Formula
		{
			get { return this.formula; }
			set { this.formula = value; }
		}
	}
}
