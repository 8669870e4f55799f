namespace EkZumHkpy6qp6RoBrl3
{
    /// <summary>
    /// Parses the criteria of conditional functions and tests values against them.
    /// </summary>
    internal static class CriteriaHelper
    {
    }
}
