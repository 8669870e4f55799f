namespace qIQ4xI693pIDnWLEZ76
{
    /// <summary>
    /// Chart fill record written for an area whose fill is not automatic.
    /// </summary>
    internal class FillRecord : Biff2.BiffRecord
    {
    }
}
