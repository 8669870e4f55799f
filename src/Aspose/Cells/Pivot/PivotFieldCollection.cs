using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The fields of a pivot table or of one of its axes.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFieldCollection : CollectionBase
	{
		private PivotTable table;
		private PivotFieldType type;

		/// <summary>
		/// The first object id of the drop-downs that the binary file gives the page fields.
		/// </summary>
		internal int FirstDropDownId;

		internal PivotFieldCollection(PivotTable table, PivotFieldType type)
		{
			this.table = table;
			this.type = type;
		}

		internal PivotTable Table
		{
			get { return this.table; }
		}

		/// <summary>
		/// The axis of the collection; Undefined for the table's base fields.
		/// </summary>
		public PivotFieldType Type
		{
			get { return this.type; }
		}

		internal PivotFieldType Axis
		{
			get { return this.type; }
		}

		internal IEnumerable Fields
		{
			get { return InnerList; }
		}

		public PivotField this[int index]
		{
			get { return (PivotField)InnerList[index]; }
		}

		/// <summary>
		/// The field of a name: its cache field's name or its own, or null.
		/// </summary>
		public PivotField this[string name]
		{
			get
			{
				foreach (PivotField field in InnerList)
				{
					if (field.SourceCacheField != null && field.SourceCacheField.Name == name)
						return field;
					if (field.DisplayName == name)
						return field;
				}
				return null;
			}
		}

		/// <summary>
		/// Adds a field and returns its index. A field added to an axis takes that axis and its
		/// place on it.
		/// </summary>
		internal int Add(PivotField field)
		{
			int index = InnerList.Add(field);
			if (this.type == PivotFieldType.Row || this.type == PivotFieldType.Column || this.type == PivotFieldType.Page)
			{
				field.Axis = this.type;
				field.SetPosition(index);
			}
			return index;
		}

		internal PivotField GetField(string name)
		{
			return this[name];
		}

		/// <summary>
		/// Adds a field for a cache field: the new field shows the cache field, at the index the
		/// cache field takes among the fields.
		/// </summary>
		internal PivotField AddCacheField(PivotCacheFields.PivotCacheField cacheField)
		{
			PivotField field = new PivotField(this);
			field.Table = this.table;
			field.SourceFieldIndex = Count;
			field.SetPosition(Count);
			field.SourceCacheField = cacheField;
			Add(field);
			return field;
		}

		/// <summary>
		/// The number of fields that are also data fields.
		/// </summary>
		internal int CountDataFields()
		{
			int count = 0;
			foreach (PivotField field in InnerList)
			{
				if (field.IsAlsoDataField())
					count++;
			}
			return count;
		}
	}
}
