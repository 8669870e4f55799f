namespace YAaPrt7HJYCj3kk9LP2
{
    /// <summary>
    /// One modifier of a color, such as a tint or an alpha, with its value.
    /// </summary>
    internal class ColorModifierItem
    {
        internal ColorModifierItem(mc.ColorModifierKind kind, int value)
        {
        }
    }
}
