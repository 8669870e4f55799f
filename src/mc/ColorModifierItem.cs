namespace mc
{
	/// <summary>
	/// One colour transform and its value.
	/// </summary>
	internal class ColorModifierItem
	{
		internal ColorModifierItem(ColorModifierKind kind, int value)
		{
		}
	}
}
