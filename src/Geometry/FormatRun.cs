namespace Geometry
{
	/// <summary>
	/// Value type, so assignment copies X and Y. default(FormatRun) is (0, 0).
	/// </summary>
	internal struct FormatRun
	{
		internal int X;

		internal int Y;

		/// <summary>
		/// The first character of the run: X.
		/// </summary>
		internal int CharIndex
		{
			get { return X; }
			set { X = value; }
		}

		internal int FirstCharIndex
		{
			get { return X; }
			set { X = value; }
		}

		/// <summary>
		/// The font of the run: Y.
		/// </summary>
		internal int FontIndex
		{
			get { return Y; }
			set { Y = value; }
		}
	}
}
