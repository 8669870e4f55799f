namespace FormatTokenKinds
{
    /// <summary>
    /// The kind of a token: an element of a number format code, or a schema facet of an XML map.
    /// </summary>
    internal enum ActionKind
    {
        Str,
        TextValue,
        Numeral,
        NumberReference,
        Currency,
        Fraction,
        Exponent,
        Colour,
        DateYears,
        DateMonths,
        DateDays,
        DateWeekDay,
        DateHours,
        DateMinutes,
        DateSeconds,
        DateMeridian,
        SetProperty,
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
}
