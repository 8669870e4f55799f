namespace RendererAdjustments
{
	/// <summary>
	/// Reads the renderer's Adjustments array on every access; nothing is cached.
	/// </summary>
	internal sealed class AdjustmentAccessor
	{
		internal AdjustmentAccessor(ShapeDrawing.ShapeRenderer renderer)
		{
			this.renderer = renderer;
		}

		public int this[int index]
		{
			get
			{
				return this.renderer.Adjustments[index];
			}
		}

		private readonly ShapeDrawing.ShapeRenderer renderer;
	}
}
