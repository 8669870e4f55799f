namespace ErrorBarKinds
{
    /// <summary>
    /// How the length of an error bar is given: by a value per point, by one fixed amount, or by a
    /// percentage of each point's value. The renderers name each kind in more than one way.
    /// </summary>
    internal enum ErrorBarKind
    {
        Custom,
        FixedValue,
        Percentage,
        Lognormal = Custom,
        Pixel = Custom,
        VariableSize = Custom,
        Fixed = FixedValue,
        Constant = FixedValue,
        ConstantSize = FixedValue,
        Ordinary = FixedValue,
        Percent = Percentage,
        Normal = Percentage
    }
}
