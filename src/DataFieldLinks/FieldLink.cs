using Aspose.Cells.Pivot;

namespace DataFieldLinks
{
	/// <summary>
	/// Links a data field to the pivot field it summarizes: as a page field, the selected item
	/// (32765 none), the item's own index, the hierarchy, the name and the caption.
	/// </summary>
	internal class FieldLink
	{
		private PivotField field;
		private short itemIndex = 32765;
		private int itemOwnIndex = -1;
		private int hierarchyIndex = -1;
		private string name;
		private string caption;

		internal FieldLink(PivotField field)
		{
			this.field = field;
		}

		internal short ItemIndex
		{
			get { return itemIndex; }
			set { itemIndex = value; }
		}

		internal short IhmuH6lbR
		{
			get { return itemIndex; }
			set { itemIndex = value; }
		}

		/// <summary>
		/// The index that the selected item itself holds.
		/// </summary>
		internal int rvCI6DHWR
		{
			get { return itemOwnIndex; }
			set { itemOwnIndex = value; }
		}

		internal int HierarchyIndex
		{
			get { return hierarchyIndex; }
			set { hierarchyIndex = value; }
		}

		internal int bhk
		{
			get { return hierarchyIndex; }
			set { hierarchyIndex = value; }
		}

		internal string Name
		{
			get { return name; }
			set { name = value; }
		}

		internal string UVvfNNH1Z
		{
			get { return name; }
			set { name = value; }
		}

		internal string Caption
		{
			get { return caption; }
			set { caption = value; }
		}

		internal string bhl
		{
			get { return caption; }
			set { caption = value; }
		}
	}
}
