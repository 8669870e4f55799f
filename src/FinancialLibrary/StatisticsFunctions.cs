namespace FinancialLibrary
{
    /// <summary>
    /// The bond, coupon and depreciation functions of formulas.
    /// </summary>
    internal static class StatisticsFunctions
    {
    }
}
