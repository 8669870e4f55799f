using System.Collections;
using System.Drawing.Drawing2D;
using PagePaths;

namespace PageGroups
{
	/// <summary>
	/// A group of page elements drawn under one transform and one clip; groups nest.
	/// </summary>
	internal class PageGroup : Elements.DiagramElement, Transforms.ITransformSource
	{
		private Matrix transform;

		private PagePath clip;

		private bool visible = true;

		private Clipping.ClipRegion clipRegion;

		/// <summary>
		/// The elements of the group, in drawing order.
		/// </summary>
		private ArrayList elements = new ArrayList();

		public Matrix GetTransform()
		{
			return transform;
		}

		public PagePath GetClip()
		{
			return clip;
		}

		public bool GetVisible()
		{
			return visible;
		}

		internal virtual void SetTransform(Matrix value)
		{
			transform = value;
		}

		internal virtual void SetClip(PagePath value)
		{
			clip = value;
		}

		/// <summary>
		/// The rectangle that the group's elements are clipped to; null draws them unclipped.
		/// </summary>
		internal Clipping.ClipRegion GetClipRegion()
		{
			return clipRegion;
		}

		internal void method_4(Clipping.ClipRegion value)
		{
			clipRegion = value;
		}

		internal ArrayList GetElements()
		{
			return elements;
		}

		internal void SNpN66QNT(Elements.DiagramElement element)
		{
			elements.Add(element);
		}

		internal void Add(Elements.DiagramElement element)
		{
			SNpN66QNT(element);
		}

		internal void AddShape(Elements.DiagramElement element)
		{
			SNpN66QNT(element);
		}

		public override void Accept(PageElementDrawing.DiagramVisitor visitor)
		{
			visitor.VisitGraphicsContext(this);
		}
	}
}
