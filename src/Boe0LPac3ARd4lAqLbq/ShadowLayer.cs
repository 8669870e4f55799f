namespace Boe0LPac3ARd4lAqLbq
{
    /// <summary>
    /// A blurred, offset shadow layer of a text effect.
    /// </summary>
    internal class ShadowLayer : kB7cXTa7EwqqoN973rC.TextLayer
    {
    }
}
