namespace Aspose.Cells
{
    /// <summary>
    /// Calculates the functions that the engine does not know, for the caller that hands it in.
    /// </summary>
    public interface ICustomFunction
    {
    }
}
