namespace kB7cXTa7EwqqoN973rC
{
    /// <summary>
    /// One layer of a text effect: its fill, outline or shadow.
    /// </summary>
    internal class TextLayer
    {
    }
}
