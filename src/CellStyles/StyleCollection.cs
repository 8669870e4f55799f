/*
 * Keeps a workbook's list of styles, where a style's position is the index other code uses and an
 * entry can point at an earlier entry through GetParentIndex. The registration methods look for an
 * existing entry by reference, by Name, or by parent plus a bD4pqMyT4 match and return its index.
 * When nothing fits, they append either the style itself or a copy built against the same
 * worksheets. InitializeDefaultStyles creates the starting fonts and twenty-one starting entries,
 * and RegisterStyle depends on them because it reads slot 15 and scans no lower than slot 16.
 * Several paths switch on Resources2.FeatureFlags.iew with fixed arguments.
 */
using System.Collections;
using Aspose.Cells;

namespace CellStyles
{
    internal class StyleCollection : CollectionBase
    {
        /// <summary>
        /// Every copy made here is built against this object, and RegisterStyle compares it by
        /// reference to recognise a style that belongs to another workbook.
        /// </summary>
        private WorksheetCollection worksheets;

        internal StyleCollection(WorksheetCollection worksheets)
        {
            Runtime3.Bootstrap.Initialize();
            this.worksheets = worksheets;
        }

        public Style this[int index]
        {
            get { return (Style)InnerList[index]; }
            set { InnerList[index] = value; }
        }

        /// <summary>
        /// Linear scan that returns the first entry whose Name equals name, or null when none does;
        /// later entries with the same name are never reached.
        /// </summary>
        internal Style this[string name]
        {
            get
            {
                for (int index = 0; index < this.Count; ++index)
                {
                    Style style = (Style)InnerList[index];
                    if (style.Name == name)
                        return style;
                }
                return null;
            }
        }

        /// <summary>
        /// No duplicate check; the returned index is the new last slot.
        /// </summary>
        internal int Add(Style style)
        {
            this.InnerList.Add(style);
            return this.Count - 1;
        }

        /// <summary>
        /// These five methods and the public indexer all read the same slot, so each throws the
        /// same way on an out-of-range index.
        /// </summary>
        internal Style GetStyle(int index) => this[index];

        internal Style GetItem(int index) => this[index];

        internal Style Get(int index) => this[index];

        internal Style StyleAt(int index) => this[index];

        internal Style GetStyleAt(int index) => this[index];

        /// <summary>
        /// Puts a style at a fixed slot, growing the list with empty slots when it is shorter.
        /// </summary>
        internal void SetStyle(int index, Style style)
        {
            // Example: with 3 entries, SetStyle(5, s) appends null at slots 3, 4 and 5 and then
            // puts s at slot 5, so code that reads these slots must allow for null.
            while (this.InnerList.Count <= index)
                this.InnerList.Add(null);
            this.InnerList[index] = style;
        }

        internal void SetStyleAt(int index, Style style) => SetStyle(index, style);

        /// <summary>
        /// Returns the index of a style with the same parent and formatting, or adds this one.
        /// </summary>
        internal int AddOrFind(Style style)
        {
            for (int index = 0; index < this.Count; ++index)
            {
                Style item = (Style)InnerList[index];
                // Null slots are skipped; a match is either the same object or an entry with the
                // same parent index for which bD4pqMyT4 returns true.
                if (item != null && ((object)item == (object)style || item.GetParentIndex() == style.GetParentIndex() && style.bD4pqMyT4(item)))
                    return index;
            }
            return Add(style);
        }

        internal int FindOrAddStyle(Style style, int parentIndex)
        {
            bool savedFlag = false;
            int index = 0;
            // When iew(3328) is false, style is marked as a cell format for the comparisons and
            // the search starts just after the parent slot; when it is true, the search covers the
            // whole list from slot 0.
            if (!Resources2.FeatureFlags.iew(3328))
            {
                savedFlag = style.IsCellStyle();
                style.SetIsCellFormat(true);
                index = parentIndex + 1;
            }
            for (; index < this.Count; ++index)
            {
                Style item = (Style)InnerList[index];
                if ((object)style == (object)item || parentIndex == item.GetParentIndex() && style.bD4pqMyT4(item))
                    return index;
            }
            // With no match, a copy tied to parentIndex is appended, so the caller's object itself
            // is never stored by this method.
            Style copy = new Style(this.worksheets);
            copy.Copy(style);
            copy.SetParentIndex(parentIndex);
            this.InnerList.Add(copy);
            style.SetIsCellFormat(savedFlag);
            return this.Count - 1;
        }

        internal int FindLastMatchingStyle(Style style)
        {
            // Scans from the end down to slot 16, so slots 0 to 15 are never returned and the last
            // match wins; the result is -1 when nothing matches.
            for (int index = this.InnerList.Count - 1; index >= 16; --index)
            {
                if (style.bD4pqMyT4((Style)InnerList[index]))
                    return index;
            }
            return -1;
        }

        public int RegisterStyle(Style style)
        {
            bool found = false;
            int index;
            if (!Resources2.FeatureFlags.iew(3332))
            {
                // Only parents other than 0 and 4095 take this branch; styles with parent 0 or
                // 4095 fall through to the unnamed test or the by-name search below.
                if (style.GetParentIndex() > 0 && style.GetParentIndex() != 4095)
                {
                    // A parent index from another workbook points into that workbook's list, so
                    // the parent is fetched there and then matched here by Name.
                    if ((object)style.GetWorksheets() != (object)this.worksheets)
                    {
                        Style parent = style.GetWorksheets().GetStyles()[style.GetParentIndex()];
                        bool parentFound = false;
                        int parentIndex;
                        for (parentIndex = 0; parentIndex < this.InnerList.Count; ++parentIndex)
                        {
                            Style item = (Style)this.InnerList[parentIndex];
                            if (item != null && item.Name == parent.Name)
                            {
                                parentFound = true;
                                break;
                            }
                        }
                        // If the parent is missing here, a non-cell-format copy of it that keeps
                        // its name is appended, followed by a cell-format copy of the style
                        // pointing at it. Example: with 21 entries, the parent lands at slot 21,
                        // the child at slot 22, and 22 is returned.
                        if (!parentFound)
                        {
                            Style parentCopy = new Style(this.worksheets);
                            parentCopy.Copy(parent);
                            parentCopy.BnoZQKGn4(parent.Name);
                            parentCopy.SetIsCellFormat(false);
                            this.InnerList.Add(parentCopy);
                            Style childCopy = new Style(this.worksheets);
                            childCopy.Copy(style);
                            childCopy.SetIsCellFormat(true);
                            childCopy.SetParentIndex(this.InnerList.Count - 1);
                            this.InnerList.Add(childCopy);
                            return this.InnerList.Count - 1;
                        }
                        // Children are searched only after the parent found by name, and the match
                        // is against that local parent index rather than the foreign one.
                        for (int i = parentIndex + 1; i < this.InnerList.Count; ++i)
                        {
                            Style item = (Style)this.InnerList[i];
                            if ((object)style == (object)item || parentIndex == item.GetParentIndex() && style.bD4pqMyT4(item))
                                return i;
                        }
                        Style copy = new Style(this.worksheets);
                        copy.Copy(style);
                        copy.SetParentIndex(parentIndex);
                        this.InnerList.Add(copy);
                        return this.InnerList.Count - 1;
                    }
                    // Same workbook: the style's own parent index is valid here, so the search
                    // starts right after it.
                    for (int i = style.GetParentIndex() + 1; i < this.InnerList.Count; ++i)
                    {
                        Style item = (Style)this.InnerList[i];
                        if ((object)style == (object)item || style.GetParentIndex() == item.GetParentIndex() && style.bD4pqMyT4(item))
                            return i;
                    }
                    // Unlike the other-workbook path, there is no SetParentIndex call here.
                    Style sameBookCopy = new Style(this.worksheets);
                    sameBookCopy.Copy(style);
                    this.InnerList.Add(sameBookCopy);
                    return this.InnerList.Count - 1;
                }
                // Unnamed style with parent 0 or 4095: slot 15 is tried first, then entries with
                // parent 0 from the end down to slot 16. The list must therefore hold at least 16
                // entries, as InitializeDefaultStyles provides.
                if (style.Name == null || style.Name == "")
                {
                    if (style.bD4pqMyT4((Style)InnerList[15]))
                        return 15;
                    for (int i = this.InnerList.Count - 1; i >= 16; --i)
                    {
                        Style item = (Style)this.InnerList[i];
                        if (item.GetParentIndex() == 0 && style.bD4pqMyT4(item))
                            return i;
                    }
                    Style unnamedCopy = new Style(this.worksheets);
                    unnamedCopy.Copy(style);
                    this.InnerList.Add(unnamedCopy);
                    return this.InnerList.Count - 1;
                }
            }
            // Also reached whenever iew(3332) is true. The first entry that is this style or
            // shares its Name is replaced in place by the caller's object.
            for (index = 0; index < this.InnerList.Count; ++index)
            {
                Style item = (Style)this.InnerList[index];
                if (item != null && ((object)item == (object)style || item.Name == style.Name))
                {
                    if ((object)item != (object)style) this.InnerList[index] = style;
                    found = true;
                    break;
                }
            }
            // New name: the style is appended as a non-cell-format entry, then a cell-format copy
            // with applied groups 0 pointing at it is appended. The copy's index is returned, for
            // example 22 when the list held 21 entries.
            if (!found)
            {
                style.SetIsCellFormat(false);
                this.InnerList.Add(style);
                Style namedCopy = new Style(this.worksheets);
                namedCopy.Copy(style);
                namedCopy.SetIsCellFormat(true);
                namedCopy.SetAppliedGroups(0);
                namedCopy.SetParentIndex(this.InnerList.Count - 1);
                this.InnerList.Add(namedCopy);
                return this.InnerList.Count - 1;
            }
            int namedIndex = index;
            // The flag is set for the FormatsLike comparisons, and the applied groups are saved so
            // they can be put back after the variant copy is made.
            style.SetIsCellFormat(true);
            byte savedValue = style.GetAppliedGroups();
            for (index = namedIndex + 1; index < this.InnerList.Count; ++index)
            {
                Style item = (Style)this.InnerList[index];
                // Only entries after the named entry whose parent is that entry are considered,
                // and FormatsLike receives the saved groups value.
                if (item != null && item.GetParentIndex() == namedIndex && item.FormatsLike(style, savedValue))
                {
                    style.SetIsCellFormat(false);
                    return index;
                }
            }
            // No variant matched: a cell-format copy with applied groups 0 is appended under the
            // named entry, and the caller's style gets its flag cleared and its groups restored.
            Style variant = new Style(this.worksheets);
            variant.Copy(style);
            variant.SetIsCellFormat(true);
            variant.SetAppliedGroups(0);
            variant.SetParentIndex(namedIndex);
            this.InnerList.Add(variant);
            style.SetIsCellFormat(false);
            style.SetAppliedGroups(savedValue);
            return this.InnerList.Count - 1;
        }

        internal int AppendStyle(Style style)
        {
            // The style is stored as given with no duplicate check, so the caller's object becomes
            // the entry.
            style.SetIsCellFormat(false);
            this.InnerList.Add(style);
            return this.Count - 1;
        }

        internal int InternStyle(Style style)
        {
            int index = 0;
            // When iew(3336) is true, the search starts at slot 1 so slot 0 is never replaced and
            // the flag is left as it is; otherwise the flag is cleared and slot 0 is included.
            if (Resources2.FeatureFlags.iew(3336))
                index = 1;
            else
                style.SetIsCellFormat(false);
            for (; index < this.InnerList.Count; ++index)
            {
                Style item = (Style)this.InnerList[index];
                if (item != null && ((object)item == (object)style || item.Name == style.Name))
                {
                    // An entry with the same name is overwritten by the caller's object and keeps
                    // its index.
                    if ((object)item != (object)style) this.InnerList[index] = style;
                    return index;
                }
            }
            this.InnerList.Add(style);
            return this.Count - 1;
        }

        /// <summary>
        /// Unlike InternStyle, an existing entry with the same name is kept and its index returned,
        /// and the given style is then not stored.
        /// </summary>
        internal int AddUniqueStyle(Style style)
        {
            style.SetIsCellFormat(false);
            for (int index = 0; index < this.InnerList.Count; ++index)
            {
                Style item = (Style)this.InnerList[index];
                if (item != null && ((object)item == (object)style || item.Name == style.Name))
                    return index;
            }
            this.InnerList.Add(style);
            return this.Count - 1;
        }

        /// <summary>
        /// Registers a named style: kept once per name.
        /// </summary>
        internal int Register(Style style) => AddUniqueStyle(style);

        internal int EnsureStyleIndex(Style style)
        {
            int index = 0;
            // Same steps as InternStyle, switched by iew(3340) instead.
            if (Resources2.FeatureFlags.iew(3340))
                index = 1;
            else
                style.SetIsCellFormat(false);
            for (; index < this.InnerList.Count; ++index)
            {
                Style item = (Style)this.InnerList[index];
                if (item != null && ((object)item == (object)style || item.Name == style.Name))
                {
                    if ((object)item != (object)style) this.InnerList[index] = style;
                    return index;
                }
            }
            this.InnerList.Add(style);
            return this.Count - 1;
        }

        internal void CopyStylesFrom(StyleCollection source)
        {
            // Copies are appended after the existing entries; with 3 entries already present,
            // source slot 0 lands at slot 3.
            for (int index = 0; index < source.Count; ++index)
            {
                Style copy = new Style(this.worksheets);
                Style original = (Style)source.InnerList[index];
                copy.Copy(original);
                // BnoZQKGn4 receives the original's Name after Copy.
                copy.BnoZQKGn4(original.Name);
                this.InnerList.Add(copy);
            }
        }

        internal void CreateDefaultFonts()
        {
            // Adds five fonts with SetIndex 0 to 4. On the fifth pass index is set to 5 and the
            // loop's increment makes it 6, which ends the loop.
            for (int index = 0; index < 5; ++index)
            {
                Font font = new Font(this.worksheets, null, false);
                font.SetIndex(index);
                if (index == 4)
                    index = 5;
                this.worksheets.GetFonts().Add(font);
            }
        }

        internal void InitializeDefaultStyles()
        {
            // When iew(3344) is true, neither fonts nor entries are added.
            if (Resources2.FeatureFlags.iew(3344))
                return;
            // Same font setup as CreateDefaultFonts, so calling both adds ten fonts.
            for (int index = 0; index < 5; ++index)
            {
                Font font = new Font(this.worksheets, null, false);
                font.SetIndex(index);
                if (index == 4)
                    index = 5;
                this.worksheets.GetFonts().Add(font);
            }
            // Slot 0 is the only named entry in the first group: font 0, Number 0, applied groups
            // 252.
            Style style = new Style(this.worksheets);
            style.SetIsCellFormat(false);
            style.BnoZQKGn4(Resources2.FeatureFlags.IUuZohKNx(115922));
            style.Font.SetIndex(0);
            style.Number = 0;
            style.SetAppliedGroups(252);
            this.InnerList.Add(style);
            // Slots 1 and 2 use font 1, and slots 3 and 4 below use font 2, all with applied
            // groups 8.
            for (int index = 0; index < 2; ++index)
            {
                style = new Style(this.worksheets);
                style.SetIsCellFormat(false);
                style.Font.SetIndex(1);
                style.Number = 0;
                style.SetAppliedGroups(8);
                this.InnerList.Add(style);
            }
            for (int index = 0; index < 2; ++index)
            {
                style = new Style(this.worksheets);
                style.SetIsCellFormat(false);
                style.Font.SetIndex(2);
                style.Number = 0;
                style.SetAppliedGroups(8);
                this.InnerList.Add(style);
            }
            // These sixteen entries fill slots 5 to 20. Loop index 10 becomes slot 15, the only
            // cell-format entry here, with applied groups 0, and RegisterStyle tests it first for
            // unnamed styles. Loop indices 11 to 15 become slots 16 to 20, each named and given
            // its own Number.
            for (int index = 0; index < 16; ++index)
            {
                style = new Style(this.worksheets);
                style.Font.SetIndex(0);
                if (index == 10)
                    style.SetIsCellFormat(true);
                else
                    style.SetIsCellFormat(false);
                switch (index)
                {
                    case 11:
                        style.Number = 9;
                        style.BnoZQKGn4(Resources2.FeatureFlags.IUuZohKNx(115938));
                        style.SetAppliedGroups(4);
                        break;
                    case 12:
                        style.Number = 44;
                        style.BnoZQKGn4(Resources2.FeatureFlags.IUuZohKNx(115956));
                        style.SetAppliedGroups(4);
                        break;
                    case 13:
                        style.Number = 42;
                        style.BnoZQKGn4(Resources2.FeatureFlags.IUuZohKNx(115976));
                        style.SetAppliedGroups(4);
                        break;
                    case 14:
                        style.Number = 43;
                        style.BnoZQKGn4(Resources2.FeatureFlags.IUuZohKNx(116004));
                        style.SetAppliedGroups(4);
                        break;
                    case 15:
                        style.Number = 41;
                        style.BnoZQKGn4(Resources2.FeatureFlags.IUuZohKNx(116018));
                        style.SetAppliedGroups(4);
                        break;
                    case 10:
                        style.SetAppliedGroups(0);
                        break;
                    default:
                        style.SetAppliedGroups(8);
                        break;
                }
                this.InnerList.Add(style);
            }
            // Every entry whose O2WNIQFKr() result is neither null nor empty is also handed to the
            // collection from GetNamedStyles through AddUniqueStyle.
            for (int index = 0; index < this.InnerList.Count; ++index)
            {
                Style item = (Style)this.InnerList[index];
                if (item.O2WNIQFKr() != null && item.O2WNIQFKr() != "")
                    this.worksheets.GetNamedStyles().AddUniqueStyle(item);
            }
        }
    }
}
