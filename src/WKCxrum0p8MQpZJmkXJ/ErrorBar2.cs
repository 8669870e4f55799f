namespace WKCxrum0p8MQpZJmkXJ
{
    /// <summary>
    /// The error bars of a series.
    /// </summary>
    internal class ErrorBar2
    {
    }
}
