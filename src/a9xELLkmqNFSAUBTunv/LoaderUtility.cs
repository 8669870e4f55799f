using System;
using System.Collections;
using System.Data;
using System.Web;
using System.ComponentModel;
using System.Reflection;

using Aspose.Cells;
using Aspose.Cells.Properties;
using DocumentPropertyGuards;
using PropertyContainers;

namespace a9xELLkmqNFSAUBTunv
{
	/// <summary>
	/// Exposes a collection of objects as rows, with one column per reflected property.
	/// </summary>
	internal class ReflectionDataTable : ICellsDataTable
	{
		#region Member Data

		internal string[] ColumnNames;
		internal ICollection Rows;
		private Hashtable propertyMap;
		private IEnumerator enumerator;
		private PropertyInfo[] properties;

		#endregion

		#region Constructors

		/// <summary>
		/// A table over the items of the collection: its columns are the readable properties of
		/// the first item's type, by their names.
		/// </summary>
		internal ReflectionDataTable(ICollection rows)
		{
			Rows = rows;
			properties = new PropertyInfo[0];
			foreach (object item in rows)
			{
				if (item != null)
				{
					properties = Array.FindAll(item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance), p => p.CanRead && p.GetIndexParameters().Length == 0);
					break;
				}
			}
			ColumnNames = new string[properties.Length];
			propertyMap = new Hashtable();
			for (int i = 0; i < properties.Length; i++)
			{
				ColumnNames[i] = properties[i].Name;
				propertyMap[ColumnNames[i]] = properties[i];
			}
		}

		#endregion

		#region Properties

		#region ICellsDataTable Members

		/// <summary>
		/// ReadOnly property. Columns.
		/// Value type: String[]. 
		/// </summary>
		public String[] Columns
		{
			get { return ColumnNames; }
		}

		/// <summary>
		/// ReadOnly property. Count.
		/// </summary>
		public int Count
		{
			get { return Rows.Count; }
		}

		#endregion

		#endregion

		#region Methods

		#region ICellsDataTable Members

		/// <summary>
		/// Let the pointer point before the first record. So the program can read
		/// all of the records by calling Next method.
		/// </summary>
		public void BeforeFirst()
		{
			// Next returns false until this has been called, because the enumerator starts null.
			enumerator = Rows.GetEnumerator();
		}

		/// <summary> 
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="index"></param>
		public object this[int index]
		{
			// Valid only after Next has returned true. Before that, enumerator.Current throws.
			get { return properties[index].GetValue(enumerator.Current, null); }
		}

		/// <summary>
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="columnName"></param>
		public object this[string columnName]
		{
			// A column name that is not in the map casts null and throws NullReferenceException.
			get { return ((PropertyInfo)propertyMap[columnName]).GetValue(enumerator.Current, null); }
		}

		/// <summary>
		/// Move the data reader to next record.
		/// </summary>
		/// <returns>
		/// If there is next record in the datareader, return true;
		/// </returns>
		public bool Next()
		{
			if (enumerator == null)return false;
			return enumerator.MoveNext();
		}

		#endregion

		#endregion
	}
}

namespace ComponentDataTables
{
	/// <summary>
	/// Same row model as the reflection table, but it reads values through component-model property
	/// descriptors.
	/// </summary>
	internal class ComponentDataTable : ICellsDataTable
	{
		#region Member Data

		internal string[] ColumnNames;
		internal ICollection Rows;
		private Hashtable descriptorMap;
		private IEnumerator enumerator;
		private PropertyDescriptorCollection descriptors;

		#endregion

		#region Constructors

		/// <summary>
		/// A table over the items of the collection whose columns are the descriptors it gives.
		/// </summary>
		internal ComponentDataTable(ICollection rows, PropertyDescriptorCollection descriptors)
		{
			Rows = rows;
			this.descriptors = descriptors;
			ColumnNames = new string[descriptors.Count];
			descriptorMap = new Hashtable();
			for (int i = 0; i < descriptors.Count; i++)
			{
				ColumnNames[i] = descriptors[i].Name;
				descriptorMap[ColumnNames[i]] = descriptors[i];
			}
		}

		#endregion

		#region Properties

		#region ICellsDataTable Members

		/// <summary>
		/// ReadOnly property. Columns.
		/// Value type: String[]. 
		/// </summary>
		public String[] Columns
		{
			get { return ColumnNames; }
		}

		/// <summary>
		/// ReadOnly property. Count.
		/// </summary>
		public int Count
		{
			get { return Rows.Count; }
		}

		#endregion

		#endregion

		#region Methods

		#region ICellsDataTable Members

		/// <summary>
		/// Let the pointer point before the first record. So the program can read
		/// all of the records by calling Next method.
		/// </summary>
		public void BeforeFirst()
		{
			// Must be called before the first Next. Otherwise Next always returns false.
			enumerator = Rows.GetEnumerator();
		}

		/// <summary> 
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="index"></param>
		public object this[int index]
		{
			get { return descriptors[index].GetValue(enumerator.Current); }
		}

		/// <summary>
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="columnName"></param>
		public object this[string columnName]
		{
			// An unknown column name yields a null descriptor and throws on GetValue.
			get { return ((PropertyDescriptor)descriptorMap[columnName]).GetValue(enumerator.Current); }
		}

		/// <summary>
		/// Move the data reader to next record.
		/// </summary>
		/// <returns>
		/// If there is next record in the datareader, return true;
		/// </returns>
		public bool Next()
		{
			if (enumerator == null)return false;
			return enumerator.MoveNext();
		}

		#endregion

		#endregion
	}
}

namespace DataReaders
{
	/// <summary>
	/// Forward-only: the reader can be walked once, and BeforeFirst cannot rewind it.
	/// </summary>
	internal class DataReaderTable : ICellsDataTable
	{
		#region Member Data

		internal int FieldCount;
		internal int RowCount;
		internal String[] ColumnNames;
		internal System.Data.IDataReader Reader;

		#endregion

		#region Constructors

		/// <summary>
		/// A table over the reader's records: its fields are the columns, by their names, and its
		/// count is the row count that it is given, which the reader itself does not know.
		/// </summary>
		internal DataReaderTable(System.Data.IDataReader reader, int rowCount)
		{
			Reader = reader;
			RowCount = rowCount;
			FieldCount = reader.FieldCount;
			ColumnNames = new String[FieldCount];
			for (int i = 0; i < FieldCount; i++)
				ColumnNames[i] = reader.GetName(i);
		}

		#endregion

		#region Properties

		#region ICellsDataTable Members

		/// <summary>
		/// ReadOnly property. Columns.
		/// Value type: String[]. 
		/// </summary>
		public String[] Columns
		{
			get { return ColumnNames; }
		}

		/// <summary>
		/// Count represents the deep of the data in the first row. 
		/// </summary>
		public int Count
		{
			get { return RowCount; }
		}

		#endregion

		#endregion

		#region Methods

		#region ICellsDataTable Members

		/// <summary>
		/// Because DataReader can't support backward move operation, so this
		/// method is useless for DataReaderDataTable
		/// </summary>
		public void BeforeFirst()
		{ }

		/// <summary> 
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="index"></param>
		public object this[int index]
		{
			// Reads from the reader's current record, so it is valid only after Next has returned
			// true.
			get { return Reader[index]; }
		}

		/// <summary>
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="columnName"></param>
		public object this[string columnName]
		{
			get { return Reader[columnName]; }
		}

		/// <summary>
		/// Move the data reader to next record.
		/// </summary>
		/// <returns>
		/// If there is next record in the datareader, return true;
		/// </returns>
		public bool Next()
		{ return Reader.Read(); }

		#endregion

		#endregion
	}
}

namespace DataTables2
{
	/// <summary>
	/// Walks a DataTable by index. rowIndex -1 means positioned before the first row.
	/// </summary>
	internal class DataTableWrapper : ICellsDataTable
	{
		#region Member Data

		internal string[] ColumnNames;
		internal System.Data.DataTable Table;
		private int rowIndex;
		private System.Data.DataRow currentRow;

		#endregion

		#region Constructors
		public DataTableWrapper(System.Data.DataTable table)
		{
			rowIndex = -1;
			Table = table;
			// Column names are copied once here. Columns added to the table later are not
			// reflected.
			ColumnNames = new string [table.Columns.Count];
			for (int i = 0; i < table.Columns.Count; i++)
				ColumnNames[i] = table.Columns[i].ColumnName;
		}
		#endregion

		#region Properties
		#region ICellsDataTable Members
		/// <summary>
		/// Column list.
		/// </summary>
		public string[] Columns
		{
			get { return ColumnNames; }
		}

		/// <summary>
		/// Table row count.
		/// </summary>
		public int Count
		{
			get { return Table.Rows.Count; }
		}
		#endregion
		#endregion

		#region Methods
		#region ICellsDataTable Members
		/// <summary>
		/// Move to the position before the fist record.
		/// </summary>
		public void BeforeFirst()
		{
			rowIndex = -1;
			currentRow = null;
		}

		/// <summary> 
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="index">Column position.</param>
		public object this[int index]
		{
			// currentRow is null until Next succeeds, so reading before that throws.
			get { return currentRow[index]; }
		}

		/// <summary>
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="columnName">Column name.</param>
		public object this[string columnName]
		{
			get { return currentRow[columnName]; }
		}

		/// <summary>
		/// Move to next record
		/// </summary>
		/// <returns>
		/// Move success(True), or fail(False) if at last record.
		/// </returns>
		public bool Next()
		{

			// With 3 rows, indices 0, 1 and 2 return true and index 3 returns false. Further calls
			// keep incrementing and keep returning false.
			rowIndex++;

			if (rowIndex < Table.Rows.Count)
			{
				currentRow = Table.Rows[rowIndex];
				return true;
			}
			else
				return false;

		}
		#endregion
		#endregion
	}
}

namespace DataViews
{
	/// <summary>
	/// Rows come from the view, so its sort and row filter decide the order and the count.
	/// </summary>
	internal class DataViewTable : ICellsDataTable
	{
		#region Member Data

		internal string[] ColumnNames;
		internal System.Data.DataView View;
		private System.Data.DataRowView currentRow;

		private IEnumerator enumerator;
		#endregion

		#region Constructors
		internal DataViewTable(System.Data.DataView view)
		{
			View = view;
			ColumnNames = new string [view.Table.Columns.Count];
			for (int i = 0; i < view.Table.Columns.Count; i++)
				ColumnNames[i] = view.Table.Columns[i].ColumnName;

			// The enumerator is created here, so Next works even without a prior BeforeFirst.
			enumerator = View.GetEnumerator();
		}
		#endregion

		#region Properties
		#region ICellsDataTable Members
		/// <summary>
		/// Column list.
		/// </summary>
		public String[] Columns
		{
			get { return ColumnNames; }
		}

		/// <summary>
		/// Table row count.
		/// </summary>
		public int Count
		{
			// Counts the rows visible through the view, which can be fewer than in the underlying
			// table.
			get { return View.Count; }
		}
		#endregion
		#endregion

		#region Methods
		#region ICellsDataTable Members
		/// <summary>
		/// Move to the position before the fist record.
		/// </summary>
		public void BeforeFirst()
		{
			enumerator = View.GetEnumerator();
			currentRow = null;
		}

		/// <summary> 
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="index">Column position.</param>
		public object this[int index]
		{
			get { return currentRow[index]; }
		}

		/// <summary>
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="columnName">Column name.</param>
		public object this[string columnName]
		{
			get { return currentRow[columnName]; }
		}

		/// <summary>
		/// Move to next record
		/// </summary>
		/// <returns>
		/// Move success(True), or fail(False) if at last record.
		/// </returns>
		public bool Next()
		{
			if (enumerator == null)return false;
			if (enumerator.MoveNext())
			{
				// Kept so that the indexers can read the current row after the enumerator moves
				// on.
				currentRow = ((System.Data.DataRowView)(enumerator.Current));
				return true;
			}
			else
			{
				return false;
			}

		}
		#endregion
		#endregion
	}
}

namespace ArrayDataTables
{
	/// <summary>
	/// A single-column table over an array. Each element is one row.
	/// </summary>
	internal class ObjectArrayTable : ICellsDataTable
	{
		#region Member Data

		internal string[] ColumnNames;
		internal object[] Values;
		private int position;

		#endregion

		#region Constructors
		internal ObjectArrayTable(string column, object[] values)
		{
			position = -1;
			Values = values;
			ColumnNames = new string [1];
			ColumnNames[0] = column;
		}
		#endregion

		#region Properties
		#region ICellsDataTable Members
		/// <summary>
		/// Column list.
		/// </summary>
		public String[] Columns
		{
			get { return ColumnNames; }
		}

		/// <summary>
		/// Table row count.
		/// </summary>
		public int Count
		{
			get { return Values.Length; }
		}
		#endregion
		#endregion

		#region Methods
		#region ICellsDataTable Members
		/// <summary>
		/// Move to the position before the fist record.
		/// </summary>
		public void BeforeFirst()
		{
			position = -1;
		}

		/// <summary> 
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="index">Column position.</param>
		public object this[int index]
		{
			// The argument is ignored because there is only one column. The value depends only on
			// position.
			get { return Values[position]; }
		}

		/// <summary>
		/// Returns the value of the specified column in the current row of the table.
		/// </summary>
		/// <param name="columnName">Column name.</param>
		public object this[string columnName]
		{
			// The column name is ignored for the same reason.
			get { return Values[position]; }
		}

		/// <summary>
		/// Move to next record
		/// </summary>
		/// <returns>
		/// Move success(True), or fail(False) if at last record.
		/// </returns>
		public bool Next()
		{
			position++;
			// With 2 values, positions 0 and 1 return true and position 2 returns false.
			if (position >= Values.Length)return false;
			return true;
		}
		#endregion
		#endregion
	}
}

namespace Aspose.Cells.Properties
{
	/// <summary>
	/// Represents a collection of <see cref="DocumentProperty"/> objects.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class DocumentPropertyCollection : IEnumerable
	{
		/// <summary>
		/// Contains all the custom document properties.
		/// </summary>
		private ArrayList properties;

		/// <summary>
		/// Initializes a new instance of the <see cref="DocumentPropertyCollection"/> class.
		/// </summary>
		protected DocumentPropertyCollection() {properties = new ArrayList();}

		#region public

		#region public props

		/// <summary>
		/// Represents the number of <see cref="DocumentProperty"/> objects in the collection.
		/// </summary>
		public int Count
		{
			get{return properties.Count;}
		}

		#endregion public props

		#region public methods

		/// <summary>
		/// Returns the specified <see cref="DocumentProperty"/> object.
		/// </summary>
		/// <param name="name">An object representing the name of the document property to be retrieved.</param>
		public virtual DocumentProperty this[string name]
		{
			get
			{
				// The name is checked for validity before the string check.
				if (!Guard.IsVaildName(name))
					throw (new CellsException(ExceptionType.InvalidOperator, Resources2.FeatureFlags.IUuZohKNx(247312)));
				Guard.CheckStringParam(name, Resources2.FeatureFlags.IUuZohKNx(247404));

				for (int i = 0; i < properties.Count; i++)
				{
					DocumentProperty prop = (DocumentProperty)properties[i];
					// Names are compared case-insensitively by lowering both sides. The first
					// match wins, and no match returns null.
					if (prop.Name.ToLower() == name.ToLower())
					{
						return prop;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Returns the specifid <see cref="DocumentProperty"/> object.
		/// </summary>
		/// <param name="index">An object representing the index of the document property.</param>
		public DocumentProperty this[int index]
		{
			get{return (DocumentProperty)properties[index];}
		}

		/// <summary>
		/// Represents a simple enumerator which can be used to iterate through a DocumentPropertyCollection.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return properties.GetEnumerator();
		}

		/// <summary>
		/// Adds a new custom document property.
		/// </summary>
		/// <param name="name">The name of the new custom property. The maximum number cahracters allowed for this value is 255. You cannot specify null for this value.
		///  Note that the value of Property.Name is case insensitive and is converted to all lower case upon save.</param>
		/// <param name="value">The value of the new custom property. the value cannot be null. The maximum number of characters allowed for this value is 255.</param>
		/// <param name="showToUI">If true, the custom property will show up in the UI. </param>
		internal DocumentProperty AddProperty(PropertyContainer default_type, int id, string name, object value, bool showToUI)
		{
			// Duplicate names are not rejected here. Name lookups then return only the first of
			// them.
			DocumentProperty prop = new DocumentProperty(this, default_type, id, name, value, showToUI);

			properties.Add(prop);

			return prop;
		}

		/// <summary>
		/// Indicates whether a specified DocumentProperty exists in the collection.
		/// </summary>
		/// <param name="name">The name of the DocumentProperty object.</param>
		public bool Contains(string name)
		{
			int index = IndexOf(name);

			return index != -1;
		}

		/// <summary>
		/// Returns the index of specified DocumentProperty.
		/// </summary>
		/// <param name="name">The name of the DocumentProperty object.</param>
		public int IndexOf(string name)
		{
			int i = 0;

			for (; i < properties.Count; i++)
			{
				DocumentProperty prop = (DocumentProperty)properties[i];

				// A null name throws here, because Contains and IndexOf do not guard it.
				if (prop.Name.ToLower() == name.ToLower())
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Deletes the specified DocumentProperty from the collection.
		/// </summary>
		/// <param name="name">The name of the DocumentProperty object to delete.</param>
		public void Remove(string name)
		{
			Guard.CheckStringParam(name, Resources2.FeatureFlags.IUuZohKNx(247416));

			int index = IndexOf(name);
			// A missing name is silently ignored.
			if (index != -1) RemoveAt(index);
		}

		/// <summary>
		/// Deletes the specified DocumentProperty from the collection.
		/// </summary>
		/// <param name="index">The index of the DocumentProperty object to delete.</param>
		public void RemoveAt(int index)
		{
			DocumentProperty prop = this[index];
            // After the main removal, at most one other property is also removed: the first whose
            // PCYZn4Wtw() is true and whose method_1() equals the removed property's method_0().
            // Indices after the removed one shift down by one before this scan.
            properties.RemoveAt(index);

			int i = 0;
			for (; i < Count; i++)
			{
				DocumentProperty temp = this[i];
				if (temp.PCYZn4Wtw() && temp.method_1() == prop.method_0())
				{
					properties.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// Deletes all the DocumentProperty objects in the collection.
		/// </summary>
		public void Clear()
		{
            // Removes everything at once, without the linked removal that RemoveAt performs.
            properties.Clear();
		}

		#endregion public methods

		#endregion public
	}
}
