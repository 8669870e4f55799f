namespace om
{
    /// <summary>
    /// A text effect layer filled with a gradient or brush.
    /// </summary>
    internal class GradientLayer : kB7cXTa7EwqqoN973rC.TextLayer
    {
    }
}
