namespace LQTQDsylMd4OaXKUiW2
{
    /// <summary>
    /// Date and array helpers of the formula functions.
    /// </summary>
    internal static class ArrayFunctions
    {
    }
}
