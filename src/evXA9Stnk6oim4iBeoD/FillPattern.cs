namespace evXA9Stnk6oim4iBeoD
{
    /// <summary>
    /// The pattern that fills a line.
    /// </summary>
    internal enum FillPattern
    {
        None
    }
}
