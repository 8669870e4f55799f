namespace wP85UrynFtEHXLok4en
{
    /// <summary>
    /// Date and financial helpers of the formula functions.
    /// </summary>
    internal static class FinancialFunctions
    {
    }
}
