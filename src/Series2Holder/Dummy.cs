namespace Series2Holder
{
    /// <summary>
    /// The type of a parameter that the axis scaling takes and does not read.
    /// </summary>
    internal class Dummy
    {
    }
}
