using System.Collections;

namespace Aspose.Cells
{
    /// <summary>
    /// Calculates the functions that the engine does not know, for the caller that hands it in.
    /// </summary>
    public interface ICustomFunction
    {
        /// <summary>
        /// The value of the function functionName for the evaluated arguments paramsList. The
        /// context list holds, in order, the workbook, the worksheet, the cell, the argument
        /// values and the areas the arguments refer to. A string that spells an error value is
        /// taken as that error.
        /// </summary>
        object CalculateCustomFunction(string functionName, ArrayList paramsList, ArrayList contextObjects);
    }
}
