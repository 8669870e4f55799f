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
	}
}
