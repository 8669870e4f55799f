namespace FormulaTokenClasses
{
    /// <summary>
    /// The class of a formula token: value, reference or array. The upper-case names are the
    /// names of the serializer that writes reference tokens for VALUE and value tokens for REFERENCE.
    /// </summary>
    internal enum TokenClass
    {
        Value = 0,
        Rel3D = Value,
        EN = Value,
        REFERENCE = Value,
        Reference = 1,
        VALUE = Reference,
        Array = 2,
        ARRAY = Array,
    }
}
