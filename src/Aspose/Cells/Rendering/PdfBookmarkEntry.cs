/*
 * One node of a PDF bookmark tree, holding caption text, a target cell, an ArrayList of child
 * entries and whether the node shows expanded. SetPosition fills in the page index and the point
 * where the target lands. Until then the page index stays -1 and HasPage returns false.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Charts;

namespace Aspose.Cells.Rendering
{
	[ComVisible(true)]
	public class PdfBookmarkEntry
	{
		public PdfBookmarkEntry()
		{
			this.pageIndex = -1;
			this.location = default(PointF);
		}

		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		public Aspose.Cells.Cell Destination
		{
			get
			{
				return this.destination;
			}
			set
			{
				this.destination = value;
			}
		}

		/// <summary>
		/// Child entries are held untyped, and the getter returns the stored list itself, which is
		/// null until it is set.
		/// </summary>
		public ArrayList SubEntry
		{
			get
			{
				return this.subEntry;
			}
			set
			{
				this.subEntry = value;
			}
		}

		internal void SetPosition(int pageIndex, PointF position)
		{
			this.pageIndex = pageIndex;
			this.location = position;
		}

		/// <summary>
		/// The index of the page the entry leads to, once its destination has been placed.
		/// </summary>
		internal int DestinationPageIndex
		{
			get
			{
				return this.pageIndex;
			}
		}

		/// <summary>
		/// Where on its page the entry leads to, in points.
		/// </summary>
		internal PointF DestinationPosition
		{
			get
			{
				return this.location;
			}
		}

		internal bool HasPage()
		{
			return this.pageIndex != -1;
		}

		public bool IsOpen
		{
			get
			{
				return this.isOpen;
			}
			set
			{
				this.isOpen = value;
			}
		}

		/// <summary>
		/// IsCollapse is the inverse of IsOpen over one shared field, so setting either one changes
		/// both.
		/// </summary>
		public bool IsCollapse
		{
			get
			{
				return !this.isOpen;
			}
			set
			{
				this.isOpen = !value;
			}
		}

		private string text;

		private Aspose.Cells.Cell destination;

		private ArrayList subEntry;

		internal int pageIndex;

		internal PointF location;

		private bool isOpen;
	}
}
