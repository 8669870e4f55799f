namespace FiOLgDilXM3MfikaZqO
{
    /// <summary>
    /// The value and kind of a cell as a range read it.
    /// </summary>
    internal class CellSnapshot
    {
    }
}
