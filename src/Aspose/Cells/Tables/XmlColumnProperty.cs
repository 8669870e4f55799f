namespace Aspose.Cells.Tables
{
	/// <summary>
	/// The XML map settings of a table column.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class XmlColumnProperty
	{
		private int mapId;
		private string xPath;
		private string xmlDataType;

		public XmlColumnProperty()
		{
			Runtime3.Bootstrap.Initialize();
		}

		/// <summary>
		/// The id of the XML map the column is mapped through.
		/// </summary>
		internal int MapId
		{
			get { return mapId; }
			set { mapId = value; }
		}

		/// <summary>
		/// The path of the mapped element in the map.
		/// </summary>
		internal string XPath
		{
			get { return xPath; }
			set { xPath = value; }
		}

		/// <summary>
		/// The XML data type of the mapped values.
		/// </summary>
		internal string XmlDataType
		{
			get { return xmlDataType; }
			set { xmlDataType = value; }
		}

		internal int fcc
		{
			get { return mapId; }
			set { mapId = value; }
		}

		internal string hPNZtWh3q
		{
			get { return xPath; }
			set { xPath = value; }
		}

		internal string wAEumC8rb
		{
			get { return xmlDataType; }
			set { xmlDataType = value; }
		}
	}
}
