namespace Spreadsheet.DrawingRecordParts
{
	/// <summary>
	/// The drawing options that a drawing record writes.
	/// </summary>
	internal class ShapeOptions
	{
		private Shapes.Properties.PropertyBag properties;

		internal ShapeOptions()
		{
			properties = new Shapes.Properties.PropertyBag(this);
		}

		/// <summary>
		/// The options themselves.
		/// </summary>
		internal Shapes.Properties.PropertyBag GetProperties()
		{
			return properties;
		}

		/// <summary>
		/// The bytes the options record takes: none while it holds no option, else its 8-byte
		/// header and its data.
		/// </summary>
		internal int GetSize()
		{
			if (properties.Count() == 0)
			{
				return 0;
			}
			return 8 + properties.GetDataSize();
		}
	}
}
