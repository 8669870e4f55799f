namespace ePg09Mdx9WkJ2CLd2jD
{
    /// <summary>
    /// Keeps the k smallest or largest numbers that it is given.
    /// </summary>
    internal class KthValueCollector
    {
        internal KthValueCollector(int count, bool descending)
        {
        }
    }
}
