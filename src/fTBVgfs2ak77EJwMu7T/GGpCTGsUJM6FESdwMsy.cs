namespace fTBVgfs2ak77EJwMu7T
{
    /// <summary>
    /// An embedded package of a sheet part.
    /// </summary>
    internal class GGpCTGsUJM6FESdwMsy
    {
    }
}
