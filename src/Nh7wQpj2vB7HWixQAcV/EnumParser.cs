namespace Nh7wQpj2vB7HWixQAcV
{
    /// <summary>
    /// Converts pivot table enumerations to and from their XML names.
    /// </summary>
    internal static class EnumParser
    {
    }
}
