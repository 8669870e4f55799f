using System;
using System.Collections;
using System.Globalization;
using Aspose.Cells;

namespace SmartMarkerDataHelpers
{
	/// <summary>
	/// Helpers for smart markers' data sources and formulas.
	/// </summary>
	internal static class DataHelper
	{
		/// <summary>
		/// A data source over the items of a collection: through the property descriptors of a
		/// collection that gives them, else through the properties of its items.
		/// </summary>
		internal static ICellsDataTable CreateTable(ICollection collection)
		{
			System.ComponentModel.ITypedList typed = collection as System.ComponentModel.ITypedList;
			if (typed != null)
			{
				return new ComponentDataTables.ComponentDataTable(collection, typed.GetItemProperties(null));
			}
			return new a9xELLkmqNFSAUBTunv.ReflectionDataTable(collection);
		}

		/// <summary>
		/// The index of the column of that name (case ignored); -1 when there is none.
		/// </summary>
		internal static int FindColumn(string[] columns, string name)
		{
			if (columns == null || name == null)
			{
				return -1;
			}
			for (int i = 0; i < columns.Length; i++)
			{
				if (string.Compare(columns[i], name, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// True for no value: null, a database null or empty text.
		/// </summary>
		internal static bool IsEmpty(object value)
		{
			return value == null || value is DBNull || (value is string && ((string)value).Length == 0);
		}

		/// <summary>
		/// A name of a marker without the blanks around it and without the brackets that enclose
		/// a name holding dots or blanks.
		/// </summary>
		internal static string TrimName(string name)
		{
			if (name == null)
			{
				return null;
			}
			name = name.Trim();
			if (name.Length >= 2 && name[0] == '[' && name[name.Length - 1] == ']')
			{
				name = name.Substring(1, name.Length - 2).Trim();
			}
			return name;
		}

		/// <summary>
		/// Splits a field of a subtotal option into its name and the options that follow it in
		/// parentheses, separated by ';': "T.F(a:1;b:2)" gives "T.F", "a:1", "b:2".
		/// </summary>
		internal static string[] SplitOptions(string field)
		{
			int open = field.IndexOf('(');
			if (open == -1)
			{
				return new string[] { field.Trim() };
			}
			int close = field.LastIndexOf(')');
			if (close < open)
			{
				close = field.Length;
			}
			string[] options = field.Substring(open + 1, close - open - 1).Split(';');
			ArrayList parts = new ArrayList();
			parts.Add(field.Substring(0, open).Trim());
			for (int i = 0; i < options.Length; i++)
			{
				if (options[i].Trim().Length != 0)
				{
					parts.Add(options[i].Trim());
				}
			}
			return (string[])parts.ToArray(typeof(string));
		}

		/// <summary>
		/// A size of an image option in pixels: a number of pixels, or with a unit (pt, in, cm,
		/// mm, px) converted at the resolution dpi.
		/// </summary>
		internal static int ParseSize(string text, int dpi)
		{
			text = text.Trim().ToLowerInvariant();
			double factor = 1;
			if (text.EndsWith("px"))
			{
				text = text.Substring(0, text.Length - 2);
			}
			else if (text.EndsWith("pt"))
			{
				factor = dpi / 72.0;
				text = text.Substring(0, text.Length - 2);
			}
			else if (text.EndsWith("in"))
			{
				factor = dpi;
				text = text.Substring(0, text.Length - 2);
			}
			else if (text.EndsWith("cm"))
			{
				factor = dpi / 2.54;
				text = text.Substring(0, text.Length - 2);
			}
			else if (text.EndsWith("mm"))
			{
				factor = dpi / 25.4;
				text = text.Substring(0, text.Length - 2);
			}
			return (int)(double.Parse(text.Trim(), CultureInfo.InvariantCulture) * factor + 0.5);
		}

		/// <summary>
		/// The formula of a formula marker for the cell at row and column.
		/// </summary>
		/// <remarks>
		/// The marker syntax of the designer (its prefixes, option names and patterns) is read
		/// through hidden strings, and so are the place-holders that a template formula could hold
		/// for the row or column it is written to: none is replaced here, and the formula is
		/// written as the template gives it.
		/// </remarks>
		internal static string BuildFormula(string formula, int row, int column)
		{
			if (formula == null || formula.Length == 0)
			{
				return formula;
			}
			return formula[0] == '=' ? formula : "=" + formula;
		}

		/// <summary>
		/// The formula of a subtotal marker over the rows firstRow to lastRow of its column. The
		/// place-holder of the range is a hidden string of the designer, as for BuildFormula: the
		/// formula is written as the template gives it.
		/// </summary>
		internal static string BuildRangeFormula(string formula, bool absolute, int firstRow, int firstColumn, int lastRow, int lastColumn)
		{
			return BuildFormula(formula, firstRow, firstColumn);
		}
	}
}
