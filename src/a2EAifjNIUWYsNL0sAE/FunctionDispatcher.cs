namespace a2EAifjNIUWYsNL0sAE
{
    /// <summary>
    /// Evaluates the formula functions that the evaluators hand on by number.
    /// </summary>
    internal static class FunctionDispatcher
    {
    }
}
