namespace ND0m8jX9OHVasYYjFqZ
{
    /// <summary>
    /// The extension data of a sheet part.
    /// </summary>
    internal class T7gLibX5psXxjNA7Xx1
    {
    }
}
