namespace rPWPTHCvx0DJfkC1kGg
{
    /// <summary>
    /// Reports the state of the engine.
    /// </summary>
    internal static class vo
    {
    }
}
