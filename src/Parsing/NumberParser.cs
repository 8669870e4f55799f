/*
 * Parses one culture-formatted numeric string into a double and, at the same time, builds a format
 * pattern describing how the text was written. ParseObject first strips a sign, an opening
 * parenthesis and currency symbols from the front. It then strips spaces, a closing parenthesis,
 * currency and percent from the back, and reads the digits in between using the scanner's
 * separator matches. The StringBuilder and ParseResult are shared fields reset on each call, so
 * GetResult and GetFormat reflect only the most recent parse. ParseExponent writes into the same
 * builder and signals failure by emptying it.
 */
using System;
using System.Globalization;
using System.Text;

using Aspose.Cells;

using L40VJE4TDZ60EloFDsw;
using FormatSymbols;
using DateTimeParsing;
using CalendarData;
using NumberSymbolScanning;
using Resources2;
using Runtime3;

namespace Parsing;

internal class NumberParser : ICustomParser
{
  /// <summary>
  /// Accumulates the pattern in order: prefix text, digit placeholders and separators, exponent
  /// part, then suffix text.
  /// </summary>
  private StringBuilder builder;
  private ParseResult result;
  private CultureInfo culture;
  private NumberFormatSymbols symbols;
  private NumberSettings settings;
  private NumberScanner scanner;

  internal NumberParser(CultureInfo culture, NumberFormatSymbols symbols, NumberSettings settings)
  {
    Bootstrap.Initialize();
    this.builder = new StringBuilder(50);
    this.result = new ParseResult();
    this.culture = culture;
    this.symbols = symbols;
    this.settings = settings;
    // A scanner supplied through settings takes precedence; otherwise a CultureTokenMatcher is
    // built from the same culture and symbols.
    this.scanner = settings.Scanner;
    if (this.scanner == null)
      this.scanner = new CultureTokenMatcher(culture, symbols);
  }

  public object ParseObject(string value)
  {
    // Both shared objects are reset before the empty check, so null or empty input also leaves a
    // reset result behind.
    this.builder.Length = 0;
    this.result.O2ONKxWjY();
    if (value == null || value == "")
      return (object) null;
    char[] chars = value.ToCharArray();
    int index = 0;
    int end = chars.Length;
    bool negative = false;
    bool parenthesized = false;
    while (index < end)
    {
      // A single '(' is allowed only before any '-', and '-' only once and never after '('; a
      // repeat returns null. '-' is not copied into the pattern because the sign is applied to the
      // value at the end.
      switch (chars[index])
      {
        case '(':
          if (parenthesized || negative || !this.settings.AllowParentheses)
            return (object) null;
          parenthesized = true;
          this.builder.Append('(');
          ++index;
          continue;
        case ' ':
          this.builder.Append(' ');
          ++index;
          continue;
        case '-':
          if (parenthesized || negative)
            return (object) null;
          negative = true;
          ++index;
          continue;
      }
      if (this.result.method_5() != null)
        break;
      int currencyLength = this.scanner.MatchCurrencySymbol(chars, index, false);
      if (currencyLength <= 0)
        break;
      // A currency symbol that runs to the end of the input leaves no digits, so it is rejected.
      if (index + currencyLength >= chars.Length)
        return (object) null;
      this.result.SetCurrencySymbol(new string(chars, index, currencyLength));
      this.builder.Append(chars, index, currencyLength);
      index += currencyLength;
    }
    bool closed = false;
    int percentIndex = -1;
    while (end > index)
    {
      // Scans backwards. percentIndex records the position just past the percent text so the
      // suffix can be rebuilt later. At most one percent is taken, and a match reaching into the
      // leading part returns null.
      switch (chars[end - 1])
      {
        case ' ':
          --end;
          continue;
        case ')':
          if (!parenthesized || closed)
            return (object) null;
          closed = true;
          --end;
          continue;
      }
      if (percentIndex > -1 || this.result.method_5() != null)
        break;
      int trailingCurrencyLength = this.scanner.MatchCurrencySymbol(chars, end - 1, true);
      if (trailingCurrencyLength > 0)
      {
        end -= trailingCurrencyLength;
        if (end <= index)
          return (object) null;
        this.result.SetCurrencySymbol(new string(chars, end, trailingCurrencyLength));
        continue;
      }
      int percentLength = this.scanner.MatchPercentSymbol(chars, end - 1, true);
      if (percentLength <= 0)
        break;
      percentIndex = end;
      end -= percentLength;
      if (end <= index)
        return (object) null;
      this.result.SetPercentText(new string(chars, end, percentLength));
    }
    if (index >= end)
      return (object) null;
    // formatStart marks where the prefix ends; later checks compare the builder length against it
    // to tell whether any placeholder has been added.
    int formatStart = this.builder.Length;
    bool leadingZero;
    // A lone '0' sets leadingZero but adds no placeholder; when more characters follow, every
    // leading zero becomes a '0' placeholder.
    if (leadingZero = chars[index] == '0')
    {
      ++index;
      if (index < end)
      {
        this.builder.Append('0');
        while (chars[index] == '0')
        {
          this.builder.Append('0');
          ++index;
          if (index == end)
            break;
        }
      }
    }
    double number = 0.0;
    bool hasExponent = false;
    if (index < end)
    {
      int groupIndex = -1;
      while (index < end)
      {
        char ch = chars[index];
        if (ch >= '0' && ch <= '9')
        {
          // Digits accumulate as an integer, so number < 0.1 later means no nonzero integer digit
          // has been read yet.
          number = number * 10.0 + (double) (ch - 48);
          if (leadingZero && groupIndex < 0)
            this.builder.Append('0');
          ++index;
          continue;
        }
        // The date-separator match serves as the decimal point here and ends the integer loop.
        int decimalLength = this.scanner.MatchDateSeparator(chars, index);
        if (decimalLength > 0)
        {
          if (groupIndex > -1)
          {
            if (index - groupIndex != 4)
              return (object) null;
            groupIndex = -1;
          }
          index += decimalLength;
          if (this.builder.Length > formatStart)
            this.builder.Append('.');
          else if (formatStart > 0 || end < chars.Length || index == end || !leadingZero && number < 0.1)
            this.builder.Append(FeatureFlags.IUuZohKNx(164136));
          break;
        }
        // Without a leading zero, a group separator or 'E' before any nonzero digit makes the text
        // invalid.
        if (!leadingZero && number < 0.1)
          return (object) null;
        int groupLength = this.scanner.MatchTimeSeparator(chars, index);
        if (groupLength > 0)
        {
          // Only the first group separator writes the grouping pattern; later ones are only
          // checked for spacing.
          if (groupIndex < 0)
          {
            if (!leadingZero && (this.builder.Length < 1 || this.builder[this.builder.Length - 1] != '#'))
              this.builder.Append('#');
            this.builder.Append(',');
            if (leadingZero)
              this.builder.Append(FeatureFlags.IUuZohKNx(164104));
            else
              this.builder.Append(FeatureFlags.IUuZohKNx(164114));
          }
          else
          {
            if (index - groupIndex != 4)
              return (object) null;
            if (leadingZero)
              this.builder.Append(FeatureFlags.IUuZohKNx(164124));
          }
          groupIndex = index;
          index += groupLength;
          continue;
        }
        if (groupIndex > -1)
        {
          if (index - groupIndex != 4)
            return (object) null;
          groupIndex = -1;
        }
        if (ch != 'E' && ch != 'e')
          return (object) null;
        // ParseExponent consumes the rest of the input, and an emptied builder afterwards means it
        // failed.
        if (this.builder.Length == formatStart)
          this.builder.Append(FeatureFlags.IUuZohKNx(164144));
        number = this.ParseExponent(chars, index, end, number);
        if (this.builder.Length == 0)
          return (object) null;
        hasExponent = true;
        index = end;
        break;
      }
      // Each group must hold exactly three digits: with a one-character separator at groupIndex,
      // 1<sep>234 ends with index - groupIndex = 4.
      if (groupIndex > -1 && index - groupIndex != 4)
        return (object) null;
      if (index >= end)
      {
        // Without a decimal part, a zero value is accepted only when the text began with '0' or
        // had an exponent.
        if (!leadingZero && !hasExponent && number < 0.1)
          return (object) null;
      }
      else
      {
        int fractionStart = index;
        double fraction = 0.0;
        while (index < end && chars[index] >= '0' && chars[index] <= '9')
        {
          fraction = fraction * 10.0 + (double) (chars[index] - 48);
          ++index;
        }
        if (index < end)
        {
          if (!leadingZero && number < 0.1 && fractionStart == index)
            return (object) null;
          char exponentChar = chars[index];
          if (exponentChar != 'E' && exponentChar != 'e')
            return (object) null;
          if (this.builder.Length == formatStart)
            this.builder.Append(FeatureFlags.IUuZohKNx(164150));
          // The fraction placeholder is '0' when the last fraction digit is zero, otherwise '#',
          // repeated once per fraction digit.
          char digitChar = chars[index - 1] == '0' ? '0' : '#';
          for (int count = index - fractionStart; count > 0; --count)
            this.builder.Append(digitChar);
          // For example, fraction digits 25 give 25 / 10^2 = 0.25, which is added to the integer
          // part.
          number += fraction / Math.Pow(10.0, (double) (index - fractionStart));
          number = this.ParseExponent(chars, index, end, number);
          if (this.builder.Length == 0)
            return (object) null;
          hasExponent = true;
          index = end;
        }
        else
        {
          number += fraction / Math.Pow(10.0, (double) (index - fractionStart));
          // A fraction enters the pattern only if a pattern already exists or the text ends in
          // '0'. With no prefix or suffix, 1.25 leaves the builder empty, so no format is stored,
          // while 1.50 gets two '0' fraction placeholders.
          if (this.builder.Length > 0 || chars[index - 1] == '0')
          {
            if (this.builder.Length == formatStart)
              this.builder.Append(FeatureFlags.IUuZohKNx(164158));
            char fractionChar = chars[index - 1] == '0' ? '0' : '#';
            for (int count = index - fractionStart; count > 0; --count)
              this.builder.Append(fractionChar);
          }
        }
      }
    }
    // Trailing text trimmed earlier (spaces, ')', currency, percent) is copied verbatim after at
    // least one digit placeholder.
    if (end < chars.Length)
    {
      if (this.builder.Length == formatStart)
        this.builder.Append('0');
      int suffixIndex = end;
      end = chars.Length;
      if (percentIndex > -1)
      {
        // A percent sign scales the value, so 50% becomes 0.5.
        number /= 100.0;
        if (hasExponent)
          end = percentIndex - this.result.method_7().Length;
      }
      while (suffixIndex < end)
      {
        this.builder.Append(chars[suffixIndex]);
        ++suffixIndex;
      }
      if (end < chars.Length && percentIndex < chars.Length)
      {
        int tailIndex = percentIndex;
        for (end = chars.Length; tailIndex < end; ++tailIndex)
          this.builder.Append(chars[tailIndex]);
      }
    }
    // A pattern is stored only when something was written; a prefix alone still gets a '0'
    // placeholder.
    if (this.builder.Length > 0)
    {
      if (this.builder.Length == formatStart)
        this.builder.Append('0');
      this.result.UtCu8LIJ4(this.builder.ToString());
      // For parenthesized input, two strings are removed from the builder, a further string and
      // the first stored pattern are appended, and this combined text replaces the stored pattern.
      if (parenthesized)
      {
        this.builder.Replace(FeatureFlags.IUuZohKNx(164166), "");
        this.builder.Replace(FeatureFlags.IUuZohKNx(164172), "");
        this.builder.Append(FeatureFlags.IUuZohKNx(164178));
        this.builder.Append(this.result.method_3());
        this.result.UtCu8LIJ4(this.builder.ToString());
      }
    }
    // '(' and '-' both yield a negative value; they never occur together because the leading pass
    // rejects that.
    if (negative || parenthesized)
      number = -number;
    this.result.SetValue(CellValueType.IsNumeric, (object) number);
    return (object) number;
  }

  /// <summary>
  /// The same result object is reset and overwritten by the next ParseObject call.
  /// </summary>
  internal ParseResult GetResult() => this.result;

  /// <summary>
  /// Reads the exponent after the 'E' at start up to end, appends its pattern and returns number
  /// scaled by ten to that power. On a missing exponent, a sign with no digits, a non-digit or an
  /// out-of-range value, it empties the builder and returns number unchanged.
  /// </summary>
  private double ParseExponent(char[] chars, int start, int end, double number)
  {
    this.builder.Append(FeatureFlags.IUuZohKNx(164184));
    int index = start + 1;
    if (index == end)
    {
      this.builder.Length = 0;
      return number;
    }
    bool isZero = number == 0.0;
    bool negativeExponent = false;
    switch (chars[index])
    {
      case '+':
      case '-':
        negativeExponent = chars[index] == '-';
        ++index;
        if (index == end)
        {
          this.builder.Length = 0;
          return number;
        }
        break;
    }
    bool leadingZero = chars[index] == '0';
    int exponent = 0;
    int limit = -1;
    int magnitude = 0;
    while (index < end)
    {
      char ch = chars[index];
      if (ch < '0' || ch > '9')
      {
        this.builder.Length = 0;
        return number;
      }
      if (leadingZero)
        this.builder.Append('0');
      exponent = exponent * 10 + (int) (ch - 48);
      // The limit is set once, at the first digit, from the mantissa's power of ten, so the result
      // stays near double's range. For example, 12.5 has magnitude 1, so a positive exponent may
      // reach 306. Checking after each digit also keeps the int from overflowing.
      if (limit < 0)
      {
        if (isZero)
          limit = negativeExponent ? 307 : 309;
        else
        {
          magnitude = (int) Math.Floor(Math.Log10(number));
          limit = negativeExponent ? 309 + magnitude : 307 - magnitude;
        }
      }
      if (exponent > limit)
      {
        this.builder.Length = 0;
        return number;
      }
      ++index;
    }
    if (!leadingZero)
      this.builder.Append(FeatureFlags.IUuZohKNx(164192));
    if (isZero)
      return number;
    // Past 309 or 307 the scaling is split by normalizing the mantissa first. For 0.05E309, 10^309
    // alone would be infinity, but 0.05 / 10^-2 = 5 times 10^307 gives 5E307.
    if (negativeExponent)
      return exponent > 309 ? number / Math.Pow(10.0, (double) magnitude) * Math.Pow(10.0, (double) (magnitude - exponent)) : number * Math.Pow(10.0, (double) -exponent);
    return exponent > 307 ? number / Math.Pow(10.0, (double) magnitude) * Math.Pow(10.0, (double) (magnitude + exponent)) : number * Math.Pow(10.0, (double) exponent);
  }

  public string GetFormat() => this.result.method_3();
}
