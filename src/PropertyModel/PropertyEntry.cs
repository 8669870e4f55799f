using System;

namespace PropertyModel
{
	/// <summary>
	/// Describes one document property: the container that owns it, its numeric id, its label and
	/// the value type that picks its default.
	/// </summary>
	class PropertyEntry
	{
		internal PropertyContainers.PropertyContainer Container;

		internal int Id;

		internal string Label;

		internal Aspose.Cells.Properties.PropertyType ValueType;

		internal PropertyEntry(PropertyContainers.PropertyContainer container, int id, string label, Aspose.Cells.Properties.PropertyType valueType)
		{
			Runtime3.Bootstrap.Initialize();
			Container = container;
			Id = id;
			Label = label;
			ValueType = valueType;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal object DefaultValue()
		{
			// Each supported type maps to its type's zero value; any other type throws, so adding
			// a PropertyType member needs a new case here.
			switch (ValueType)
			{
				default:
					throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(719896));
				case Aspose.Cells.Properties.PropertyType.Boolean:
					return false;
				case Aspose.Cells.Properties.PropertyType.DateTime:
					return DateTime.MinValue;
				case Aspose.Cells.Properties.PropertyType.Double:
					return 0.0;
				case Aspose.Cells.Properties.PropertyType.Number:
					return 0;
				case Aspose.Cells.Properties.PropertyType.String:
					return string.Empty;
				case Aspose.Cells.Properties.PropertyType.Blob:
					// Blob is the only type whose default is null; callers must handle that.
					return null;
			}
		}
	}
}
