using System;

namespace ih
{
    /// <summary>
    /// Thrown when a calculation is stopped.
    /// </summary>
    internal class JIZ6Yb9S9UV62jrv7uG : Exception
    {
    }
}
