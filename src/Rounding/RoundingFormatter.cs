/*
 * Number formatter that rounds with Math.Round, so 2.5 gives 2 and 3.5 gives 4. It leaves rendered
 * characters as they are and parses the format token by token before closing one final upward
 * section.
 */
using System;

using ColorParsing;
using NumberFormatters;
using PatternBuilding;

namespace Rounding {
  internal class RoundingFormatter: NumberFormatterBase {
    internal RoundingFormatter(FormatColorParser language, string format): base(language, format) {Runtime3.Bootstrap.Initialize();}
    protected override double Round(double number) {return Math.Round(number);}
    protected override char[] Transform(char[] value, int[] noSpecialIndices, int[] noSpecialLengths) {return value;}
    protected override void ParseInto(char[] format, int start, int length, PatternBuilder data) {
      // -1 marks "no decimal point yet", so the first '.' closes the integer section in
      // ParseToken.
      FormatSettings.SetDecimalPlaces(-1);
      while (start < length) {
        start = ParseToken(format, start, length, data);
      }
      // The remaining pattern is closed as an upward section measured from position 0.
      data.CloseSection(false, 0);
    }
  }
}
