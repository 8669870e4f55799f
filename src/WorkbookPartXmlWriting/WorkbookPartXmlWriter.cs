using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using Aspose.Cells;
using App.CellFormatting;
using DefinedNameEntries;
using LinkModel;
using Resources2;

namespace WorkbookPartXmlWriting
{
    /// <summary>
    /// Writes the workbook part of a package: its sharing, properties, protection, window, sheets,
    /// external references, defined names, calculation settings and pivot caches, under the names
    /// that WorkbookReaders.WorkbookXmlReader reads them by.
    /// </summary>
    internal class WorkbookPartXmlWriter
    {
        private WorkbookPackageWriting.WorkbookPackager packager;
        private Workbook workbook;
        private string relationshipNamespace;

        internal WorkbookPartXmlWriter(WorkbookPackageWriting.WorkbookPackager packager)
        {
            this.packager = packager;
            this.workbook = packager.Workbook;
        }

        internal void fwp(XmlTextWriter writer)
        {
            relationshipNamespace = FeatureFlags.GetString(568550);
            writer.WriteStartDocument(true);
            writer.WriteStartElement(FeatureFlags.GetString(568474), EnumConverters.UseLegacyNameEncoding ? EnumConverters.PlaceholderText1 : EnumConverters.PlaceholderText2);
            writer.WriteAttributeString("xmlns", "r", null, relationshipNamespace);
            WriteSharingSettings(writer);
            WriteWorkbookProperties(writer);
            WriteProtection(writer);
            WriteViews(writer);
            WriteSheets(writer);
            WriteExternalReferences(writer);
            WriteDefinedNames(writer);
            WriteCalculationProperties(writer);
            App.LinkCleanup.Scanning.LinkScanner scanner = GetScanner();
            if (scanner != null && scanner.BackupPath != null)
            {
                writer.WriteRaw(scanner.BackupPath);
            }
            WritePivotCaches(writer);
            if (scanner != null && scanner.TempPath != null)
            {
                writer.WriteRaw(scanner.TempPath);
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        // What the workbook part of the file the workbook was read from held beside the model's
        // settings; null for a new workbook.
        private App.LinkCleanup.Scanning.LinkScanner GetScanner()
        {
            return workbook.ati == null ? null : workbook.ati.yjHc20JTn;
        }

        // A flag read back through EnumConverters.IsTruthyFlag.
        private static string ToFlag(bool value)
        {
            return value ? StringTable.IUuZohKNx(62428) : EnumConverters.FormatInt(0);
        }

        private void WriteSharingSettings(XmlTextWriter writer)
        {
            WorkbookSettings settings = workbook.Settings;
            ushort hash = settings.method_4();
            if (!settings.RecommendReadOnly && hash == 0)
            {
                return;
            }
            writer.WriteStartElement(FeatureFlags.GetString(565942));
            if (settings.RecommendReadOnly)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(566690), FeatureFlags.GetString(566732));
            }
            if (hash != 0)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(566738), hash.ToString("X4", CultureInfo.InvariantCulture));
            }
            writer.WriteEndElement();
        }

        private void WriteWorkbookProperties(XmlTextWriter writer)
        {
            WorksheetCollection worksheets = workbook.Worksheets;
            writer.WriteStartElement(FeatureFlags.GetString(565892));
            if (worksheets.GetCodeName() != null)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(567210), worksheets.GetCodeName());
            }
            if (workbook.Settings.Date1904)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(567454), FeatureFlags.GetString(567474));
            }
            if (worksheets.HidePivotFieldList)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(567302), FeatureFlags.GetString(567342));
            }
            if (worksheets.IsRefreshAllConnections)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(567348), FeatureFlags.GetString(567394));
            }
            App.LinkCleanup.Scanning.LinkScanner scanner = GetScanner();
            if (scanner != null)
            {
                WriteOptional(writer, FeatureFlags.GetString(567230), scanner.FirstSetting);
                WriteOptional(writer, FeatureFlags.GetString(567272), scanner.SecondSetting);
                WriteOptional(writer, FeatureFlags.GetString(567400), scanner.WorkbookPath);
                WriteOptional(writer, FeatureFlags.GetString(567426), scanner.PackageName);
            }
            writer.WriteEndElement();
        }

        private static void WriteOptional(XmlTextWriter writer, string name, string value)
        {
            if (value != null)
            {
                writer.WriteAttributeString(name, value);
            }
        }

        private void WriteProtection(XmlTextWriter writer)
        {
            WorksheetCollection worksheets = workbook.Worksheets;
            if (worksheets.GetPasswordHash() == 0 && !worksheets.GetStructureProtected() && !worksheets.GetWindowProtected())
            {
                return;
            }
            writer.WriteStartElement(FeatureFlags.GetString(565994));
            if (worksheets.GetPasswordHash() != 0)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(566546), worksheets.GetPasswordHash().ToString("X4", CultureInfo.InvariantCulture));
            }
            if (worksheets.GetStructureProtected())
            {
                writer.WriteAttributeString(FeatureFlags.GetString(566582), FeatureFlags.GetString(566612));
            }
            if (worksheets.GetWindowProtected())
            {
                writer.WriteAttributeString(FeatureFlags.GetString(566618), FeatureFlags.GetString(566644));
            }
            writer.WriteEndElement();
        }

        // The position of a worksheet among the sheets that the package lists; -1 for a sheet
        // that gets no part.
        private int GetPartPosition(int sheetIndex)
        {
            for (int i = 0; i < packager.SheetParts.Count; i++)
            {
                PackageSheetParts.PackageSheetPart part = (PackageSheetParts.PackageSheetPart)packager.SheetParts[i];
                if (part.Sheet.Index == sheetIndex)
                {
                    return i;
                }
            }
            return -1;
        }

        private void WriteViews(XmlTextWriter writer)
        {
            WorkbookSettings settings = workbook.Settings;
            writer.WriteStartElement(FeatureFlags.GetString(565786));
            writer.WriteStartElement(FeatureFlags.GetString(567480));
            writer.WriteAttributeString(FeatureFlags.GetString(567852), EnumConverters.FormatInt(settings.GetWindowLeft()));
            writer.WriteAttributeString(FeatureFlags.GetString(567870), EnumConverters.FormatInt(settings.GetWindowTop()));
            writer.WriteAttributeString(FeatureFlags.GetString(567826), EnumConverters.FormatInt(settings.GetWindowWidth()));
            writer.WriteAttributeString(FeatureFlags.GetString(567798), EnumConverters.FormatInt(settings.GetWindowHeight()));
            if (settings.IsHidden)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(567714), FeatureFlags.GetString(567738));
            }
            if (settings.IsMinimized)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(567686), FeatureFlags.GetString(567708));
            }
            // Both scroll bar names read back into the vertical scroll bar's setting.
            if (!settings.IsVScrollBarVisible)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(567554), FeatureFlags.GetString(567598));
                writer.WriteAttributeString(FeatureFlags.GetString(567604), FeatureFlags.GetString(567644));
            }
            if (!settings.ShowTabs)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(567650), FeatureFlags.GetString(567680));
            }
            writer.WriteAttributeString(FeatureFlags.GetString(567778), EnumConverters.FormatInt(settings.SheetTabBarWidth));
            int firstTab = GetPartPosition(workbook.Worksheets.GetFirstVisibleTab());
            if (firstTab > 0)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(567530), EnumConverters.FormatInt(firstTab));
            }
            int activeTab = GetPartPosition(workbook.Worksheets.ActiveSheetIndex);
            if (activeTab > 0)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(567508), EnumConverters.FormatInt(activeTab));
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void WriteSheets(XmlTextWriter writer)
        {
            writer.WriteStartElement(FeatureFlags.GetString(565808));
            for (int i = 0; i < packager.SheetParts.Count; i++)
            {
                PackageSheetParts.PackageSheetPart part = (PackageSheetParts.PackageSheetPart)packager.SheetParts[i];
                writer.WriteStartElement(FeatureFlags.GetString(567888));
                writer.WriteAttributeString(FeatureFlags.GetString(567902), part.Sheet.Name);
                writer.WriteAttributeString(FeatureFlags.GetString(567914), EnumConverters.FormatInt(part.SheetIndex));
                switch (part.Sheet.GetVisibilityState())
                {
                    case 1:
                        writer.WriteAttributeString(FeatureFlags.GetString(567952), FeatureFlags.GetString(567990));
                        break;
                    case 2:
                        writer.WriteAttributeString(FeatureFlags.GetString(567952), FeatureFlags.GetString(568006));
                        break;
                }
                writer.WriteAttributeString(FeatureFlags.GetString(567932), relationshipNamespace, part.RelationId);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// One reference for each link that has a part, with the relationship the packager gave
        /// it, in the order of the links.
        /// </summary>
        private void WriteExternalReferences(XmlTextWriter writer)
        {
            if (packager.HiddenSheetNames == null || packager.HiddenSheetNames.Count == 0)
            {
                return;
            }
            ExternalLinkTargets.LinkTargetCollection links = workbook.Worksheets.GetExternalLinks();
            writer.WriteStartElement(FeatureFlags.GetString(565824));
            for (int i = 0; i < links.Count; i++)
            {
                string relationId = (string)packager.HiddenSheetNames[links.GetLink(i)];
                if (relationId == null)
                {
                    continue;
                }
                writer.WriteStartElement(FeatureFlags.GetString(566896));
                writer.WriteAttributeString(FeatureFlags.GetString(566934), relationshipNamespace, relationId);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// The workbook's names (the print areas and titles among them) with their scope (the
        /// position of their sheet among the listed sheets), whether hidden, their texts and the
        /// formula they refer to, without its leading '='.
        /// </summary>
        private void WriteDefinedNames(XmlTextWriter writer)
        {
            NameCollection names = workbook.Worksheets.Names;
            if (names.Count == 0)
            {
                return;
            }
            writer.WriteStartElement(FeatureFlags.GetString(565864));
            for (int i = 0; i < names.Count; i++)
            {
                Name name = names[i];
                string text = name.RefersTo;
                if (name.Text == null || text == null)
                {
                    continue;
                }
                if (text.StartsWith("="))
                {
                    text = text.Substring(1);
                }
                writer.WriteStartElement(FeatureFlags.GetString(568092));
                writer.WriteAttributeString(FeatureFlags.GetString(568118), name.Text);
                if (name.SheetIndex > 0)
                {
                    int position = GetPartPosition(name.SheetIndex - 1);
                    if (position != -1)
                    {
                        writer.WriteAttributeString(FeatureFlags.GetString(568130), EnumConverters.FormatInt(position));
                    }
                }
                if (name.IsHidden())
                {
                    writer.WriteAttributeString(FeatureFlags.GetString(568158), FeatureFlags.GetString(568174));
                }
                if (name.SF9q1prHW != null)
                {
                    WriteOptional(writer, FeatureFlags.GetString(568180), name.SF9q1prHW.Help);
                    WriteOptional(writer, FeatureFlags.GetString(568214), name.SF9q1prHW.Hint);
                }
                WriteOptional(writer, FeatureFlags.GetString(568252), name.Comment);
                writer.WriteString(text);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private void WriteCalculationProperties(XmlTextWriter writer)
        {
            WorkbookSettings settings = workbook.Settings;
            writer.WriteStartElement(FeatureFlags.GetString(566034));
            WriteOptional(writer, FeatureFlags.GetString(566530), settings.CalculationId);
            if (settings.CalcMode != CalcModeType.Automatic)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(566320), EnumConverters.CalcModeToName(settings.CalcMode));
            }
            if (settings.method_1())
            {
                writer.WriteAttributeString(FeatureFlags.GetString(566500), FeatureFlags.GetString(566518));
            }
            if (settings.Iteration)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(566426), ToFlag(true));
                writer.WriteAttributeString(FeatureFlags.GetString(566444), EnumConverters.FormatInt(settings.MaxIteration));
                writer.WriteAttributeString(FeatureFlags.GetString(566472), EnumConverters.FormatDouble(settings.MaxChange));
            }
            writer.WriteAttributeString(FeatureFlags.GetString(566340), ToFlag(!settings.PrecisionAsDisplayed));
            writer.WriteAttributeString(FeatureFlags.GetString(566370), ToFlag(settings.RecalculateBeforeSave));
            if (settings.ReCalculateOnOpen)
            {
                writer.WriteAttributeString(FeatureFlags.GetString(566394), ToFlag(true));
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// The pivot caches that the packager gave a part (and a relationship), by their number.
        /// </summary>
        private void WritePivotCaches(XmlTextWriter writer)
        {
            if (packager.ExternalLinkMap == null || packager.ExternalLinkMap.Count == 0)
            {
                return;
            }
            ArrayList entries = new ArrayList();
            foreach (DefinedNameEntry entry in packager.ExternalLinkMap.Values)
            {
                if (entry.RelationId != null)
                {
                    entries.Add(entry);
                }
            }
            if (entries.Count == 0)
            {
                return;
            }
            entries.Sort(new EntryComparer());
            writer.WriteStartElement(FeatureFlags.GetString(565968));
            foreach (DefinedNameEntry entry in entries)
            {
                writer.WriteStartElement(FeatureFlags.GetString(567058));
                writer.WriteAttributeString(FeatureFlags.GetString(567082), entry.CacheId);
                writer.WriteAttributeString(FeatureFlags.GetString(567100), relationshipNamespace, entry.RelationId);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private class EntryComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                return ((DefinedNameEntry)x).Number.CompareTo(((DefinedNameEntry)y).Number);
            }
        }
    }
}
