namespace vJRccS7c4jfT36PaMSI
{
    /// <summary>
    /// The kinds of value a cell holds.
    /// </summary>
    internal enum CellValueType2
    {
        Empty,
        Number,
        String,
        Text,
        Boolean,
        Logical,
        Error,
        SyaKbTnBk,
        VUfxRM0r7,
        VhSDad2jo,
        otl17MnSw,
        v4wlURNTZ
    }
}
