namespace Aspose.Cells.Markup
{
	/// <summary>
	/// The smart tag settings of a workbook: whether its smart tags are kept, how they are shown,
	/// and the smart tag types it declares (namespace, name and address of each).
	/// </summary>
	internal class SmartTagOptions
	{
		private bool embedSmartTags;

		private SmartTagShowType showType = SmartTagShowType.All;

		private System.Collections.ArrayList types = new System.Collections.ArrayList();

		internal bool EmbedSmartTags
		{
			get { return this.embedSmartTags; }
			set { this.embedSmartTags = value; }
		}

		internal SmartTagShowType ShowType
		{
			get { return this.showType; }
			set { this.showType = value; }
		}

		/// <summary>
		/// The declared smart tag types, each a string[3]: namespace, name, address (may be null).
		/// </summary>
		internal System.Collections.ArrayList Types
		{
			get { return this.types; }
		}

		internal void AddType(string namespaceUri, string name, string url)
		{
			this.types.Add(new string[] { namespaceUri, name, url });
		}
	}
}
