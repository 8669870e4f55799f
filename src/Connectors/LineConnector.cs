/*
 * A diagram element for a straight connector between two points, holding public start and end
 * coordinates and a pen descriptor, and passing itself to the visitor's VisitLineConnector in
 * Accept.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Windows.Forms;
using System.Windows.Forms.Design;


using System.Resources;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Connectors
{
	internal class LineConnector : Elements.DiagramElement
	{
        public PointF Start;

        public PointF End;

        public PenModel.PenDescriptor Pen;

		/// <summary>
		/// Reads and writes the same Pen field, so both names share one value.
		/// </summary>
		internal PenModel.PenDescriptor T6luatGVD
		{
			get { return Pen; }
			set { Pen = value; }
		}

		public LineConnector(PointF start, PointF end)
		{
			this.Start = start;
			this.End = end;
		}

		public override void Accept(PageElementDrawing.DiagramVisitor visitor)
		{
			visitor.VisitLineConnector(this);
		}
	}
}
