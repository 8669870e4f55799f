namespace ColorModifiers
{
	/// <summary>
	/// One colour transform and its value.
	/// </summary>
	internal class ColorModifierItem
	{
		/// <summary>
		/// The kind of transform.
		/// </summary>
		internal ColorModifierKind hkkNedql1;

		/// <summary>
		/// The value, in thousandths of a percent for most kinds (100000 is 1.0).
		/// </summary>
		internal int dyc;

		internal ColorModifierItem(ColorModifierKind kind, int value)
		{
			hkkNedql1 = kind;
			dyc = value;
		}

		internal ColorModifierKind Kind
		{
			get { return hkkNedql1; }
		}

		internal int Value
		{
			get { return dyc; }
		}
	}
}
