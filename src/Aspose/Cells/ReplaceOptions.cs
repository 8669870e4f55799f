/*
 * Holds find-and-replace settings for case sensitivity and whole-cell matching. IsCaseSensitive
 * and CaseSensitive read and write the same field, so setting either one changes both.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Aspose.Cells;
namespace Aspose.Cells
 {
	[ComVisible(true)]
	public class ReplaceOptions
	{
		private bool caseSensitive; 


		private bool matchEntireCellContents; 


		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use ReplaceOptions.CaseSensitive property instead.")]
		public bool @IsCaseSensitive
		{
			get
			{
				return caseSensitive;
			}
			set
			{
				caseSensitive = value;
			}
		}
		public bool @CaseSensitive
		{
			get
			{
				return caseSensitive;
			}
			set
			{
				caseSensitive = value;
			}
		}

		public bool @MatchEntireCellContents
		{
			get
			{
				return matchEntireCellContents;
			}
			set
			{
				matchEntireCellContents = value;
			}
		}
		/// <summary>
		/// Both start true, so a new instance matches case and requires the entire cell contents to
		/// match.
		/// </summary>
		public ReplaceOptions()
		{
			caseSensitive = true;
			matchEntireCellContents = true;
		}
	}
}
