namespace x7fApDyH2JgZAZsyFsj
{
    /// <summary>
    /// Evaluates the conditional aggregate functions over ranges and criteria.
    /// </summary>
    internal static class ConditionalFunctions
    {
    }
}
