/// <summary>
/// A facet of an XML schema element.
/// </summary>
internal enum ActionKind
{
    Label,
    MaxOccurs,
    MaxLength,
    MinOccurs,
    MinLength,
    Precision,
    Scale,
    Range,
    TotalDigits,
    FractionDigits,
    Pattern,
    Enumeration,
    No,
    MinInclusive,
    MaxInclusive,
    WhiteSpace,
}
