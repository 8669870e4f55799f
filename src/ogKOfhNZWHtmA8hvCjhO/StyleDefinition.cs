namespace ogKOfhNZWHtmA8hvCjhO
{
    /// <summary>
    /// A style that a style reader reads.
    /// </summary>
    internal class StyleDefinition
    {
    }
}
