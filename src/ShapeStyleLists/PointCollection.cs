using System.Collections;
using Styling4;
using SeriesPointSources;
using RenderTargets;

namespace ShapeStyleLists
{
	/// <summary>
	/// Collection of <see cref="ShapeStyle"/>
	/// </summary>
	[System.Reflection.DefaultMember("Item")
	]
	internal class PointCollection : CollectionBase
	{
	// Fields
		private object owner;

	// Constructors
        internal PointCollection(object declaringType)
		{
			this.owner = declaringType;
		}

// Properties
		[System.Runtime.CompilerServices.SpecialName
		]
        public ShapeStyle GetPoint(int intIndex)
		{
			return (((ShapeStyle)base.InnerList[intIndex]));
		}

// Methods
        public ShapeStyle AddPoint(PointSource enumClippingType)
		{
			// Each new shape is given this collection as its parent.
			ShapeStyle layer = new ShapeStyle(this, enumClippingType);
			base.InnerList.Add(layer);
			return layer;
		}

		/// <summary>
		/// Applies the render context to each item
		/// </summary>
		public void ApplyFormatting(RenderContext graphics)
		{
			foreach (ShapeStyle l in base.InnerList)
			{
				// Every item is formatted in insertion order with the same context. Adding or
				// removing items during this loop throws InvalidOperationException.
				l.Draw(graphics, false);
			}
		}
	}
}
