/*
 * Reads a culture's number symbols once, in the constructor, and stores them in read-only fields
 * that accessor methods hand back unchanged. Symbols that are used as single characters keep only
 * their first character and fall back to a fixed default when the culture string is null or empty.
 * The others are kept as whole strings. The culture's date separator is also cached, for formats
 * that place a '/'.
 */
using System;
using System.Globalization;

using DateOrderPatterns;

namespace FormatSymbols {
  internal class NumberFormatSymbols {
    private readonly CultureInfo culture;
    /// <summary>Caches the decimal numeric character.</summary>
    private readonly char decimalSeparator;
    /// <summary>Caches the group separation numeric character.</summary>
    private readonly char groupSeparator;
    private readonly DateOrderPattern symbols;
    /// <summary>Caches the percentage numeric character.</summary>
    private readonly char percentSign;
    /// <summary>Caches the permille numeric character.</summary>
    private readonly char perMilleSign;
    /// <summary>
    /// Holds the culture's date separator, not a number symbol; only method_5 returns it.
    /// </summary>
    private readonly string reservedText;
    private readonly string positiveSign;
    private readonly string negativeSign;
    private readonly string exponentSymbol;
    private readonly string infinitySymbol;
    private readonly string nanSymbol;

    private readonly bool enabled;

    /// <summary>
    /// Takes the symbols of the culture's number and date formats.
    /// </summary>
    internal NumberFormatSymbols(CultureInfo culture) {
      this.culture = culture;
      NumberFormatInfo numbers = culture.NumberFormat;
      // Only the first character survives, so a multi-character separator is cut to one; for
      // example "٫x" gives '٫', and an empty string gives '.'.
      decimalSeparator = FirstCharOrDefault(numbers.NumberDecimalSeparator, '.');
      groupSeparator = FirstCharOrDefault(numbers.NumberGroupSeparator, ',');
      percentSign = FirstCharOrDefault(numbers.PercentSymbol, '%');
      perMilleSign = FirstCharOrDefault(numbers.PerMilleSymbol, '\u2030');
      reservedText = culture.DateTimeFormat.DateSeparator;
      positiveSign = numbers.PositiveSign;
      negativeSign = numbers.NegativeSign;
      // The exponent text is fixed to "E" whatever the culture says.
      exponentSymbol = "E";
      infinitySymbol = numbers.PositiveInfinitySymbol;
      nanSymbol = numbers.NaNSymbol;
      enabled = true;
    }

    /// <summary>
    /// Returns value[0] for any non-empty string and defaultValue for null or "".
    /// </summary>
    private char FirstCharOrDefault(string value, char defaultValue) {
      if (value != null && value.Length > 0) return value[0];
      return defaultValue;
    }
    /// <summary>
    /// Splits on each character of separator, not on the whole string; for example "a-b/c" with
    /// "-/" gives {"a","b","c"}. A null or empty value or separator gives an empty array.
    /// </summary>
    private string[] SplitValues(string value, string separator) {
      if (value == null || value.Length < 1 || separator == null || separator.Length < 1) return new string[0];
      return value.Split(separator.ToCharArray());
    }

    #region Accessors

    public char DecimalSeparator() {return decimalSeparator;}
    public char GroupSeparator() {return groupSeparator;}
    public DateOrderPattern Symbols() {return symbols;}
    public char PercentSign() {return percentSign;}
    public char PerMilleSign() {return perMilleSign;}
    public string PositiveSign() {return positiveSign;}
    public string NegativeSign() {return negativeSign;}
    public string ExponentSymbol() {return exponentSymbol;}
    public string InfinitySymbol() {return infinitySymbol;}
    public string NanSymbol() {return nanSymbol;}
    public bool IsEnabled() {return enabled;}
    /// <summary>
    /// Returns the same character as DecimalSeparator.
    /// </summary>
    internal char method_2() {return decimalSeparator;}
    /// <summary>The separator of the parts of a date, put where a format has '/'.</summary>
    internal string method_5() {return reservedText;}
    #endregion
  }
}
