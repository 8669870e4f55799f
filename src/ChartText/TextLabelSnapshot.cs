using RichTextFormatting;
using ExtensionDataSets;
using RichTextStrings;
namespace ChartText {

/// <summary>
/// Captures a chart or text-box label's alignment, direction, font, text and runs so they can be
/// read apart from the source object.
/// </summary>
internal class TextLabelSnapshot {

internal Aspose.Cells.TextAlignmentType HorizontalAlignment;
internal Aspose.Cells.TextDirectionType Direction;
internal Aspose.Cells.Font Font;
internal string Text;
internal System.Collections.ArrayList Items;
internal Aspose.Cells.Workbook Workbook;
internal bool HasLinkedCell;
internal ExtensionDataSet Source;

internal static TextLabelSnapshot FromTitle(Aspose.Cells.Charts.Title title, Aspose.Cells.Workbook workbook) {
TextLabelSnapshot snapshot = new TextLabelSnapshot();
snapshot.HorizontalAlignment = title.TextHorizontalAlignment;
snapshot.Direction = title.TextDirection;
// Font is copied only when the title has explicit settings or a font index; otherwise it stays
// null.
if (title.GetFontSettings() != null || title.GetFontIndex() != -1) {
snapshot.Font = title.Font;
}
snapshot.Text = title.Text;
// Runs are normalized against the text length only when both exist, so Items stays null for plain
// or empty labels.
if (title.GetTextRuns() != null && title.Text != null) {
RichString.RunListNormalizer.cnsZcMBPg(title.GetTextRuns(), title.Text.Length, title.Font, true);
snapshot.Items = title.GetTextRuns();
}
snapshot.Workbook = workbook;
return snapshot;
}

internal static TextLabelSnapshot FromDataLabels(Aspose.Cells.Charts.DataLabels labels, Aspose.Cells.Workbook workbook) {
TextLabelSnapshot snapshot = new TextLabelSnapshot();
snapshot.HorizontalAlignment = labels.TextHorizontalAlignment;
snapshot.Direction = labels.TextDirection;
// Either an assigned font index or explicit font settings makes the font worth copying.
if (labels.GetFontIndex() != -1) {
snapshot.Font = labels.Font;
}
else if (labels.GetFontSettings() != null) {
snapshot.Font = labels.Font;
}
snapshot.Text = labels.GetText();
if (labels.GetTextRuns() != null && labels.GetText() != null) {
RichString.RunListNormalizer.cnsZcMBPg(labels.GetTextRuns(), labels.GetText().Length, labels.Font, true);
snapshot.Items = labels.GetTextRuns();
}
snapshot.Workbook = workbook;
return snapshot;
}

internal static TextLabelSnapshot FromShapeData(CommentTextBody body, Aspose.Cells.Workbook workbook) {
TextLabelSnapshot snapshot = new TextLabelSnapshot();
snapshot.HorizontalAlignment = body.GetHorizontalAlignment();
snapshot.Font = body.GetFont();
snapshot.Text = body.GetText();
// Runs are always copied to Items, but are normalized only when present.
if (body.GetRuns() != null) {
body.NormalizeRuns();
}
snapshot.Items = body.GetRuns();
snapshot.Workbook = workbook;
snapshot.Source = body.ExtensionData;
return snapshot;
}

internal static TextLabelSnapshot FromTextBox(Aspose.Cells.Drawing.TextBox textBox, Aspose.Cells.Workbook workbook) {
// Reuses the shape-data path and adds only the linked-cell flag.
TextLabelSnapshot snapshot = FromShapeData(textBox.GetTextBody(), workbook);
if (textBox.LinkedCell != null) {
snapshot.HasLinkedCell = true;
}
return snapshot;
}

/// <summary>
/// Display unit labels carry no text runs, so Items stays null.
/// </summary>
internal static TextLabelSnapshot FromDisplayUnitLabel(Aspose.Cells.Charts.DisplayUnitLabel label, Aspose.Cells.Workbook workbook) {
TextLabelSnapshot snapshot = new TextLabelSnapshot();
snapshot.HorizontalAlignment = label.TextHorizontalAlignment;
snapshot.Direction = label.TextDirection;
if (label.GetFontIndex() != -1) {
snapshot.Font = label.Font;
}
snapshot.Text = label.Text;
snapshot.Workbook = workbook;
return snapshot;
}

/// <summary>
/// Defaults used when a source does not override them: left aligned, left to right.
/// </summary>
public TextLabelSnapshot() {
this.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
this.Direction = Aspose.Cells.TextDirectionType.LeftToRight;
}
}
}
