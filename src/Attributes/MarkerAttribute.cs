using System;

namespace Attributes
{
    /// <summary>
    /// Marks a member of the engine; it carries no behaviour.
    /// </summary>
    internal sealed class MarkerAttribute : Attribute
    {
        internal MarkerAttribute(bool value)
        {
        }
    }
}
