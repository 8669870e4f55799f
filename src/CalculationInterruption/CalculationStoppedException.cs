using System;

namespace CalculationInterruption
{
    /// <summary>
    /// Thrown when a calculation is stopped.
    /// </summary>
    internal class CalculationStoppedException : Exception
    {
    }
}
