namespace qrbyCZbN9UDSrpEZhHU
{
    /// <summary>
    /// The fill of the up and down bars and of label boxes.
    /// </summary>
    internal class BarFill
    {
    }
}
