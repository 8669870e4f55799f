/*
 * Holds the text formatting parsed for a chart text element and writes it onto titles, data
 * labels, tick labels, display unit labels or a comment text body. That formatting covers
 * rotation, alignment, direction, a base FontState, optional rich-text runs, a linked source and a
 * hyperlink. Callers fill the fields or call SetText or SetSourceAndText first, then call the one
 * Apply method that matches the target. Several Apply methods pass the chart-wide FontState into
 * Format through ApplyChartFormat, then either apply Format to the target's font or turn each run
 * into a FontSetting whose start and length cover that run's slice of the joined text. Several
 * paths assign or adjust Format (creating it, setting bold or size) and call CopyFrom on the runs'
 * own FontState objects, so reusing one instance for a second target starts from that altered
 * state.
 */
using System;
using System.Collections;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Charts;
using App.CellFormatting;
using ChartRichTextRuns;
using ExtensionDataKeys;
using NrP9uiNuzJFROZhXdo0v;
using tI7KrWAu8oiGkpTAkfD;
using FontState = FontStateTracking.FontState;
using FontChange = FontStateTracking.FontChange;
using FeatureFlags = Resources2.FeatureFlags;
using RichTextFormatting;

namespace Charting.Formatting
{
    /// <summary>
    /// A new instance has both alignment flags set and Rotation at -1, so it leaves those
    /// properties of the target alone until a caller sets them.
    /// </summary>
    internal class ChartTextFormat
    {
        /// <summary>
        /// -1 means no rotation was given; each Apply method that handles rotation writes the angle
        /// only when it differs from -1.
        /// </summary>
        internal int Rotation;

        /// <summary>
        /// True until VerticalAlignment is assigned through its setter; while it is true, the Apply
        /// methods skip the target's vertical alignment.
        /// </summary>
        internal bool VerticalAlignmentIsDefault;

        /// <summary>
        /// Same rule for the horizontal value, except in ApplyToTextElement, which writes
        /// HorizontalAlignment whether or not it was ever set and so may write the constructor's
        /// Left.
        /// </summary>
        internal bool HorizontalAlignmentIsDefault;

        /// <summary>
        /// The constructor writes these backing fields directly so that its default values do not
        /// clear the IsDefault flags.
        /// </summary>
        private TextAlignmentType verticalAlignment;

        private TextAlignmentType horizontalAlignment;

        /// <summary>
        /// Base font for the element. When it is null, each Apply method either fills it (with a
        /// caller default or an empty FontState) or skips the font work, depending on the target.
        /// </summary>
        internal FontState Format;

        internal bool IsFormatEnabled;

        /// <summary>
        /// Rich-text runs, each a TextRun whose U9EZTWeIx holds the run's text and whose fvd holds
        /// the run's own FontState or null. Null means no explicit text was given.
        /// </summary>
        internal ArrayList Runs;

        internal TextDirectionType TextDirection;

        /// <summary>
        /// Only ApplyToTextElement reads this, storing it in the text body's property set.
        /// </summary>
        internal string Hyperlink;

        /// <summary>
        /// Written to the target only when non-null; ApplyToDataLabels also skips an empty string.
        /// </summary>
        internal string LinkedSource;

        public TextAlignmentType VerticalAlignment
        {
            get
            {
                return verticalAlignment;
            }
            set
            {
                verticalAlignment = value;
                // Assigning any value, even Top, the same value the constructor sets, marks the
                // alignment as explicit so the Apply methods will write it.
                VerticalAlignmentIsDefault = false;
            }
        }

        public TextAlignmentType HorizontalAlignment
        {
            get
            {
                return horizontalAlignment;
            }
            set
            {
                horizontalAlignment = value;
                // Same rule as the vertical setter: any assignment clears the default flag.
                HorizontalAlignmentIsDefault = false;
            }
        }

        /// <summary>
        /// Stores the link and, for non-null text, strips at most one leading '{' and one trailing
        /// '}' before making the text the single run. For example, "{Sales}" becomes "Sales", "{}"
        /// becomes an empty string, and "a}}" loses only its last brace. Null text still replaces
        /// LinkedSource but leaves Runs unchanged.
        /// </summary>
        internal void SetSourceAndText(string linkedSource, string text)
        {
            LinkedSource = linkedSource;
            if (text != null)
            {
                if (text.Length > 0 && text[0] == '{')
                {
                    text = text.Substring(1);
                }

                int length = text.Length;
                // Length is read after the leading strip, so a lone "{" or a lone "}" both end up
                // as an empty string.
                if (length > 0 && text[length - 1] == '}')
                {
                    text = text.Substring(0, length - 1);
                }

                SetText(text);
            }
        }

        /// <summary>
        /// Discards any earlier runs and keeps one run that holds the whole text. Null returns
        /// before Runs is touched, so existing runs survive.
        /// </summary>
        internal void SetText(string text)
        {
            if (text == null)
            {
                return;
            }

            TextRun run = new TextRun();
            run.U9EZTWeIx = text;
            Runs = new ArrayList();
            Runs.Add(run);
        }

        /// <summary>
        /// Calls Format.CopyFrom with the chart's stored FontState from ExtraData, passing a factor
        /// of 1.2 when scaled and 1.0 otherwise. Returns without change when the chart or its
        /// stored format is null. Format must already be non-null here, and every caller ensures
        /// that before calling.
        /// </summary>
        internal void ApplyChartFormat(Aspose.Cells.Charts.Chart chart, bool scaled)
        {
            if (chart == null)
            {
                return;
            }

            FontState chartFormat = chart.ExtraData.b1tLvhWHr;
            if (chartFormat == null)
            {
                return;
            }

            double scale = (!scaled) ? 1.0 : 1.2;
            Format.CopyFrom(chartFormat, scale);
        }

        /// <summary>
        /// Writes this format to a chart title when FeatureFlags.iew(24088) returns true. The chart
        /// format reaches Format through ApplyChartFormat only when Format already existed on
        /// entry.
        /// </summary>
        internal void ApplyToTitle(FontState defaultFormat, Title title, WorksheetCollection worksheets, bool scaled)
        {
            if (FeatureFlags.iew(24088))
            {
                if (Format == null)
                {
                    // Format now refers to the caller's defaultFormat object itself, and the chart
                    // format is not applied in this case.
                    Format = defaultFormat;
                }
                else if (Format != null)
                {
                    ApplyChartFormat(title.bso(), scaled);
                }

                if (Rotation != -1)
                {
                    title.RotationAngle = Rotation;
                }

                if (!VerticalAlignmentIsDefault)
                {
                    title.TextVerticalAlignment = VerticalAlignment;
                }

                if (!HorizontalAlignmentIsDefault)
                {
                    title.TextHorizontalAlignment = HorizontalAlignment;
                }

                // A null or empty Runs leaves the title text alone. One run is set as plain text
                // with its font written to title.Font, and several runs become FontSettings.
                if (Runs != null && Runs.Count > 0)
                {
                    if (Runs.Count == 1)
                    {
                        TextRun run = (TextRun)Runs[0];
                        FontState runFormat = run.fvd;
                        if (runFormat == null)
                        {
                            runFormat = Format;
                        }
                        else
                        {
                            // A run with its own format first receives Format's values through
                            // CopyFrom, and that run format is then applied; a run without one
                            // uses Format directly.
                            runFormat.CopyFrom(Format, 1.0);
                        }

                        Aspose.Cells.Font font = title.Font;
                        if (runFormat != null)
                        {
                            runFormat.ApplyAllToFont(font);
                        }

                        title.SetTextInternal(run.U9EZTWeIx);
                    }
                    else
                    {
                        // Clears any earlier runs on the title before rebuilding them.
                        title.SetTextRuns(new ArrayList());
                        StringBuilder stringBuilder = new StringBuilder();
                        // start is the offset of the next run in the joined text. For example,
                        // runs "Q1 " and "Sales" give FontSettings (0,3) and (3,5) and the text
                        // "Q1 Sales". Runs with null text are skipped and do not move start.
                        int start = 0;
                        for (int i = 0; i < Runs.Count; i++)
                        {
                            TextRun run2 = (TextRun)Runs[i];
                            if (run2.U9EZTWeIx != null)
                            {
                                int length = run2.U9EZTWeIx.Length;
                                FontSetting fontSetting = new FontSetting(start, length, worksheets, true);
                                FontState runFormat2 = run2.fvd;
                                if (runFormat2 == null)
                                {
                                    runFormat2 = Format;
                                }
                                else
                                {
                                    run2.fvd.CopyFrom(Format, 1.0);
                                }

                                // Each run gets a fresh Font that Title.axgZmM4Bx prepares from
                                // the chart returned by bso() and the scaled flag, before the
                                // run's format is applied to it.
                                Aspose.Cells.Font font2 = new Aspose.Cells.Font(worksheets, null, true);
                                Title.axgZmM4Bx(title.bso(), font2, scaled);
                                if (runFormat2 != null)
                                {
                                    runFormat2.ApplyToFont(font2);
                                }

                                fontSetting.SetFont(font2);
                                start += length;
                                stringBuilder.Append(run2.U9EZTWeIx);
                                title.GetOrCreateTextRuns().Add(fontSetting);
                            }
                        }

                        // The joined text matches the offsets recorded in the FontSettings above.
                        title.SetTextInternal(stringBuilder.ToString());
                    }
                }

                if (LinkedSource != null)
                {
                    title.LinkedSource = LinkedSource;
                }

                // TextDirection is always written, so the constructor's LeftToRight replaces the
                // title's direction when none was parsed.
                title.TextDirection = TextDirection;
            }
        }

        /// <summary>
        /// Title variant with default styling, active when FeatureFlags.iew(24092) returns true.
        /// Format is created if missing and receives the chart format. Unless already marked as
        /// changed, it becomes bold, and when scaled it is also set to 360 twips (18 pt).
        /// </summary>
        internal void ApplyToTitleWithDefaults(Title title, WorksheetCollection worksheets, bool scaled)
        {
            if (FeatureFlags.iew(24092))
            {
                if (Format == null)
                {
                    Format = new FontState();
                }

                ApplyChartFormat(title.bso(), scaled);
                // The IsChanged checks keep explicitly parsed size and bold values; only untouched
                // ones take these defaults.
                if (scaled && !Format.Changes.IsChanged(FontChange.Size))
                {
                    Format.SetSizeTwips(360);
                }

                if (!Format.Changes.IsChanged(FontChange.Bold))
                {
                    Format.SetBold(true);
                }

                // When bsp() is non-null, Format is applied to the title's Font object; otherwise
                // the title gets a font index built by EnumConverters.CreateFontIndex from Format.
                if (title.bsp() != null)
                {
                    Format.ApplyToFont(title.Font);
                }
                else
                {
                    title.SetFontIndex(EnumConverters.CreateFontIndex(Format, worksheets));
                }

                if (Rotation != -1)
                {
                    title.RotationAngle = Rotation;
                }

                if (!VerticalAlignmentIsDefault)
                {
                    title.TextVerticalAlignment = VerticalAlignment;
                }

                if (!HorizontalAlignmentIsDefault)
                {
                    title.TextHorizontalAlignment = HorizontalAlignment;
                }

                if (Runs != null && Runs.Count > 0)
                {
                    // Unlike ApplyToTitle, the single run's own format is applied as it is,
                    // without a CopyFrom from Format.
                    if (Runs.Count == 1)
                    {
                        TextRun run = (TextRun)Runs[0];
                        FontState runFormat = run.fvd;
                        if (runFormat == null)
                        {
                            runFormat = Format;
                        }

                        if (runFormat != null)
                        {
                            runFormat.ApplyToFont(title.Font);
                        }

                        title.SetTextInternal(run.U9EZTWeIx);
                    }
                    else
                    {
                        title.SetTextRuns(new ArrayList());
                        StringBuilder stringBuilder = new StringBuilder();
                        int start = 0;
                        for (int i = 0; i < Runs.Count; i++)
                        {
                            TextRun run2 = (TextRun)Runs[i];
                            if (run2.U9EZTWeIx != null)
                            {
                                int length = run2.U9EZTWeIx.Length;
                                FontSetting fontSetting = new FontSetting(start, length, worksheets, true);
                                // A run with its own format gets Format copied in and a new Font;
                                // other runs have Format applied to the FontSetting's existing
                                // Font. Offsets advance as in ApplyToTitle.
                                if (run2.fvd != null)
                                {
                                    run2.fvd.CopyFrom(Format, 1.0);
                                    Aspose.Cells.Font font = new Aspose.Cells.Font(worksheets, null, true);
                                    run2.fvd.ApplyToFont(font);
                                    fontSetting.SetFont(font);
                                }
                                else
                                {
                                    Format.ApplyToFont(fontSetting.Font);
                                }

                                start += length;
                                stringBuilder.Append(run2.U9EZTWeIx);
                                title.GetOrCreateTextRuns().Add(fontSetting);
                            }
                        }

                        title.SetTextInternal(stringBuilder.ToString());
                    }
                }

                if (LinkedSource != null)
                {
                    title.LinkedSource = LinkedSource;
                }

                title.TextDirection = TextDirection;
            }
        }

        /// <summary>
        /// Writes this format to data labels, and does nothing when FeatureFlags.iew(24096) returns
        /// true. When Format is null and the labels' parent is a ChartPoint, only the run text and
        /// run fonts are applied, and the method returns before rotation, alignment and direction.
        /// Otherwise a null Format becomes an empty FontState and the full path runs.
        /// </summary>
        internal void ApplyToDataLabels(Aspose.Cells.Charts.DataLabels dataLabels, WorksheetCollection worksheets)
        {
            if (FeatureFlags.iew(24096))
            {
                return;
            }

            // An empty LinkedSource is ignored here, unlike in the other Apply methods.
            if (LinkedSource != null && LinkedSource != "")
            {
                dataLabels.LinkedSource = LinkedSource;
            }

            if (Format == null)
            {
                if (dataLabels.GetParent() != null && dataLabels.GetParent() is ChartPoint)
                {
                    if (Runs != null)
                    {
                        // One run sets the text and turns off automatic text. Its font is applied
                        // only if the run has its own format, since Format is null on this path.
                        if (Runs.Count == 1)
                        {
                            TextRun run = (TextRun)Runs[0];
                            if (run.U9EZTWeIx != null)
                            {
                                dataLabels.SetText(run.U9EZTWeIx);
                                dataLabels.IsAutoText = false;
                                FontState runFormat = run.fvd;
                                if (runFormat != null)
                                {
                                    if (dataLabels.bsp() != null)
                                    {
                                        runFormat.ApplyToFont(dataLabels.Font);
                                    }
                                    else
                                    {
                                        dataLabels.SetFontIndex(EnumConverters.CreateFontIndex(runFormat, worksheets));
                                    }
                                }
                            }
                        }
                        else
                        {
                            dataLabels.SetTextRuns(new ArrayList());
                            StringBuilder stringBuilder = new StringBuilder();
                            int start = 0;
                            for (int i = 0; i < Runs.Count; i++)
                            {
                                TextRun run2 = (TextRun)Runs[i];
                                if (run2.U9EZTWeIx != null)
                                {
                                    int length = run2.U9EZTWeIx.Length;
                                    FontSetting fontSetting = new FontSetting(start, length, worksheets, true);
                                    if (run2.fvd != null)
                                    {
                                        Aspose.Cells.Font font = new Aspose.Cells.Font(worksheets, null, true);
                                        run2.fvd.ApplyToFont(font);
                                        fontSetting.SetFont(font);
                                    }

                                    start += length;
                                    stringBuilder.Append(run2.U9EZTWeIx);
                                    dataLabels.GetOrCreateTextRuns().Add(fontSetting);
                                }
                            }

                            // Automatic text is turned off only when the runs produced some text.
                            // An empty result, for example from an empty Runs list, still calls
                            // SetText with an empty string.
                            if (stringBuilder.Length > 0)
                            {
                                dataLabels.IsAutoText = false;
                            }

                            dataLabels.SetText(stringBuilder.ToString());
                        }
                    }

                    return;
                }

                Format = new FontState();
            }

            // Data labels always take the chart format with a factor of 1.0.
            ApplyChartFormat(dataLabels.bso(), false);
            if (Rotation != -1)
            {
                dataLabels.RotationAngle = Rotation;
            }

            if (!VerticalAlignmentIsDefault)
            {
                dataLabels.TextVerticalAlignment = VerticalAlignment;
            }

            if (!HorizontalAlignmentIsDefault)
            {
                dataLabels.TextHorizontalAlignment = HorizontalAlignment;
            }

            // No runs: only the font is written. One run: its text is set, with its own format or
            // else Format. Otherwise, including an empty list, Format sets the label font and each
            // run becomes a FontSetting, as for titles.
            if (Runs == null)
            {
                if (dataLabels.bsp() != null)
                {
                    Format.ApplyToFont(dataLabels.Font);
                }
                else
                {
                    dataLabels.SetFontIndex(EnumConverters.CreateFontIndex(Format, worksheets));
                }
            }
            else if (Runs.Count == 1)
            {
                TextRun run3 = (TextRun)Runs[0];
                if (run3.U9EZTWeIx != null)
                {
                    dataLabels.SetText(run3.U9EZTWeIx);
                    FontState runFormat2 = run3.fvd;
                    if (run3.fvd == null)
                    {
                        runFormat2 = Format;
                    }

                    if (runFormat2 != null)
                    {
                        if (dataLabels.bsp() != null)
                        {
                            runFormat2.ApplyToFont(dataLabels.Font);
                        }
                        else
                        {
                            dataLabels.SetFontIndex(EnumConverters.CreateFontIndex(runFormat2, worksheets));
                        }
                    }
                }
            }
            else
            {
                // The whole-label font comes from Format; the per-run FontSettings that follow
                // carry offsets into the joined text.
                if (dataLabels.bsp() != null)
                {
                    Format.ApplyToFont(dataLabels.Font);
                }
                else
                {
                    dataLabels.SetFontIndex(EnumConverters.CreateFontIndex(Format, worksheets));
                }

                dataLabels.SetTextRuns(new ArrayList());
                StringBuilder stringBuilder2 = new StringBuilder();
                int start2 = 0;
                for (int j = 0; j < Runs.Count; j++)
                {
                    TextRun run4 = (TextRun)Runs[j];
                    if (run4.U9EZTWeIx != null)
                    {
                        int length2 = run4.U9EZTWeIx.Length;
                        FontSetting fontSetting2 = new FontSetting(start2, length2, worksheets, true);
                        if (run4.fvd != null)
                        {
                            run4.fvd.CopyFrom(Format, 1.0);
                            Aspose.Cells.Font font2 = new Aspose.Cells.Font(worksheets, null, true);
                            run4.fvd.ApplyToFont(font2);
                            fontSetting2.SetFont(font2);
                        }
                        else
                        {
                            Format.ApplyToFont(fontSetting2.Font);
                        }

                        start2 += length2;
                        stringBuilder2.Append(run4.U9EZTWeIx);
                        dataLabels.GetOrCreateTextRuns().Add(fontSetting2);
                    }
                }

                dataLabels.SetText(stringBuilder2.ToString());
            }

            dataLabels.TextDirection = TextDirection;
        }

        /// <summary>
        /// Writes rotation, font and direction to tick labels with no feature flag check. Rotation
        /// goes through WS8uWVERy and the font index through method_2. The chart format is applied
        /// with a factor of 1.0, and only when Format is non-null. Runs, alignment and links are
        /// not used here.
        /// </summary>
        internal void ApplyToTickLabels(TickLabels tickLabels, Aspose.Cells.Charts.Chart chart, WorksheetCollection worksheets)
        {
            if (Rotation != -1)
            {
                tickLabels.WS8uWVERy(Rotation);
            }

            if (Format != null)
            {
                // ApplyChartFormat is called before CreateFontIndex, so the index is built from
                // Format after that call.
                ApplyChartFormat(chart, false);
                tickLabels.method_2(EnumConverters.CreateFontIndex(Format, worksheets));
            }

            tickLabels.TextDirection = TextDirection;
        }

        /// <summary>
        /// Appends this format's runs to a comment text body when FeatureFlags.iew(24100) returns
        /// true. The runs go after any existing body text, each with a FontSetting offset by that
        /// text's length. A run that lacks a font name may receive one chosen through the
        /// workbook's region settings.
        /// </summary>
        internal void ApplyToTextElement(CommentTextBody textBody, WorksheetCollection worksheets)
        {
            if (!FeatureFlags.iew(24100))
            {
                return;
            }

            textBody.SetHorizontalAlignment(HorizontalAlignment);
            if (Format != null)
            {
                textBody.SetFontIndex(EnumConverters.CreateFontIndex(Format, worksheets));
            }

            if (Runs != null)
            {
                // Creates the FontSetting list on first use so that the Add calls below have a
                // target.
                if (textBody.GetFontSettingList() == null)
                {
                    textBody.SetFontSettingList(new ArrayList());
                }

                StringBuilder stringBuilder = new StringBuilder();
                // Offsets start at the existing text's length. With body "Note: " (6 characters)
                // and runs "x" and "yz", the settings are (6,1) and (7,2) and the text becomes
                // "Note: xyz".
                int start = 0;
                if (textBody.GetBodyText() != null)
                {
                    start = textBody.GetBodyText().Length;
                }

                for (int i = 0; i < Runs.Count; i++)
                {
                    TextRun run = (TextRun)Runs[i];
                    if (run.U9EZTWeIx != null)
                    {
                        int length = run.U9EZTWeIx.Length;
                        FontSetting fontSetting = new FontSetting(start, length, worksheets, true);
                        Aspose.Cells.Font font = null;
                        if (run.fvd != null)
                        {
                            // A run without a font name is given one only when the body font has a
                            // name. With a nonzero workbook Region the name comes from
                            // GetRegionFontName; otherwise it comes from VuhPpv3is with the run's
                            // label and tooltip. In both cases useDefault is false only when the
                            // lowercased body font name equals a fixed FeatureFlags string, and a
                            // null result leaves the run's name unset.
                            if (run.fvd.GetFontName() == null && textBody.GetBodyFont().Name != null)
                            {
                                Workbook workbook = worksheets.GetWorkbook();
                                if (workbook.Settings.Region != 0)
                                {
                                    bool useDefault = true;
                                    if (textBody.GetBodyFont().Name.ToLower() == FeatureFlags.IUuZohKNx(659646))
                                    {
                                        useDefault = false;
                                    }

                                    string fontName = workbook.YQiVKI6EV.ouu8e7pcq.GetRegionFontName(workbook.Settings.Region, useDefault);
                                    if (fontName != null)
                                    {
                                        run.fvd.SetFontName(fontName);
                                    }
                                }
                                else
                                {
                                    bool useDefault2 = true;
                                    if (textBody.GetBodyFont().Name.ToLower() == FeatureFlags.IUuZohKNx(659660))
                                    {
                                        useDefault2 = false;
                                    }

                                    string fontName2 = workbook.YQiVKI6EV.ouu8e7pcq.VuhPpv3is(run.fvd.GetLabel(), run.fvd.GetTooltip(), useDefault2);
                                    if (fontName2 != null)
                                    {
                                        run.fvd.SetFontName(fontName2);
                                    }
                                }
                            }

                            // When the run's color is non-null and its method_2() returns true,
                            // the body font's StoredColor replaces it.
                            if (run.fvd.GetColor() != null && run.fvd.GetColor().method_2())
                            {
                                run.fvd.SetColor(textBody.GetBodyFont().StoredColor);
                            }

                            run.fvd.CopyFrom(Format, 1.0);
                            font = new Aspose.Cells.Font(worksheets, null, true);
                            run.fvd.ApplyToFont(font);
                            fontSetting.SetFont(font);
                        }
                        else if (Format != null)
                        {
                            // Without a run format, Format, when present, is applied to the
                            // FontSetting's own Font.
                            Format.ApplyToFont(fontSetting.Font);
                        }

                        start += length;
                        stringBuilder.Append(run.U9EZTWeIx);
                        textBody.GetFontSettingList().Add(fontSetting);
                        // With no base Format, the body font index comes from the font of the
                        // first list entry, and only when that entry had both text and its own
                        // format.
                        if (Format == null && i == 0 && font != null)
                        {
                            textBody.SetFontIndex(EnumConverters.FindOrAddFontIndex(font, worksheets));
                        }
                    }
                }

                // Existing body text and the new runs are joined so that the offsets computed
                // above match the final text.
                if (textBody.GetBodyText() != null)
                {
                    textBody.SetTextKeepingRuns(textBody.GetBodyText() + stringBuilder.ToString());
                }
                else
                {
                    textBody.SetTextKeepingRuns(stringBuilder.ToString());
                }
            }

            if (Hyperlink != null)
            {
                // The hyperlink is stored under ExtensionKey.Hyperlink in the body's property set
                // through tIpNrcHcq.
                textBody.GetBodyPropertySet().tIpNrcHcq(ExtensionKey.Hyperlink, Hyperlink);
            }
        }

        /// <summary>
        /// Writes this format to an axis display unit label when FeatureFlags.iew(24104) returns
        /// true. It sets the link through UoiZC7Fe9 and creates Format if missing, then applies the
        /// chart format with a factor of 1.0. Rotation, alignment, font and direction follow.
        /// </summary>
        internal void ApplyToDisplayUnitLabel(DisplayUnitLabel label, WorksheetCollection worksheets)
        {
            if (FeatureFlags.iew(24104))
            {
                if (LinkedSource != null)
                {
                    label.UoiZC7Fe9(LinkedSource);
                }

                if (Format == null)
                {
                    Format = new FontState();
                }

                ApplyChartFormat(label.bso(), false);
                if (Rotation != -1)
                {
                    label.RotationAngle = Rotation;
                }

                if (!VerticalAlignmentIsDefault)
                {
                    label.TextVerticalAlignment = VerticalAlignment;
                }

                if (!HorizontalAlignmentIsDefault)
                {
                    label.TextHorizontalAlignment = HorizontalAlignment;
                }

                if (Runs == null)
                {
                    if (label.bsp() != null)
                    {
                        Format.ApplyToFont(label.Font);
                    }
                    else
                    {
                        label.SetFontIndex(EnumConverters.CreateFontIndex(Format, worksheets));
                    }
                }
                else
                {
                    // Only the first run is used; its text becomes label.Text, and any further
                    // runs are ignored.
                    TextRun run = (TextRun)Runs[0];
                    if (run.U9EZTWeIx != null)
                    {
                        label.Text = run.U9EZTWeIx;
                        FontState runFormat = run.fvd;
                        if (run.fvd == null)
                        {
                            runFormat = Format;
                        }

                        if (runFormat != null)
                        {
                            if (label.bsp() != null)
                            {
                                runFormat.ApplyToFont(label.Font);
                            }
                            else
                            {
                                label.SetFontIndex(EnumConverters.CreateFontIndex(runFormat, worksheets));
                            }
                        }
                    }
                }

                label.TextDirection = TextDirection;
            }
        }

        /// <summary>
        /// Sets every default through fields rather than properties, so both IsDefault flags stay
        /// true and Rotation -1 marks no rotation to apply.
        /// </summary>
        public ChartTextFormat()
        {
            Rotation = -1;
            VerticalAlignmentIsDefault = true;
            HorizontalAlignmentIsDefault = true;
            verticalAlignment = TextAlignmentType.Top;
            horizontalAlignment = TextAlignmentType.Left;
            TextDirection = TextDirectionType.LeftToRight;
        }
    }
}
