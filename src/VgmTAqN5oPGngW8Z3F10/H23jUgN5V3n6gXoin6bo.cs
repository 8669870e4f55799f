namespace VgmTAqN5oPGngW8Z3F10
{
    /// <summary>
    /// Writes a chart sheet part.
    /// </summary>
    internal class H23jUgN5V3n6gXoin6bo
    {
        internal H23jUgN5V3n6gXoin6bo(iUOKeSRXTPUoRrmmZlf.Worksheet2 sheet)
        {
        }
    }
}
