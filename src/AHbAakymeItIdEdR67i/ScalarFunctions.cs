namespace AHbAakymeItIdEdR67i
{
    /// <summary>
    /// The information functions that test a single value.
    /// </summary>
    internal static class ScalarFunctions
    {
    }
}
