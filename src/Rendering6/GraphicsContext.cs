using System.Drawing.Drawing2D;
using Shapes6;

namespace Rendering6
{
	/// <summary>
	/// A group of page elements drawn under one transform and one clip; groups nest.
	/// </summary>
	internal class GraphicsContext : Elements.DiagramElement, Transforms.ITransformSource
	{
		private Matrix transform;

		private BoundsWrapper clip;

		private bool visible = true;

		public Matrix GetTransform()
		{
			return transform;
		}

		public BoundsWrapper GetClip()
		{
			return clip;
		}

		public bool GetVisible()
		{
			return visible;
		}

		public override void Accept(Fonts2.DiagramVisitor visitor)
		{
			visitor.VisitGraphicsContext(this);
		}
	}
}
