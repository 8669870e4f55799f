using System;
using System.Collections;
using System.Reflection;
using Aspose.Cells;

namespace oFUW5BwzyGYOBoPko0b
{
	/// <summary>
	/// A table over the items of a collection: each item is a row, and the public properties and
	/// fields of the first item's type are the columns. Items of a plain value (number, text,
	/// date) have no columns: their one value is read at every index.
	/// </summary>
	internal class CollectionTable : ICellsDataTable
	{
		private object[] items;

		private string[] columns;

		private int position = -1;

		internal CollectionTable(ICollection collection)
		{
			this.items = new object[collection.Count];
			collection.CopyTo(this.items, 0);
			ArrayList names = new ArrayList();
			object first = null;
			for (int i = 0; i < this.items.Length && first == null; i++)
			{
				first = this.items[i];
			}
			if (first != null && !IsPlainValue(first))
			{
				foreach (PropertyInfo property in first.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (property.CanRead && property.GetIndexParameters().Length == 0)
					{
						names.Add(property.Name);
					}
				}
				foreach (FieldInfo field in first.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					names.Add(field.Name);
				}
			}
			this.columns = (string[])names.ToArray(typeof(string));
		}

		private static bool IsPlainValue(object value)
		{
			return value is string || value is DateTime || value is decimal || value.GetType().IsPrimitive || value is IDictionary;
		}

		public string[] Columns
		{
			get { return this.columns; }
		}

		public int Count
		{
			get { return this.items.Length; }
		}

		public void BeforeFirst()
		{
			this.position = -1;
		}

		public bool Next()
		{
			this.position++;
			return this.position < this.items.Length;
		}

		public object this[int index]
		{
			get
			{
				object item = this.items[this.position];
				if (item == null || index < 0 || index >= this.columns.Length)
				{
					return item;
				}
				return Xcq0Sa49JTLp4tlDjVk.PropertyPath.GetMember(item, this.columns[index]);
			}
		}

		public object this[string columnName]
		{
			get
			{
				object item = this.items[this.position];
				return item == null ? null : Xcq0Sa49JTLp4tlDjVk.PropertyPath.GetMember(item, columnName);
			}
		}
	}
}
