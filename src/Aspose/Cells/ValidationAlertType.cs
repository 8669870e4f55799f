namespace Aspose.Cells
{
    /// <summary>
    /// The alert style of a data validation.
    /// </summary>
    public enum ValidationAlertType
    {
        Stop,
        Warning,
        Information,
    }
}
