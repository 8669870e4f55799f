namespace Runtime3
{
    /// <summary>
    /// The start-up hook that the engine's public classes call first. The engine sets nothing up
    /// there that its sources hold, so it does nothing.
    /// </summary>
    internal static class Bootstrap
    {
        internal static void Initialize() { }
    }
}
