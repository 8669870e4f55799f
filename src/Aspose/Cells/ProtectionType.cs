namespace Aspose.Cells
{
    /// <summary>
    /// What a worksheet protection covers.
    /// </summary>
    public enum ProtectionType
    {
        All,
    }
}
