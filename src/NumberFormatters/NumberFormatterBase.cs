/*
 * Base of the number formatters; it formats a value in two steps. ParseCharacters must run first:
 * it has the subclass's ParseInto split the format into a digit pattern, where each digit becomes
 * '#', and literal segments tied to digit positions. The digit pattern is handed to a
 * ScientificFormatter. FormatValue lets that formatter produce digits, then Render reworks them.
 * Render calls the subclass Transform, pads digits required by '0' or '?' markers, and splices the
 * literal segments back at their digit offsets. It then strips the '\0' placeholders made for '?'
 * and records their positions as flags on the result.
 */
using System;
using System.Text;

using ColorParsing;
using NumberSectionFormatting;
using NumberFormatCultures;
using FormatResultKinds;
using PatternBuilding;
using Resources2;
using NumberFormatting.Pattern;
using rQWsD5KdDZZ9H5vc8T8;
using TextPatternFormatting;
using NumberFormatting.Symbols;

namespace NumberFormatters {
  internal abstract class NumberFormatterBase: FormatterBase {
    /// <summary>
    /// Culture decimal and group characters, filled by ApplySymbols from the parser's culture
    /// before parsing.
    /// </summary>
    private char decimalChar, groupChar;
    private ScientificFormatter fractionFormat;
    /// <summary>
    /// Per section, the literal segments to splice in. The int arrays below are indexed the same
    /// way, one entry per section.
    /// </summary>
    private TextPatternSection[][] formats;
    private int[][] groups;
    private bool[] downwards;
    /// <summary>
    /// Per section, the total literal length (roundLimits) and, in roundWarningIndices, the marker
    /// offsets from the decimal position; a negative offset k stands for a '?' at -k-1.
    /// </summary>
    private int[] roundLimits;
    private int[][] roundWarningIndices;
    /// <summary>
    /// extraLength counts '?' markers, zeroLength counts '0' markers, and lengthBonus is the total
    /// literal length to insert.
    /// </summary>
    private int extraLength, lengthBonus, zeroLength;
    private int[] removedBonus;
    private int[] formatPositions;
    /// <summary>
    /// Section boundaries in the rendered text (formats.Length+1 entries) and, in rounded, how many
    /// leading characters of each section to skip.
    /// </summary>
    private int[] roundOffsets, rounded;

    protected abstract char[] Transform(char[] value, int[] noSpecialIndices, int[] noSpecialLengths);
    protected abstract void ParseInto(char[] format, int start, int length, PatternBuilder data);

    internal NumberFormatterBase(FormatColorParser language, string format): base(language, format) {Runtime3.Bootstrap.Initialize();}
    protected char DecimalSeparator() {return decimalChar;}
    /// <summary>
    /// The scientific formatter writes its digits into field first; Render then reads them back and
    /// replaces them with the final text.
    /// </summary>
    internal override void FormatValue(FormatContext value, double number, FormatResult field) {
      fractionFormat.FormatValue(value, number, field);
      Render(field.GetLiteralChars(), value, field);
    }

    /// <summary>
    /// Formats the specified value.
    /// </summary>
    internal void Render(char[] value, FormatContext number, FormatResult field) {
      if (FeatureFlags.iew(4588)) return;
      // Only the outer bounds are set here: section 0 starts at 0 and skips a leading '-', and the
      // last boundary is the text length.
      roundOffsets[0] = 0;
      if (value.Length > 0 && value[0] == '-') rounded[0] = 1; else rounded[0] = 0;
      roundOffsets[roundOffsets.Length - 1] = value.Length;
      rounded[rounded.Length - 1] = 0;
      value = Transform(value, roundOffsets, rounded);

      char roundWarningChar = '\0';
      int roundWarningIndicesSize = 0;
      int[] roundWarningIndicesTemp = null;
      // There is room for each '?' placeholder plus, with grouping, group separators that may
      // become placeholders too; extraLength 4 and zeroLength 0 give 4+1+3/3 = 6 slots.
      if (extraLength > 0) roundWarningIndicesTemp = new int[FormatSettings.UsesGrouping() ? extraLength + 1 + (extraLength + zeroLength - 1) / 3 : extraLength];
      char[] temp = null;
      int tempIndex = 0;
      int groupDone = 0;
      int length;
      // Padding is done only when the format had '0' or '?' markers; temp stays null until some
      // section needs padding.
      if (extraLength + zeroLength > 0) {
        int[] tempOffsets = null;
        for (int i = 0; i < roundWarningIndices.Length; i++) {
          int[] infos = roundWarningIndices[i];
          if (infos != null) {
            // start skips the sign so that length counts only the digits this section produced.
            int start = roundOffsets[i] + rounded[i];
            int end = roundOffsets[i + 1];
            length = end - start;
            // Downward sections hold integer digits. Their markers are stored from the farthest
            // left, so the first offsets are the ones that go beyond the produced digits.
            if (downwards[i]) {
              int groupDoneTemp = infos.Length - 1;
              // Scans from the nearest marker outward and stops at the first offset the digits do
              // not reach. Entries 0..groupDoneTemp then all need padding; for "00#" and one
              // digit, offsets [2,1] give groupDoneTemp 1, which makes "001".
              for (; groupDoneTemp > -1; groupDoneTemp--) {
                int pos = infos[groupDoneTemp];
                if (pos < 0) pos = -pos - 1;
                if (pos >= length) break;
              }
              // No marker goes beyond the produced digits, so the section is left as it is.
              if (groupDoneTemp < 0) continue;
              if (temp == null) {
                // temp is sized for every possible pad character and group separator, so later
                // sections never need to grow it.
                temp = new char[value.Length + (FormatSettings.UsesGrouping() ? extraLength + zeroLength + 1 + (extraLength + zeroLength - 1) / 3 : extraLength + zeroLength)];
                Array.Copy(value, 0, temp, 0, start);
                tempIndex = start;
                tempOffsets = new int[roundOffsets.Length];
                Array.Copy(roundOffsets, 0, tempOffsets, 0, roundOffsets.Length);
              } else {
                Array.Copy(value, groupDone, temp, tempIndex, start - groupDone);
                tempIndex += start - groupDone;
              }
              groupDone = start;
              int groupSepCount = 0;
              int groupSepCleaned = 0;
              // Counts the digits in the existing leading group, up to the first group character,
              // so that the padding continues three-digit grouping.
              if (FormatSettings.UsesGrouping()) {
                int check = groupDone + groupSepCleaned;
                for (; check < end; check++) {
                  if (value[check] == groupChar) break;
                  else if (value[check] >= '0' && value[check] <= '9') {
                    groupSepCleaned++;
                    if (groupSepCleaned > 2) {
                      groupSepCount = 1;
                      groupSepCleaned = 0;
                      break;
                    }
                  }
                }
                // Example: one existing digit "5" and three pads (groupDoneTemp 2) give cleaned 1
                // and one separator, so the loop below writes "0,00" before "5" and makes "0,005".
                groupSepCount += (groupDoneTemp + groupSepCleaned) / 3;
              }
              // Later sections move right by the pads and separators inserted here.
              for (int k = i + 1; k < roundOffsets.Length; k++) tempOffsets[k] += groupDoneTemp + 1 + groupSepCount;
              for (int j = 0; j <= groupDoneTemp; j++) {
                if (infos[j] < 0) {
                  // A '?' position gets the '\0' placeholder and its index is kept so it can be
                  // removed later; a '0' position gets a real '0'.
                  temp[tempIndex] = roundWarningChar;
                  roundWarningIndicesTemp[roundWarningIndicesSize] = tempIndex;
                  roundWarningIndicesSize++;
                } else temp[tempIndex] = '0';
                tempIndex++;
                if (FormatSettings.UsesGrouping() && groupSepCount > 0 && (groupDoneTemp - j + groupSepCleaned) % 3 == 0) {
                  // A separator next to a '?' pad also becomes a placeholder, so it disappears
                  // together with the pad.
                  if (infos[j] < 0) {
                    temp[tempIndex] = roundWarningChar;
                    roundWarningIndicesTemp[roundWarningIndicesSize] = tempIndex;
                    roundWarningIndicesSize++;
                  } else temp[tempIndex] = groupChar;
                  tempIndex++;
                  groupSepCount--;
                }
              }
              Array.Copy(value, groupDone, temp, tempIndex, length);
              groupDone = end;
              tempIndex += length;
            } else {
              // Upward sections are padded after their digits. The offsets rise, so the first one
              // the digits do not reach starts the padding; for offsets [0,1,2] and one digit, two
              // pads are appended.
              int j = 0;
              for (; j < infos.Length; j++) {
                int pos = infos[j];
                if (pos < 0) pos = -pos - 1;
                if (pos >= length) break;
              }
              if (j == infos.Length) continue;
              if (temp == null) {
                temp = new char[value.Length + extraLength + zeroLength];
                Array.Copy(value, 0, temp, 0, end);
                tempIndex = end;
                tempOffsets = new int[roundOffsets.Length];
                Array.Copy(roundOffsets, 0, tempOffsets, 0, roundOffsets.Length);
              } else {
                length = end - groupDone;
                Array.Copy(value, groupDone, temp, tempIndex, length);
                tempIndex += length;
              }
              groupDone = end;
              // j briefly holds the pad count so later offsets can be shifted, and is then
              // restored to the first index to pad.
              j = infos.Length - j;
              for (int k = i + 1; k < roundOffsets.Length; k++) tempOffsets[k] += j;
              j = infos.Length - j;
              for (; j < infos.Length; j++) {
                if (infos[j] < 0) {
                  temp[tempIndex] = roundWarningChar;
                  roundWarningIndicesTemp[roundWarningIndicesSize] = tempIndex;
                  roundWarningIndicesSize++;
                } else temp[tempIndex] = '0';
                tempIndex++;
              }
            }
          }
        }
        // Copies the tail after the last padded section and trims temp to the length actually
        // written.
        if (temp != null) {
          Array.Copy(value, groupDone, temp, tempIndex, value.Length - groupDone);
          tempIndex += value.Length - groupDone;
          value = new char[tempIndex];
          Array.Copy(temp, 0, value, 0, tempIndex);
          roundOffsets = tempOffsets;
        }
      }
      // Placeholder indices are sorted so that the splicing and removal passes can walk them in
      // increasing order.
      if (roundWarningIndicesSize > 0) Array.Sort(roundWarningIndicesTemp, 0, roundWarningIndicesSize);
      // Splicing pass: it runs when literals or fill-code entries exist, and temp grows by the
      // total literal length.
      if (lengthBonus > 0 || removedBonus != null) {
        temp = new char[value.Length + lengthBonus];
        // Gives the result the fill-code entries whose positions SetShiftCount fills in below, by
        // index.
        if (removedBonus != null) field.SetDigits(removedBonus);
        int formatPositionIndex = 0;
        tempIndex = 0;
        groupDone = 0;
        for (int i = 0; i < formats.Length; i++) if (formats[i] != null) {
          int start = roundOffsets[i] + rounded[i];
          int end = roundOffsets[i + 1];
          length = start - groupDone;
          if (length > 0) {
            Array.Copy(value, groupDone, temp, tempIndex, length);
            groupDone = start;
            tempIndex += length;
          }

          // A downward section is filled right to left. tempIndex first jumps to where the section
          // will end once its literals are in.
          if (downwards[i]) {
            // The fill-code index counts down from the last entry of this section, because
            // literals are written last to first.
            if (formatPositions != null) formatPositionIndex = formatPositions[i] - 1;
            tempIndex += roundLimits[i] + end - start;
            groupDone = end;
            for (int j = formats[i].Length - 1; j > -1; j--) {
              // groups holds the digit count between this literal and the next one. int.MaxValue
              // lets the literal at the section start take all remaining digits to its right.
              length = Math.Min(groupDone - start, groups[i][j]);
              if (length > 0) {
                tempIndex -= length;
                groupDone -= length;
                Array.Copy(value, groupDone, temp, tempIndex, length);
              }
              // Each literal is evaluated against the formatting context. It returns its
              // characters and the positions of its fill codes, which become absolute positions in
              // temp.
              FormatResult fieldFormat = formats[i][j].Evaluate(number, TypeCode.Double, 0.0);
              char[] sign = fieldFormat.GetLiteralChars();
              if (sign != null) {
                tempIndex -= sign.Length;
                Array.Copy(sign, 0, temp, tempIndex, sign.Length);
                // Placeholders at or after this literal move right by its length, so that their
                // indices point into temp.
                if (roundWarningIndicesSize > 0) {
                  int o = 0;
                  for (; o < roundWarningIndicesSize; o++) if (roundWarningIndicesTemp[o] >= groupDone) break;
                  for (; o < roundWarningIndicesSize; o++) {
                    roundWarningIndicesTemp[o] += sign.Length;
                  }
                }
              }
              length = fieldFormat.GetDigitCount();
              if (length > 0) {
                for (int k = length - 1; k > -1; k--) {
                  field.SetShiftCount(formatPositionIndex, tempIndex + fieldFormat.GetShiftCount(k));
                  formatPositionIndex--;
                }
              }
            }
            // Digits left over to the left of the first literal come before it.
            length = groupDone - start;
            if (length > 0) {
              tempIndex -= length;
              groupDone -= length;
              Array.Copy(value, groupDone, temp, tempIndex, length);
            }
            // Moves back past the section just filled so that copying resumes at its end.
            tempIndex += roundLimits[i] + end - start;
            groupDone = end;
            if (formatPositions != null) formatPositionIndex = formatPositions[i];
          } else {
            // Upward sections are filled left to right: up to groups[i][j] digits, then the
            // literal.
            for (int j = 0; j < formats[i].Length; j++) {
              length = Math.Min(end - groupDone, groups[i][j]);
              if (length > 0) {
                Array.Copy(value, groupDone, temp, tempIndex, length);
                tempIndex += length;
                groupDone += length;
              }
              FormatResult fieldFormat = formats[i][j].Evaluate(number, TypeCode.Double, 0.0);
              length = fieldFormat.GetDigitCount();
              if (length > 0) {
                for (int k = 0; k < length; k++) {
                  field.SetShiftCount(formatPositionIndex, tempIndex + fieldFormat.GetShiftCount(k));
                  formatPositionIndex++;
                }
              }
              char[] sign = fieldFormat.GetLiteralChars();
              if (sign != null) {
                Array.Copy(sign, 0, temp, tempIndex, sign.Length);
                tempIndex += sign.Length;
                if (roundWarningIndicesSize > 0) {
                  int o = 0;
                  for (; o < roundWarningIndicesSize; o++) if (roundWarningIndicesTemp[o] >= groupDone) break;
                  for (; o < roundWarningIndicesSize; o++) {
                    roundWarningIndicesTemp[o] += sign.Length;
                  }
                }
              }
            }
          }
        }
        // Copies whatever follows the last section, such as a suffix outside every section.
        length = value.Length - groupDone;
        Array.Copy(value, groupDone, temp, tempIndex, length);
        value = temp;
      }

      // Removal pass: each '\0' placeholder is dropped, and its final position, less the number of
      // placeholders removed before it, is stored as a flag entry.
      if (roundWarningIndicesSize > 0) {
        temp = new char[value.Length - roundWarningIndicesSize];
        if (removedBonus != null) {
          int[] newRemovedBonus = new int[roundWarningIndicesSize + removedBonus.Length];
          field.SetDigits(newRemovedBonus);
          int removedBonusIndex = 0;
          int roundWarningIndex = 0;
          groupDone = 0;
          tempIndex = 0;
          int warningIndicesIndex = 0;
          while (warningIndicesIndex < roundWarningIndicesSize) {
            // Merges the existing fill-code entries and the new placeholder flags in position
            // order. Entries before the current placeholder move left by the number of
            // placeholders already removed.
            while (roundWarningIndex < removedBonus.Length) {
              newRemovedBonus[removedBonusIndex] = removedBonus[roundWarningIndex];
              int newPositionIndex = field.GetShiftCount(removedBonusIndex);
              if (newPositionIndex > roundWarningIndicesTemp[warningIndicesIndex]) break;
              field.SetShiftCount(removedBonusIndex, newPositionIndex - warningIndicesIndex);
              removedBonusIndex++;
              roundWarningIndex++;
            }
            length = roundWarningIndicesTemp[warningIndicesIndex] - groupDone;
            Array.Copy(value, groupDone, temp, tempIndex, length);
            tempIndex += length;
            groupDone += length + 1;
            newRemovedBonus[removedBonusIndex] = FormatResult.MakeFlag(false, roundWarningIndicesTemp[warningIndicesIndex] - warningIndicesIndex, number.method_3());
            removedBonusIndex++;
            warningIndicesIndex++;
          }

          // Entries after the last placeholder move left by the full placeholder count.
          while (roundWarningIndex < removedBonus.Length) {
            newRemovedBonus[removedBonusIndex] = removedBonus[roundWarningIndex];
            field.SetShiftCount(removedBonusIndex, field.GetShiftCount(removedBonusIndex) - roundWarningIndicesSize);
            removedBonusIndex++;
            roundWarningIndex++;
          }
          length = value.Length - groupDone;
          Array.Copy(value, groupDone, temp, tempIndex, length);
        } else {
          int[] newRemovedBonus = new int[roundWarningIndicesSize];
          field.SetDigits(newRemovedBonus);
          groupDone = 0;
          tempIndex = 0;
          for (int i = 0; i < roundWarningIndicesSize; i++) {
            length = roundWarningIndicesTemp[i] - groupDone;
            Array.Copy(value, groupDone, temp, tempIndex, length);
            tempIndex += length;
            groupDone += length + 1;

            newRemovedBonus[i] = FormatResult.MakeFlag(false, roundWarningIndicesTemp[i] - i, number.method_3());
          }
          length = value.Length - groupDone;
          Array.Copy(value, groupDone, temp, tempIndex, length);
        }
        value = temp;
      }
      field.SetLiteral(FormatKind.Number, value);
    }

    /// <summary>
    /// Runs before any formatting and builds every array that Render indexes.
    /// </summary>
    protected override void ParseCharacters(char[] format, int start, int length) {
      if (FeatureFlags.iew(4592)) return;
      ApplySymbols(formatReader.GetPalette());
      // prefix first receives the preprocessed format and is then cleared and reused as the
      // literal buffer for PatternBuilder.
      StringBuilder prefix = new StringBuilder(length - start);
      UtCu8LIJ4(format, start, length, prefix);
      format = prefix.ToString().ToCharArray();
      prefix.Length = 0;
      start = 0;
      length = format.Length;
      StringBuilder suffix = new StringBuilder(length - 0);
      PatternBuilder data = new PatternBuilder(formatReader, prefix, suffix);
      ParseInto(format, 0, length, data);
      // Converts the builder's lists to arrays. When no section closed, formats is null and Render
      // skips all section work.
      formats = data.SegmentGroups();
      if (formats != null) {
        groups = data.OffsetGroups();
        roundLimits = data.StartValues();
        lengthBonus = data.TotalGroupCount();
        downwards = data.FlagValues();
        removedBonus = data.SpecialIndexes();
        formatPositions = data.DigitIndexes();
        roundWarningIndices = data.ExtraGroups();
        for (int i = 0; i < groups.Length; i++) {
          int[] groupLength = groups[i];
          if (groupLength != null) {
            // Turns cumulative offsets into per-literal digit counts. Downward [3,1] becomes
            // [2,1], meaning 2 digits between the literals and 1 before the point; upward [1,3]
            // becomes [1,2].
            if (downwards[i]) {
              for (int j = 1; j < groupLength.Length; j++) {
                groupLength[j - 1] -= groupLength[j];
              }
            } else {
              for (int j = groupLength.Length - 1; j > 0; j--) {
                groupLength[j] -= groupLength[j - 1];
              }
            }
          }
        }
        if (roundWarningIndices != null) {
          extraLength = 0;
          zeroLength = 0;
          // Counts '?' markers (negative) apart from '0' markers, because only '?' pads need
          // placeholder slots.
          for (int i = 0; i < roundWarningIndices.Length; i++) {
            if (roundWarningIndices[i] != null) {
              foreach (int pos in roundWarningIndices[i]) {
                if (pos < 0) extraLength++;
                else zeroLength++;
              }
            }
          }
        }
        roundOffsets = new int[formats.Length + 1];
        rounded = new int[roundOffsets.Length];
      }
      // The scientific formatter receives only the '#'-based digit pattern, even when no section
      // was closed.
      fractionFormat = new ScientificFormatter(formatReader, suffix.ToString());
    }


    /// <summary>
    /// Evaluates the current format options then formatting and escape characters.
    /// </summary>
    protected int ParseToken(char[] text, int start, int length, PatternBuilder data) {
      // Handles one format character and returns the index of the next one to parse.
      if (FeatureFlags.iew(4596)) return ++start;
      switch (text[start]) {
      case '0':
        // The marker is recorded before '#' is appended, so it holds this digit's position;
        // flushing first anchors any pending literal just before the digit.
        data.AddMarker(true);
        data.FlushSegment();
        data.TargetBuilder().Append('#');
        break;
      case '#':
        data.FlushSegment();
        data.TargetBuilder().Append(text[start]);
        break;
      case '.':
        // Only the first '.' ends the integer section, as a downward section anchored at the
        // current pattern length.
        if (FormatSettings.GetDecimalPlaces() < 0) {
          // Sets the decimal point position.
          data.CloseSection(true, data.TargetBuilder().Length);
          FormatSettings.SetDecimalPlaces(data.TargetBuilder().Length);

          // Make the dot part of the suffix number.
          data.TargetBuilder().Append('.');
        }
        else {
          // If a decimal point has already occurred, insert the decimal character in its place.
          data.SourceBuilder().Append(decimalChar);
        }
        break;
      case ',':
        // Formats the group character to be part of the number. 
        if (FormatSettings.GetDecimalPlaces() < 0) {
          data.TargetBuilder().Append(',');
        } else {
          data.SourceBuilder().Append(',');
        }
        break;
      case '[':
        // Color tags are parsed by the color parser, which returns the index just after the tag.
        return formatReader.ParseColorTag(text, start, length, data.SourceBuilder(), false);
      case '?':
        // '?' gives a negative marker, so its pad becomes a removable placeholder instead of '0'.
        data.AddMarker(false);
        data.FlushSegment();
        data.TargetBuilder().Append('#');
        break;
      default:
        return ParseDefault(text, start, length, data.SourceBuilder());
      }

      return ++start;
    }

    /// <summary>
    /// Must run before parsing, because ParseToken inserts decimalChar and Render compares against
    /// groupChar.
    /// </summary>
    protected void ApplySymbols(NumberFormatCulture language) {
      decimalChar = language.method_4().DecimalSeparator();
      groupChar = language.method_4().GroupSeparator();
    }
  }
}
