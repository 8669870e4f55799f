namespace Calculation
{
    /// <summary>
    /// The context of a calculation; Default is none.
    /// </summary>
    internal enum CalcContext
    {
        Default,
    }
}
