namespace UDMbcPe9roGRd2avEgA
{
    /// <summary>
    /// Writes a chart part.
    /// </summary>
    internal class VaHVSye5bJM1i9lW5sv
    {
        internal VaHVSye5bJM1i9lW5sv(SFZ6HleusYorHEYwLVI.ChartEntry chart)
        {
        }
    }
}
