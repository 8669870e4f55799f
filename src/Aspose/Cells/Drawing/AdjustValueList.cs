using System.Collections;
using Adjustments;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The adjustment values of a shape's geometry: its Items are the adjustments
	/// (ShapeAdjustment) in the order they were stored.
	/// </summary>
	internal class AdjustValueList : App.ItemLists.ItemCollection
	{
		internal ArrayList Values
		{
			get { return this.Items; }
		}

		internal ArrayList Adjustments
		{
			get { return this.Items; }
		}

		/// <summary>
		/// The bare values of the adjustments, in the order they were stored.
		/// </summary>
		internal ArrayList rAXN0u5Ep
		{
			get
			{
				ArrayList values = new ArrayList(this.Items.Count);
				foreach (ShapeAdjustment item in this.Items)
				{
					values.Add(item.GetValue());
				}
				return values;
			}
		}

		internal int Count()
		{
			return this.Items.Count;
		}

		internal bool Contains(int id)
		{
			return this.Find(id) != null;
		}

		/// <summary>
		/// The value stored under the id; the last one stored wins. 0 when there is none.
		/// </summary>
		internal int GetValue(int id)
		{
			ShapeAdjustment item = this.Find(id);
			return item == null ? 0 : item.GetValue();
		}

		private ShapeAdjustment Find(int id)
		{
			for (int i = this.Items.Count - 1; i >= 0; i--)
			{
				ShapeAdjustment item = (ShapeAdjustment)this.Items[i];
				if (item.GetId() == id)
				{
					return item;
				}
			}
			return null;
		}
	}
}
