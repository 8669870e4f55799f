namespace QhaEBINDuwJeGnGl7Ofj
{
    /// <summary>
    /// Writes the drawing records of a worksheet's shapes.
    /// </summary>
    internal class itrYAHNDZNdM0cLskPtL
    {
    }
}
