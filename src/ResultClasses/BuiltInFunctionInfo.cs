namespace ResultClasses
{
    /// <summary>
    /// A built-in function: its argument counts and the token classes of its arguments and result.
    /// </summary>
    internal class BuiltInFunctionInfo
    {
    }
}
