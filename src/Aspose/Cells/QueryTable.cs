using System;
using System.Xml;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The QueryTable Class. Current Only Support Adjust ColumnWidth and Preserve Formatting is the same with Excel Default.
	/// </summary>
	[ComVisible(true)]
	public class QueryTable
	{
		#region Fields
		internal string name;
		internal bool AdjustColumnWidthEnabled;
		internal bool PreserveFormattingEnabled;
		#endregion
		/// <summary>
		/// The name of the query table's part in the package it was read from.
		/// </summary>
		internal string TD2NIffpX
		{
			get { return name; }
			set { name = value; }
		}
		#region Constructor
		/// <summary>
		/// Constructor of QueryTable Class.
		/// </summary>
		public QueryTable()
		{
			// Both flags default to true, which is Excel's default for a new query table.
			this.AdjustColumnWidthEnabled = true;
			this.PreserveFormattingEnabled = true;
		}
		#endregion
		#region Public Properties
		/// <summary>
		///Gets/Sets a Boolean value indicating whether Excel will automatically adjust the width of the columns when refreshing the query table. The default value is true.
		/// </summary>
		public bool AdjustColumnWidth
		{
			get
			{
				return AdjustColumnWidthEnabled;
			}
			set
			{
				this.AdjustColumnWidthEnabled = value;
			}
		}
		/// <summary>
		///Gets/Sets a Boolean value indicating whether Excel will keep the resulting cell style when refreshing the query table. By default, Excel will preserve a cell's formatting or, if in fixed format mode, the first row's formatting when refreshing. 
		/// </summary>
		public bool PreserveFormatting
		{
			// The getter returns the stored flag directly and applies no further default.
			get
			{
				return PreserveFormattingEnabled;
			}
			set
			{
				this.PreserveFormattingEnabled = value;
			}
		}
		#endregion
	}
}
