namespace rPWPTHCvx0DJfkC1kGg
{
    /// <summary>
    /// Reports the state of the engine.
    /// </summary>
    internal static class vo
    {
        // The licence state that the engine's verification recorded: 0 while no licence has been
        // accepted. Nothing in this tree accepts a licence, so it stays 0.
        private static int licenceState;

        /// <summary>
        /// The recorded licence state; 0 means unlicensed, on which saves add the evaluation sheet.
        /// </summary>
        internal static int PX6uNHFgW()
        {
            return licenceState;
        }
    }
}
