namespace App.Geometry.Support
{
	internal struct Span
	{
		public int Start;

		public int End;

		public Span(int value)
		{
			// Both fields start at zero.
			this.Start = 0;
			this.End = 0;
		}

		/// <summary>
		/// How a path of a shape program is filled.
		/// </summary>
		internal enum PathFillMode
		{
			None,
			Normal,
			Lighten,
			LightenLess,
			Darken,
			DarkenLess
		}

		/// <summary>
		/// How a path of a shape program is outlined.
		/// </summary>
		internal enum PathLineMode
		{
			None,
			Stroke,
			Flat
		}
	}
}
