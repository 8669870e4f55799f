namespace ex
{
    /// <summary>
    /// The kind of a parsed element of a number format code.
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
    }
}
