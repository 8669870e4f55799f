namespace cs
{
    /// <summary>
    /// The header of a picture stored in a drawing.
    /// </summary>
    internal class PictureHeader
    {
    }
}
