/*
 * Holds a list of style extension entries for style properties that the fixed cell-format bytes
 * cannot carry; each entry pairs an ExtensionPropertyType, kept in fcl, with a boxed value, kept
 * in hPNZtWh3q. FillFromStyle and XfRecord.BuildStyleRecords fill a list from a Style.
 * ApplyToStyle later walks the list in order and writes each value back onto a Style. GetRecord
 * and FindRecord cast every item to FillEntry. Nothing removes duplicates by type.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace CellStyleRecords
{
    /// <summary>
    /// The same property type can appear more than once; FindRecord returns the first one and
    /// ApplyToStyle lets the last one win.
    /// </summary>
    [DefaultMember("Item")]
    internal class StyleRecordList : CollectionBase
    {
        // Methods
        public void AppendList(StyleRecordList a) => base.InnerList.AddRange(a.InnerList);

        /// <summary>
        /// Returns the new entry's zero-based position, which is Count - 1 right after the add,
        /// e.g. 2 when the list already held two entries.
        /// </summary>
        public int AddRecord(StyleExtensionEntries.FillEntry a)
        {
            base.InnerList.Add(a);
            return (base.Count - 1);
        }

        /// <summary>
        /// Wraps the type and value in a new FillEntry and returns its index as AddRecord does. The
        /// value is stored as given, so its runtime type must match the cast ApplyToStyle uses for
        /// that type, e.g. CellColor for the color types.
        /// </summary>
        public int AddValue(StyleExtensionProperties.ExtensionPropertyType a, object b)
        {
            StyleExtensionEntries.FillEntry entry = new StyleExtensionEntries.FillEntry();
            entry.fcl = a;
            entry.hPNZtWh3q = b;
            base.InnerList.Add(entry);
            return (base.Count - 1);
        }

        /// <summary>
        /// An index outside 0..Count-1 throws from the inner list.
        /// </summary>
        [SpecialName]
        public StyleExtensionEntries.FillEntry GetRecord(int a) => (StyleExtensionEntries.FillEntry) base.InnerList[a];

        /// <summary>
        /// Scans linearly from the front and returns the first entry whose fcl equals the type, or
        /// null when none match or the list is empty.
        /// </summary>
        [SpecialName]
        public StyleExtensionEntries.FillEntry FindRecord(StyleExtensionProperties.ExtensionPropertyType a)
        {
            int index = 0;
            while (index < base.Count)
            {
                if (this.GetRecord(index).fcl == a)
                    return this.GetRecord(index);
                checked { ++index; }
            }
            return null;
        }

        /// <summary>
        /// A color counts as custom only when its kind is RGB and the workbook palette does not
        /// contain it; every other kind returns false, so FillFromStyle never adds an entry for
        /// such colors.
        /// </summary>
        internal bool IsCustomColor(WorksheetCollection a, App.Styling.CellColor b)
        {
            switch (b.Kind())
            {
                case ColorType.RGB:
                    return !a.GetPalette().ContainsColor(b.ToDrawingColor(a.GetWorkbook()));
            }
            return false;
        }

        /// <summary>
        /// Adds entries only for properties the style marks as modified that need extra storage:
        /// indents above 15 and custom colors. They are appended in a fixed order: indent, text
        /// color, fill, then the left, right, top, bottom and diagonal border colors.
        /// </summary>
        internal void FillFromStyle(Style a)
        {
            WorksheetCollection collection = a.GetWorksheets();
            // Indents up to 15 add nothing. For example, 20 adds an Indent entry holding the int
            // 20, which ApplyToStyle converts back with Convert.ToInt16.
            if (a.IsModified(StyleModifyFlag.Indent) && (a.IndentLevel > 15))
            {
                this.AddValue(StyleExtensionProperties.ExtensionPropertyType.Indent, a.IndentLevel);
            }
            if (a.IsModified(StyleModifyFlag.FontColor) && this.IsCustomColor(collection, a.Font.StoredColor))
            {
                this.AddValue(StyleExtensionProperties.ExtensionPropertyType.TextColor, a.Font.StoredColor);
            }
            // A gradient always adds a GradientFill entry built from the foreground and background
            // colors, and the else branch then skips the separate shading colors.
            if (a.IsGradient)
            {
                GradientFill fill = new GradientFill(null, null);
                fill.lYOSYE11G(GradientColorType.TwoColors, a.InternalForegroundColor, 0.0, a.InternalBackgroundColor, a.GetGradientStyle(), a.GetGradientVariant());
                this.AddValue(StyleExtensionProperties.ExtensionPropertyType.GradientFill, fill);
            }
            else if (a.IsModified(StyleModifyFlag.CellShading))
            {
                // Each shading color needs its own modified flag as well as the cell shading flag.
                if (a.IsModified(StyleModifyFlag.ForegroundColor) && this.IsCustomColor(collection, a.InternalForegroundColor))
                {
                    this.AddValue(StyleExtensionProperties.ExtensionPropertyType.ForegroundColor, a.InternalForegroundColor);
                }
                if (a.IsModified(StyleModifyFlag.BackgroundColor) && this.IsCustomColor(collection, a.InternalBackgroundColor))
                {
                    this.AddValue(StyleExtensionProperties.ExtensionPropertyType.BackgroundColor, a.InternalBackgroundColor);
                }
            }
            if (a.IsModified(StyleModifyFlag.Borders))
            {
                if (a.IsModified(StyleModifyFlag.LeftBorder) && this.IsCustomColor(collection, a.Borders[BorderType.LeftBorder].InternalColor))
                {
                    this.AddValue(StyleExtensionProperties.ExtensionPropertyType.LeftBorderColor, a.Borders[BorderType.LeftBorder].InternalColor);
                }
                if (a.IsModified(StyleModifyFlag.RightBorder) && this.IsCustomColor(collection, a.Borders[BorderType.RightBorder].InternalColor))
                {
                    this.AddValue(StyleExtensionProperties.ExtensionPropertyType.RightBorderColor, a.Borders[BorderType.RightBorder].InternalColor);
                }
                if (a.IsModified(StyleModifyFlag.TopBorder) && this.IsCustomColor(collection, a.Borders[BorderType.TopBorder].InternalColor))
                {
                    this.AddValue(StyleExtensionProperties.ExtensionPropertyType.TopBorderColor, a.Borders[BorderType.TopBorder].InternalColor);
                }
                if (a.IsModified(StyleModifyFlag.BottomBorder) && this.IsCustomColor(collection, a.Borders[BorderType.BottomBorder].InternalColor))
                {
                    this.AddValue(StyleExtensionProperties.ExtensionPropertyType.BottomBorderColor, a.Borders[BorderType.BottomBorder].InternalColor);
                }
                // The diagonal color comes from Borders.method_7 and is stored once for both
                // diagonal directions.
                if (a.IsModified(StyleModifyFlag.Diagonal) && this.IsCustomColor(collection, a.Borders.method_7()))
                {
                    this.AddValue(StyleExtensionProperties.ExtensionPropertyType.DiagonalBorderColor, a.Borders.method_7());
                }
            }
        }

        /// <summary>
        /// Applies entries in list order, so a later entry of the same type overwrites an earlier
        /// one. Returns true only when at least one TextColor or FontSuperSubScript entry was
        /// applied.
        /// </summary>
        internal bool ApplyToStyle(Style a)
        {
            bool flag = false;
            for (int index = 0; index < base.Count; index++)
            {
                StyleExtensionEntries.FillEntry entry = this.GetRecord(index);
                switch (entry.fcl)
                {
                    case StyleExtensionProperties.ExtensionPropertyType.ForegroundColor:
                        // Each color cast throws InvalidCastException if the stored value is not a
                        // CellColor.
                        a.InternalForegroundColor = (App.Styling.CellColor) entry.hPNZtWh3q;
                        break;

                    case StyleExtensionProperties.ExtensionPropertyType.BackgroundColor:
                        a.InternalBackgroundColor = (App.Styling.CellColor) entry.hPNZtWh3q;
                        break;

                    case StyleExtensionProperties.ExtensionPropertyType.GradientFill:
                    {
                        GradientFill fill = (GradientFill) entry.hPNZtWh3q;
                        // The gradient entry writes itself onto the style through jNxurbDbS, given
                        // the style and its workbook.
                        fill.jNxurbDbS(a, a.GetWorksheets().GetWorkbook());
                        break;
                    }
                    case StyleExtensionProperties.ExtensionPropertyType.TopBorderColor:
                        a.Borders[BorderType.TopBorder].InternalColor = (App.Styling.CellColor) entry.hPNZtWh3q;
                        break;

                    case StyleExtensionProperties.ExtensionPropertyType.BottomBorderColor:
                        a.Borders[BorderType.BottomBorder].InternalColor = (App.Styling.CellColor) entry.hPNZtWh3q;
                        break;

                    case StyleExtensionProperties.ExtensionPropertyType.LeftBorderColor:
                        a.Borders[BorderType.LeftBorder].InternalColor = (App.Styling.CellColor) entry.hPNZtWh3q;
                        break;

                    case StyleExtensionProperties.ExtensionPropertyType.RightBorderColor:
                        a.Borders[BorderType.RightBorder].InternalColor = (App.Styling.CellColor) entry.hPNZtWh3q;
                        break;

                    case StyleExtensionProperties.ExtensionPropertyType.DiagonalBorderColor:
                        // The single diagonal color goes to both DiagonalDown and DiagonalUp,
                        // matching how FillFromStyle stores it once.
                        a.Borders[BorderType.DiagonalDown].InternalColor = (App.Styling.CellColor) entry.hPNZtWh3q;
                        a.Borders[BorderType.DiagonalUp].InternalColor = (App.Styling.CellColor) entry.hPNZtWh3q;
                        break;

                    case StyleExtensionProperties.ExtensionPropertyType.TextColor:
                        flag = true;
                        a.Font.StoredColor = (App.Styling.CellColor) entry.hPNZtWh3q;
                        break;

                    case StyleExtensionProperties.ExtensionPropertyType.FontSuperSubScript:
                        flag = true;
                        // 1 sets superscript and 2 sets subscript. Any other int changes nothing,
                        // yet flag is already true. A boxed value that is not an int throws on the
                        // unbox.
                        switch (((int) entry.hPNZtWh3q))
                        {
                            case 1:
                                a.Font.SetScriptPosition(FontScriptPositions.ScriptPosition.Superscript);
                                break;

                            case 2:
                                a.Font.SetScriptPosition(FontScriptPositions.ScriptPosition.Subscript);
                                break;
                        }
                        break;

                    case StyleExtensionProperties.ExtensionPropertyType.Indent:
                        // Convert.ToInt16 accepts both the int from FillFromStyle and the short
                        // from XfRecord.BuildStyleRecords; a value above 32767 throws
                        // OverflowException.
                        a.IndentLevel = Convert.ToInt16(entry.hPNZtWh3q);
                        break;

                    // Types with no case here are skipped.
                    default:
                        break;
                }
            }
            return flag;
        }
    }
}
