namespace Styling5
{
    /// <summary>
    /// The text style of the tick labels of an axis.
    /// </summary>
    internal class LabelStyle
    {
    }
}
