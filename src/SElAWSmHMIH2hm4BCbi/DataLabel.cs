namespace SElAWSmHMIH2hm4BCbi
{
    /// <summary>
    /// The data label settings of a series or of one point.
    /// </summary>
    internal class DataLabel
    {
    }
}
