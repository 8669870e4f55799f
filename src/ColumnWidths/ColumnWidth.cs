/*
 * Holds one column's width in inches, a text label and a column format, each read and changed
 * through plain getters and setters. MatchesWidth compares only the stored width.
 */
using System;
using Aspose.Cells;
using ColumnWidthUnits;
namespace ColumnWidths
{
	internal class ColumnWidth
	{
		private double width;

		private string widthText;

		private ColumnFormat format;


		internal ColumnWidth()
		{
			this.format = default(ColumnFormat);
		}


		internal ColumnWidth(Column column, double width)
		{
			this.width = width;
			this.format = default(ColumnFormat);
		}


		/// <summary>
		/// Starts from the sheet's standard width and labels the entry with a fixed prefix plus the
		/// letters for colIndexFirst. The format field is left at its default value.
		/// </summary>
		internal ColumnWidth(Cells cs, int colIndexFirst)
		{
			this.width = cs.StandardWidthInch;
			this.widthText = Resources2.FeatureFlags.IUuZohKNx(625020u) + XmlValues.XmlValueConverter.ColumnLetters(colIndexFirst);
		}


		internal double GetWidthInches()
		{
			return this.width;
		}


		internal void SetWidthInches(double value)
		{
			this.width = value;
		}


		internal string GetWidthText()
		{
			return this.widthText;
		}


		internal void SetWidthText(string value)
		{
			this.widthText = value;
		}


		internal ColumnFormat GetFormat()
		{
			return this.format;
		}


		internal void SetFormat(ColumnFormat value)
		{
			this.format = value;
		}


		internal bool MatchesWidth(Column column, double width)
		{
			// Double.Equals needs an exact match, so 2.5 and 2.5000001 differ; two NaN values
			// count as equal.
			return this.width.Equals(width);
		}
	}
}
