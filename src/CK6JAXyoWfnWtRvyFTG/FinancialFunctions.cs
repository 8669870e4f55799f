namespace CK6JAXyoWfnWtRvyFTG
{
    /// <summary>
    /// Financial and comparison helpers of the formula functions.
    /// </summary>
    internal static class FinancialFunctions
    {
    }
}
