/*
 * Gathers a number format's parse results while ParseToken runs. Literal text builds up in prefix;
 * FlushSegment ties it, as a segment, to the current length of the digit pattern in suffix.
 * CloseSection turns the pending segments and digit markers into offsets from a decimal position
 * and starts a new section. The accessor methods then return one array entry per closed section,
 * or null when nothing was recorded.
 */
using System;
using System.Collections;
using System.Text;

using ColorParsing;
using Resources2;
using TextPatternFormatting;

namespace PatternBuilding {
  internal class PatternBuilder {
    private FormatColorParser numberFormatInfo;
    /// <summary>
    /// sections and lengths hold pending segments and their pattern positions. roundWarningIndices
    /// holds pending markers. The other lists keep one entry per closed section.
    /// </summary>
    private ArrayList groups, fieldFormats, formatLengths, sections, upIndices, lengths, roundWarningIndices, roundWarningIndicesAfters;
    /// <summary>
    /// removeIndices collects the fill codes of all segments; fieldFormats holds its running count
    /// at each section close.
    /// </summary>
    private ArrayList downIndices, removeIndices;

    /// <summary>
    /// extraLength is the total literal length over all sections, and numberOfLengths is the
    /// pattern length at the last section close.
    /// </summary>
    private int extraLength, numberOfLengths;
    private int numberOfElements;
    private StringBuilder prefix, suffix;

    internal PatternBuilder(FormatColorParser language, StringBuilder prefix, StringBuilder suffix) {
      Runtime3.Bootstrap.Initialize();
      this.groups = new ArrayList();
      this.sections = new ArrayList();
      this.fieldFormats = new ArrayList();
      this.formatLengths = new ArrayList();
      this.lengths = new ArrayList();
      this.upIndices = new ArrayList();
      this.downIndices = new ArrayList();
      this.roundWarningIndices = new ArrayList();
      this.roundWarningIndicesAfters = new ArrayList();
      this.removeIndices = new ArrayList();

      this.numberFormatInfo = language;
      this.prefix = prefix;
      this.suffix = suffix;
    }

    /// <summary>
    /// An empty literal buffer adds nothing, so consecutive digits make no empty segments.
    /// </summary>
    internal void FlushSegment() {
      if (FeatureFlags.iew(4600)) {
        if (prefix.Length < 1) return;
        TextPatternSection format = new TextPatternSection(numberFormatInfo, prefix.ToString());
        prefix.Length = 0;
        numberOfElements += format.TotalLength();
        if (format.FillCodes() != null) {
          foreach (int fieldIndex in format.FillCodes()) removeIndices.Add(fieldIndex);
        }
        sections.Add(format);
        lengths.Add(suffix.Length);
      }
    }

    /// <summary>
    /// For downward sections offsets count leftward from the decimal position; for upward ones they
    /// count rightward.
    /// </summary>
    internal void CloseSection(bool down, int decimalPosition) {
      if (FeatureFlags.iew(4604)) {
        FlushSegment();
        downIndices.Add(down);
        formatLengths.Add(numberOfElements);
        extraLength += numberOfElements;
        numberOfElements = 0;
        fieldFormats.Add(removeIndices.Count);
        if (sections.Count > 0) {
          TextPatternSection[] format = new TextPatternSection[sections.Count];
          int[] group = new int[format.Length];
          for (int i = 0; i < format.Length; i++) {
            format[i] = (TextPatternSection) sections[i];
            // Example: downward, decimal position 5, segment at 2 gives 3; upward, decimal
            // position 0, segment at 4 gives 4.
            group[i] = ((int) (lengths[i]) - decimalPosition) * (down ? -1 : 1);
          }
          if (down) {
            // A segment that sits at the very start of a downward section, or at the very end of
            // an upward one, gets int.MaxValue so that it absorbs all overflow digits.
            if (group[0] == decimalPosition - numberOfLengths) group[0] = int.MaxValue;
          } else if (group[group.Length - 1] == suffix.Length - decimalPosition) group[group.Length - 1] = int.MaxValue;
          upIndices.Add(format);
          groups.Add(group);
          sections.Clear();
          lengths.Clear();
        } else {
          upIndices.Add(null);
          groups.Add(null);
        }
        if (roundWarningIndices.Count > 0) {
          int[] indices = new int[roundWarningIndices.Count];
          for (int i = 0; i < indices.Length; i++) {
            int index = (int) roundWarningIndices[i];
            if (index < 0) {
              index = -index - 1;
              // Negative markers are decoded, moved and re-encoded as -k-1, so they stay apart
              // from '0' markers; downward at decimal position 3, '?' at 0 gives -3.
              index = down ? decimalPosition - index - 1 : index - decimalPosition;
              index = -index - 1;
            } else index = down ? decimalPosition - index - 1 : index - decimalPosition;
            indices[i] = index;
          }
          roundWarningIndices.Clear();
          roundWarningIndicesAfters.Add(indices);
        } else roundWarningIndicesAfters.Add(null);
        // The next downward section measures its start from here.
        numberOfLengths = suffix.Length;
      }
    }

    internal void lRiZSsanM(bool down, int decimalPosition) {CloseSection(down, decimalPosition);}

    /// <summary>
    /// Example: with suffix length 2, '0' records 2 and '?' records -3, so a '?' at position 0 is
    /// still negative.
    /// </summary>
    internal void AddMarker(bool force) {
      if (force) {
        roundWarningIndices.Add(suffix.Length);
      } else {
        roundWarningIndices.Add(-suffix.Length - 1);
      }
    }

    #region Accessors

    internal StringBuilder SourceBuilder() {return prefix;}
    internal StringBuilder TargetBuilder() {return suffix;}
    /// <summary>
    /// The total literal length, which Render adds to the output buffer size.
    /// </summary>
    internal int TotalGroupCount() {return extraLength;}

    internal TextPatternSection[][] SegmentGroups() {
      if (upIndices.Count > 0) {
        TextPatternSection[][] infos = new TextPatternSection[upIndices.Count][];
        // Sections without literals stay null entries.
        for (int i = 0; i < infos.Length; i++) if (upIndices[i] != null) infos[i] = (TextPatternSection[]) upIndices[i];
        return infos;
      }
      return null;
    }
    internal int[][] OffsetGroups()  {
      if (upIndices.Count > 0) {
        int[][] infos = new int[groups.Count][];
        for (int i = 0; i < infos.Length; i++) if (groups[i] != null) infos[i] = (int[]) groups[i];
        return infos;
      }
      return null;
    }
    internal int[] StartValues() {
      if (upIndices.Count > 0) {
        int[] newRoundIndices = new int[formatLengths.Count];
        for (int i = 0; i < newRoundIndices.Length; i++) newRoundIndices[i] = (int) formatLengths[i];
        return newRoundIndices;
      }
      return null;
    }
    internal bool[] FlagValues() {
      if (upIndices.Count > 0) {
        bool[] newDownwards = new bool[downIndices.Count];
        for (int i = 0; i < newDownwards.Length; i++) newDownwards[i] = (bool) downIndices[i];
        return newDownwards;
      }
      return null;
    }
    /// <summary>
    /// Fill codes in section order; null when no segment had any.
    /// </summary>
    internal int[] SpecialIndexes() {
      if (removeIndices.Count > 0) {
        int[] newRemovedBonus = new int[removeIndices.Count];
        for (int i = 0; i < newRemovedBonus.Length; i++) newRemovedBonus[i] = (int) removeIndices[i];
        return newRemovedBonus;
      }
      return null;
    }
    /// <summary>
    /// Running fill-code counts per section, returned only when at least one fill code exists.
    /// </summary>
    internal int[] DigitIndexes() {
      if (removeIndices.Count > 0) {
        int[] newLengths = new int[fieldFormats.Count];
        for (int i = 0; i < newLengths.Length; i++) newLengths[i] = (int) fieldFormats[i];
        return newLengths;
      }
      return null;
    }
    internal int[][] ExtraGroups() {
      if (roundWarningIndicesAfters.Count > 0) {
        int[][] indices = new int[roundWarningIndicesAfters.Count][];
        for (int i = 0; i < indices.Length; i++) if (roundWarningIndicesAfters[i] != null) indices[i] = (int[]) roundWarningIndicesAfters[i];
        return indices;
      }
      return null;
    }
    #endregion
  }
}
