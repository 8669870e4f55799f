using System;
using System.Globalization;

namespace Aspose.Cells.Properties
{
	/// <summary>
	/// One built-in or custom document property.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DocumentProperty
	{
		// The id that marks a property as the link source of another: the linked property's id
		// with this bit added.
		internal const int LinkSourceBit = 0x1000000;

		private DocumentPropertyCollection parent;
		private PropertyContainers.PropertyContainer container;
		private int id;
		private string name;
		private object value;
		private bool showToUI;

		internal DocumentProperty(DocumentPropertyCollection parent, PropertyContainers.PropertyContainer container, int id, string name, object value, bool showToUI)
		{
			Runtime3.Bootstrap.Initialize();
			this.parent = parent;
			this.container = container;
			this.id = id;
			this.name = name;
			this.value = value;
			this.showToUI = showToUI;
		}

		public string Name => name;

		public object Value
		{
			get { return value; }
			set { this.value = value; }
		}

		/// <summary>
		/// The type of the value: numbers of integer types are Number, other numbers Double.
		/// </summary>
		public PropertyType Type
		{
			get
			{
				if (value is bool)
				{
					return PropertyType.Boolean;
				}
				if (value is DateTime)
				{
					return PropertyType.DateTime;
				}
				if (value is double || value is float || value is decimal)
				{
					return PropertyType.Double;
				}
				if (value is int || value is long || value is short || value is byte || value is uint || value is ushort || value is sbyte || value is ulong)
				{
					return PropertyType.Number;
				}
				if (value is byte[])
				{
					return PropertyType.Blob;
				}
				return PropertyType.String;
			}
		}

		internal int method_0()
		{
			return id;
		}

		/// <summary>
		/// The id of the property that this link source belongs to.
		/// </summary>
		internal int method_1()
		{
			return id & ~LinkSourceBit;
		}

		/// <summary>
		/// True when this entry is the link source of another property rather than a property.
		/// </summary>
		internal bool PCYZn4Wtw()
		{
			return (id & LinkSourceBit) != 0;
		}

		private DocumentProperty FindLinkSource()
		{
			if (parent == null || PCYZn4Wtw())
			{
				return null;
			}
			for (int i = 0; i < parent.Count; i++)
			{
				DocumentProperty property = parent[i];
				if (property.PCYZn4Wtw() && property.method_1() == id)
				{
					return property;
				}
			}
			return null;
		}

		public bool IsLinkedToContent => FindLinkSource() != null;

		/// <summary>
		/// The cell or name that a linked property takes its value from; null when it is not linked.
		/// </summary>
		public string Source
		{
			get
			{
				DocumentProperty source = FindLinkSource();
				return source == null ? null : source.value as string;
			}
		}

		public bool ToBool()
		{
			return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
		}

		internal long Tw6N0I2t9()
		{
			return Convert.ToInt64(value, CultureInfo.InvariantCulture);
		}

		public override string ToString()
		{
			if (value == null)
			{
				return string.Empty;
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
