using System;

namespace Aspose.Cells
{
    /// <summary>
    /// The exception the engine throws, with the kind of its failure.
    /// </summary>
    public class CellsException : Exception
    {
        /// <summary>
        /// The message tells what failed; the code says of which kind.
        /// </summary>
        public CellsException(ExceptionType code, string message) : base(message)
        {
            Code = code;
        }

        public ExceptionType Code { get; }
    }
}
