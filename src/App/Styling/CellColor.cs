/*
 * Stores a spreadsheet cell colour as a kind code, a 24-bit value and an optional list of colour
 * modifiers. It resolves that colour into a System.Drawing.Color, a packed RGB integer or a
 * palette index. The kind sits in the low four bits of a flag byte and decides how the stored
 * value is read: as an RGB value, a theme slot, a palette index, or nothing for the two automatic
 * kinds. Resolution goes ToDrawingColor, then ToArgbValue, then GetBgrValue, and the palette
 * searches start from that chain. The comparison methods come in pairs whose results are exact
 * negations of each other. The tint accessors switch between a plain Tint modifier and a
 * LumMod/LumOff pattern depending on the flag's 0x10 bit.
 */
using System;
using System.Drawing;
using Aspose.Cells.Charts;
using Gradients;
using ColorModifiers;
using DrawingUnitConstants;

namespace App.Styling
{
    internal class CellColor
    {
        /// <summary>
        /// Only the low 24 bits are read anywhere; SetColor keeps the high byte unchanged when it
        /// replaces the value.
        /// </summary>
        uint colorValue;
        /// <summary>
        /// Bits 0-3 hold the kind code (0 automatic, 1 RGB, 2 theme, 3 indexed, 4 automatic index,
        /// any other code reads as automatic); bit 0x10 is the tint-pattern flag tested by HasTint.
        /// </summary>
        byte flags;
        /// <summary>
        /// May be null; every reader treats null and an empty collection alike.
        /// </summary>
        ColorTransformCollection tints;
        /// <summary>
        /// A new instance has value 0 and kind code 0, so it reads as Automatic until SetColor is
        /// called.
        /// </summary>
        internal CellColor(bool hasTint)
        {
            SetHasTint(hasTint);
        }
        /// <summary>
        /// Indexed and automatic-index colours already carry their palette index, so they return
        /// the stored value with found left true. Other colours are searched by value. Entries 8-63
        /// are tried before 0-7, so when a colour appears in both ranges the higher index wins.
        /// </summary>
        internal int FindPaletteIndex(Aspose.Cells.WorksheetCollection worksheets, int defaultIndex, out bool found)
        {
            found = true;
            switch (Kind())
            {
                case Aspose.Cells.ColorType.Automatic: return defaultIndex;
                case Aspose.Cells.ColorType.AutomaticIndex: return GetRgbValue();
                case Aspose.Cells.ColorType.IndexedColor: return GetRgbValue();
            }
            // Theme and RGB colours are resolved against the workbook first; the palette table is
            // compared in the same byte-swapped form that GetBgrValue produces.
            int bgr = GetBgrValue(worksheets.GetWorkbook());
            int entry = 0;
            Palette.ColorPalette palette = worksheets.GetPalette();
            int index = 0;
            for (index = 8; index <= 63; index++)
            {
                entry = (int)palette.IndexTable()[index];
                if (bgr == entry) return index;
            }
            for (index = 0; index < 8; index++)
            {
                entry = (int)palette.IndexTable()[index];
                if (bgr == entry) return index;
            }
            // With no exact match, found is false and the caller's default index comes back
            // unchanged.
            found = false;
            return defaultIndex;
        }
        /// <summary>
        /// Same search as FindPaletteIndex; only the miss differs, returning the palette's nearest
        /// entry for the value instead of the default.
        /// </summary>
        internal int FindOrAddPaletteIndex(Aspose.Cells.WorksheetCollection worksheets, int defaultIndex, out bool found)
        {
            found = true;
            switch (Kind())
            {
                case Aspose.Cells.ColorType.Automatic: return defaultIndex;
                case Aspose.Cells.ColorType.AutomaticIndex: return GetRgbValue();
                case Aspose.Cells.ColorType.IndexedColor: return GetRgbValue();
            }
            int bgr = GetBgrValue(worksheets.GetWorkbook());
            int entry = 0;
            int index = 0;
            Palette.ColorPalette palette = worksheets.GetPalette();
            for (index = 8; index <= 63; index++)
            {
                entry = (int)palette.IndexTable()[index];
                if (bgr == entry) return index;
            }
            for (index = 0; index < 8; index++)
            {
                entry = (int)palette.IndexTable()[index];
                if (bgr == entry) return index;
            }
            found = false;
            return palette.FindNearestPackedIndex(bgr);
        }
        /// <summary>
        /// Delegates to the exact-match search, so a miss yields defaultIndex and never a nearest
        /// entry.
        /// </summary>
        internal int GetPaletteIndex(Aspose.Cells.WorksheetCollection worksheets, int defaultIndex, out bool found)
        {
            return FindPaletteIndex(worksheets, defaultIndex, out found);
        }

        /// <summary>
        /// The colour resolved against a palette alone: an RGB colour, or the palette's colour at
        /// an index, with its tints; an automatic or theme colour (which needs the workbook's
        /// theme) gives Color.Empty.
        /// </summary>
        internal System.Drawing.Color ToColor(Palette.ColorPalette palette)
        {
            System.Drawing.Color color;
            // Switches on the raw kind code rather than Kind(), so theme (2) and the automatic
            // codes all fall to the default branch.
            switch (flags & 15)
            {
                case 1:
                    // The stored value has no alpha, so 0xFF000000 is ORed in to make the result
                    // opaque.
                    color = System.Drawing.Color.FromArgb(GetRgbValue() | unchecked((int)0xFF000000));
                    break;
                case 3:
                    color = palette.GetColorByCode(GetRgbValue());
                    break;
                default:
                    return System.Drawing.Color.Empty;
            }
            // Skips the modifiers for an empty colour, so a palette lookup that yields Empty stays
            // Empty.
            if (tints != null && tints.Count > 0 && !color.IsEmpty)
            {
                return tints.ApplyTransforms(color, HasTint());
            }
            return color;
        }

        internal Aspose.Cells.ColorType A05xjZvEk()
        {
            return Kind();
        }

        internal bool method_2()
        {
            return IsAutomatic();
        }

        internal void method_3(bool automatic)
        {
            SetInvertedFlag(automatic);
        }

        internal void uTMSrwjWJ(CellColor other)
        {
            CopyFrom(other);
        }

        internal bool IsAutomatic()
        {
            return (Kind() == Aspose.Cells.ColorType.Automatic || Kind() == Aspose.Cells.ColorType.AutomaticIndex);
        }
        internal void SetInvertedFlag(bool automatic)
        {
                // Clears only the kind bits and keeps the tint flag; false sets kind RGB, true
                // sets kind Automatic. The stored value is left as it was.
                flags &= 0xF0;
                if (!automatic) flags |= 1;
        }
        internal Aspose.Cells.ColorType Kind()
        {
            switch (flags & 15)
            {
                case 0: return Aspose.Cells.ColorType.Automatic;
                // Unknown kind codes 5-15 read as Automatic, which makes IsAutomatic true for
                // them.
                default: return Aspose.Cells.ColorType.Automatic;
                case 1: return Aspose.Cells.ColorType.RGB;
                case 2: return Aspose.Cells.ColorType.Theme;
                case 3: return Aspose.Cells.ColorType.IndexedColor;
                case 4: return Aspose.Cells.ColorType.AutomaticIndex;
            }
        }
        internal bool HasTint()
        {
                return ((flags & 0x10) != 0);
        }
        internal void SetHasTint(bool hasTint)
        {
                flags &= 0xEF;
                // The mask 0xEF clears bit 0x10 and leaves the kind bits untouched.
                if (hasTint) flags |= 0x10;
        }
        internal int GetRgbValue()
        {
                return (int)colorValue & 16777215;
        }
        /// <summary>
        /// Swaps the first and third bytes of the resolved 24-bit colour. A resolved value of
        /// 0x123456 gives 0x563412. The two automatic kind codes return -1 without resolving
        /// anything.
        /// </summary>
        internal int GetBgrValue(Aspose.Cells.Workbook workbook)
        {
            int num = (int)colorValue & 16777215;
            switch (flags & 15)
            {
                case 0: break;
                case 4: break;
                default:
                    // The red variable takes the lowest byte of the ARGB value, so the swap moves
                    // that byte to the top.
                    num = ToArgbValue(workbook);
                    int red = num & 0xFF;
                    int green = (num & 0xFF00)>>8;
                    int blue = (num & 0xFF0000) >> 16;
                    return (red << 16) + (green << 8) + blue;
            }
            return -1;
        }
        internal System.Drawing.Color ToDrawingColor(Aspose.Cells.Workbook workbook)
        {
            switch (Kind())
            {
                case Aspose.Cells.ColorType.Automatic: return System.Drawing.Color.Empty;
                case Aspose.Cells.ColorType.AutomaticIndex: return System.Drawing.Color.Empty;
            }
            // Kinds 0 and 4 already returned above; a code outside 0-4 leaves the colour Empty
            // through the switch below.
            System.Drawing.Color now;now = System.Drawing.Color.Empty;
            int num = ((int)colorValue & 16777215);
            switch (flags & 15)
            {
                case 0: return System.Drawing.Color.Empty;
                // Re-creates the colour with alpha 255, because the stored value has no alpha
                // byte.
                case 1: now = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(num));
                    break;
                case 2: now = workbook.YQiVKI6EV.t8kuVhJqd(num);
                    break;
                case 3: now = workbook.Worksheets.GetPalette().GetColor(num);
                    break;
                case 4: return System.Drawing.Color.Empty;
            }
            // Unlike ToColor, the modifiers are applied here even when the base colour is Empty.
            if (tints != null && tints.Count > 0)
            {
                return tints.ApplyTransforms(now, HasTint());
            }
            else
            {
                return now;
            }
        }
        internal int ToArgbValue(Aspose.Cells.Workbook workbook)
        {
            // Drops the alpha byte. An automatic colour resolves to Empty, whose ToArgb is 0, so
            // it yields 0.
            return (ToDrawingColor(workbook).ToArgb() & 16777215);
        }
        internal void ClearTints()
        {
                tints = null;
        }
        internal void SetColor(Aspose.Cells.ColorType type, int value)
        {
            // Both the kind bits and the low 24 value bits are cleared before the new pair is ORed
            // in; the tint flag and the value's high byte survive.
            flags &= 0xF0;
            colorValue &= 0xFF000000;
            switch (type)
            {
                case Aspose.Cells.ColorType.Automatic:
                    // Value bits above 24 are not masked before the OR; every reader masks with
                    // 0xFFFFFF.
                    colorValue |= (uint)value;
                    flags |= 0;
                    break;
                case Aspose.Cells.ColorType.AutomaticIndex:
                    colorValue |= (uint)value;
                    flags |= 4;
                    break;
                case Aspose.Cells.ColorType.RGB:
                    colorValue |= (uint)value;
                    flags |= 1;
                    break;
                case Aspose.Cells.ColorType.Theme:
                    colorValue |= (uint)value;
                    flags |= 2;
                    break;
                case Aspose.Cells.ColorType.IndexedColor:
                    colorValue |= (uint)value;
                    flags |= 3;
                    break;
            }
        }
        /// <summary>
        /// Compares stored data only, without a workbook. Any two automatic kinds count as equal.
        /// An RGB colour and an indexed colour that resolve to the same shade are not equal here.
        /// </summary>
        internal bool IsEquivalentTo(CellColor other)
        {
            if(IsAutomatic())return other.IsAutomatic();
            if (other.IsAutomatic()) return false;
            if (Kind() != other.Kind()) return false;
            if ((colorValue & 16777215) != (other.colorValue & 16777215)) return false;
            return TintsMatch(other);
        }
        /// <summary>
        /// Compares by resolved colour where the kinds differ. An RGB colour matches an indexed one
        /// when both give the same 24-bit value in their own workbooks. Theme colours only match
        /// theme colours, by slot and modifiers.
        /// </summary>
        internal bool IsSameColorIn(CellColor other, Aspose.Cells.Workbook workbook, Aspose.Cells.Workbook otherWorkbook)
        {
            switch (Kind())
            {
                case Aspose.Cells.ColorType.Automatic:
                case Aspose.Cells.ColorType.AutomaticIndex:
                    switch (other.Kind())
                    {
                        case Aspose.Cells.ColorType.Automatic: return true;
                        case Aspose.Cells.ColorType.AutomaticIndex: return true;
                        default: return false;
                    }
                case Aspose.Cells.ColorType.RGB:
                    switch (other.Kind())
                    {
                        case Aspose.Cells.ColorType.RGB:
                            if ((colorValue & 16777215) != (other.colorValue & 16777215)) return false;
                            return TintsMatch(other);
                        case Aspose.Cells.ColorType.IndexedColor:
                            return ToArgbValue(workbook) == other.ToArgbValue(otherWorkbook);
                        default: return false;
                    }
                case Aspose.Cells.ColorType.IndexedColor:
                    switch (other.Kind())
                    {
                        case Aspose.Cells.ColorType.RGB:
                            return ToArgbValue(workbook) == other.ToArgbValue(otherWorkbook);
                        case Aspose.Cells.ColorType.IndexedColor:
                            // Within one workbook the indexes point at the same palette, so
                            // comparing them directly avoids resolving both.
                            if (workbook == otherWorkbook)
                                return ((colorValue & 16777215) == (other.colorValue & 16777215));
                            // Across workbooks the same index can mean different colours, so both
                            // sides are resolved through their own palettes.
                            return ToArgbValue(workbook) == other.ToArgbValue(otherWorkbook);
                        default: return false;
                    }
                case Aspose.Cells.ColorType.Theme:
                    switch (other.Kind())
                    {
                        case Aspose.Cells.ColorType.Theme:
                            if ((colorValue & 16777215) != (other.colorValue & 16777215)) return false;
                            return TintsMatch(other);
                        default: return false;
                    }
            }
            return true;
        }
        /// <summary>
        /// A null list and an empty list match each other. A non-empty list matches only a
        /// non-empty one for which IsSameAs holds.
        /// </summary>
        internal bool TintsMatch(CellColor other)
        {
            if (tints != null && tints.Count > 0)
            {
                if (other.tints != null && other.tints.Count > 0)
                    return tints.IsSameAs(other.tints);
                else return false;
            }
            else
            {
                if (other.tints != null)
                    return (other.tints.Count == 0);
                else return true;
            }
        }
        /// <summary>
        /// An empty colour argument stands for automaticColor. For an automatic cell colour the
        /// comparison is full Color equality, including alpha; otherwise only the 24 RGB bits are
        /// compared.
        /// </summary>
        internal bool MatchesDrawingColor(System.Drawing.Color color, System.Drawing.Color automaticColor, Aspose.Cells.Workbook workbook)
        {
            if (IsAutomatic())
            {
                if (color.IsEmpty) return true;
                return (color == automaticColor);
            }
            Color c2 = ToDrawingColor(workbook);
            if (color.IsEmpty) return ((c2.ToArgb() & 16777215) == (automaticColor.ToArgb() & 16777215));
            else return ((c2.ToArgb() & 16777215) == (color.ToArgb() & 16777215));

        }
        /// <summary>
        /// Returns exactly the negation of IsEquivalentTo; the two must be changed together.
        /// </summary>
        internal bool IsDifferentFrom(CellColor other)
        {
            if (IsAutomatic()) return (!other.IsAutomatic());
            if (other.IsAutomatic()) return true;
            if (Kind() != other.Kind()) return true;
            if ((colorValue & 16777215) != (other.colorValue & 16777215)) return true;
            return !TintsMatch(other);
        }
        /// <summary>
        /// Returns exactly the negation of IsSameColorIn, branch by branch; the two must be changed
        /// together.
        /// </summary>
        internal bool IsDifferentIn(CellColor other, Aspose.Cells.Workbook workbook, Aspose.Cells.Workbook otherWorkbook)
        {
            switch (Kind())
            {
                case Aspose.Cells.ColorType.Automatic:
                case Aspose.Cells.ColorType.AutomaticIndex:
                    switch (other.Kind())
                    {
                        case Aspose.Cells.ColorType.Automatic: return false;
                        case Aspose.Cells.ColorType.AutomaticIndex: return false;
                        default: return true;
                    }
                case Aspose.Cells.ColorType.RGB:
                    switch (other.Kind())
                    {
                        case Aspose.Cells.ColorType.RGB:
                            if ((colorValue & 16777215) != (other.colorValue & 16777215)) return true;
                            return !TintsMatch(other);
                        case Aspose.Cells.ColorType.IndexedColor:
                            return !(ToArgbValue(workbook) == other.ToArgbValue(otherWorkbook));
                        default: return true;
                    }
                case Aspose.Cells.ColorType.IndexedColor:
                    switch (other.Kind())
                    {
                        case Aspose.Cells.ColorType.RGB:
                            return !(ToArgbValue(workbook) == other.ToArgbValue(otherWorkbook));
                        case Aspose.Cells.ColorType.IndexedColor:
                            if (workbook == otherWorkbook)
                                return !((colorValue & 16777215) == (other.colorValue & 16777215));
                            return !(ToArgbValue(workbook) == other.ToArgbValue(otherWorkbook));
                        default: return true;
                    }
                case Aspose.Cells.ColorType.Theme:
                    switch (other.Kind())
                    {
                        case Aspose.Cells.ColorType.Theme:
                            if ((colorValue & 16777215) != (other.colorValue & 16777215)) return true;
                            return !TintsMatch(other);
                        default: return true;
                    }
            }
            return false;
        }
        /// <summary>
        /// With the tint flag set, the amount comes from the LumMod/LumOff pattern. Otherwise the
        /// Tint modifier's value is scaled down by 100000, so a stored 25000 reads as 0.25.
        /// </summary>
        internal double TintAmount()
        {
                if (tints == null) return 0;
                if (HasTint())
                    return GetPatternTint();
                return (tints.GetValue(ColorModifierKind.Tint)) / 100000f;
        }
        internal void SetTintAmount(double amount)
        {
            if (HasTint())
            {
                SetPatternTint(amount);
                return;
            }
                // Rounds by adding 0.5 and truncating, so 0.25 stores 25000. A negative amount
                // truncates toward zero: -0.25 gives -24999.5 and stores -24999.
                EnsureTints().SetValue(ColorModifierKind.Tint, (int)(amount * 100000 + 0.5));
        }
        /// <summary>
        /// Calls EnsureTints, so reading the pattern creates an empty collection when none exists.
        /// Any shape other than a lone LumMod, or a LumMod/LumOff pair summing to
        /// DesignatorStrings.e67qKlbUO, reads as 0.
        /// </summary>
        internal double GetPatternTint()
        {
            ColorTransformCollection lumModOffs = EnsureTints();
            ColorModifierItem v;
            switch (lumModOffs.Count)
            {
                case 1:
                    v = lumModOffs.ItemAt(0);
                    if (v.hkkNedql1 == ColorModifierKind.LumMod)
                        return (v.dyc - DesignatorStrings.e67qKlbUO) / (double)DesignatorStrings.e67qKlbUO;
                    return 0;
                case 2:
                    ColorModifierItem first = null;
                    ColorModifierItem second = null;
                    int i;
                    for (i = 0; i < lumModOffs.Count; i++)
                    {
                        v = lumModOffs.ItemAt(i);
                        switch (v.hkkNedql1)
                        {
                            case ColorModifierKind.LumMod: first = v;
                                break;
                            case ColorModifierKind.LumOff: second = v;
                                break;
                        }
                    }
                    if (first != null && second != null)
                    {
                        // The pair is recognised only when its two values sum exactly to the scale
                        // constant, which is how SetPatternTint writes a positive amount.
                        if (first.dyc + second.dyc == DesignatorStrings.e67qKlbUO)
                            return (DesignatorStrings.e67qKlbUO - first.dyc) / (double)DesignatorStrings.e67qKlbUO;
                    }
                    return 0;
                default: return 0;
            }
        }
        /// <summary>
        /// Sets the tint flag, so later reads of TintAmount go through GetPatternTint.
        /// </summary>
        internal void SetPatternTint(double value)
        {
            SetHasTint(true);
            ColorTransformCollection lumModOffs = EnsureTints();
            for (int i = 0; i < lumModOffs.Count; i++)
            {
                var v = lumModOffs.ItemAt(i);
                switch (v.hkkNedql1)
                {
                    case ColorModifierKind.Luminance:
                    case ColorModifierKind.Brightness:
                    case ColorModifierKind.LumMod:
                    case ColorModifierKind.LumOff:
                    case ColorModifierKind.Shade:
                    case ColorModifierKind.Tint:
                        // The index is decremented after removal so the item that shifts into this
                        // slot is still checked. Modifiers of other kinds are kept.
                        lumModOffs.RemoveAt(i--);
                        break;
                }
            }
            if (value != 0)
            {
                if (value > 0)
                {
                    // A positive value lightens. For 0.4 this appends LumMod 60000 and LumOff
                    // 40000. A value of 0 leaves only the removals.
                    lumModOffs.Append(ColorModifierKind.LumMod, 100000 - (int)(value * 100000));
                    lumModOffs.Append(ColorModifierKind.LumOff, (int)(value * 100000));
                }
                else
                {
                    // A negative value darkens with a single LumMod. For -0.3 this appends LumMod
                    // 70000.
                    lumModOffs.Append(ColorModifierKind.LumMod, 100000 - (int)(Math.Abs(value) * 100000));
                }
            }
        }
        internal ColorTransformCollection GetTints()
        {
            return tints;
        }
        internal ColorTransformCollection EnsureTints()
        {
                // Creates the collection on first use; callers that only read should use GetTints,
                // which may return null.
                if (tints == null) tints = new ColorTransformCollection();
                return tints;
        }
        /// <summary>
        /// Copies the whole flag byte, including the tint flag and kind. The modifiers go into a
        /// collection of this instance's own, so later edits to it are not made on the source's
        /// collection.
        /// </summary>
        internal void CopyFrom(CellColor other)
        {
            colorValue = other.colorValue;
            flags = other.flags;
            if (other.tints != null)
            {
                tints = new ColorTransformCollection();
                tints.CopyFrom(other.tints);
            }
            else
            {
                tints = null;
            }
        }
    }
}
