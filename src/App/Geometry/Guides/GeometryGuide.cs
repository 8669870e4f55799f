namespace App.Geometry.Guides
{
	/// <summary>
	/// One guide formula: an operation code followed by three integer arguments.
	/// </summary>
	internal struct GeometryGuide
	{
		public GeometryGuide(int operation, int arg1, int arg2, int arg3)
		{
			this.operation = operation;
			this.arg1 = arg1;
			this.arg2 = arg2;
			this.arg3 = arg3;
		}

		/// <summary>
		/// A guide written with unsigned and long literals; every value fits an int.
		/// </summary>
		public GeometryGuide(uint operation, long arg1, long arg2, long arg3)
			: this((int)operation, (int)arg1, (int)arg2, (int)arg3)
		{
		}

		public int operation;

		public int arg1;

		public int arg2;

		public int arg3;
	}
}
