using System.Globalization;
using System.Text;
using System.Xml;
using Aspose.Cells;
using App.CellFormatting;
using Resources2;

namespace ChartSheetWriting
{
    /// <summary>
    /// Writes a chart sheet part: its properties, view, protection, page settings, header and
    /// footer, the drawing that holds its chart, its background picture and its extensions,
    /// under the names that ChartSheetXml.ChartSheetReader reads them by.
    /// </summary>
    internal class ChartSheetWriter
    {
        private PackageSheetParts.PackageSheetPart part;
        private Worksheet worksheet;
        private string relationshipNamespace;

        internal ChartSheetWriter(PackageSheetParts.PackageSheetPart sheet)
        {
            this.part = sheet;
            this.worksheet = sheet.Sheet;
        }

        internal void fvl(XmlTextWriter writer)
        {
            relationshipNamespace = FeatureFlags.IUuZohKNx(701168);
            PageSetup pageSetup = worksheet.Charts[0].PageSetup;
            writer.WriteStartDocument(true);
            writer.WriteStartElement(FeatureFlags.IUuZohKNx(701084), EnumConverters.UseLegacyNameEncoding ? EnumConverters.PlaceholderText1 : EnumConverters.PlaceholderText2);
            writer.WriteAttributeString("xmlns", "r", null, relationshipNamespace);
            WriteSheetProperties(writer, pageSetup);
            WriteSheetViews(writer);
            WriteProtection(writer);
            WritePageMargins(writer, pageSetup);
            WritePageSetup(writer, pageSetup);
            WriteHeaderFooter(writer, pageSetup);
            if (part.Cl5XTMXnW != null)
            {
                WriteRelationship(writer, FeatureFlags.IUuZohKNx(699796), FeatureFlags.IUuZohKNx(700268), FindRelationship(part, part.Cl5XTMXnW.QKNi19bau));
            }
            WriteRelationship(writer, FeatureFlags.IUuZohKNx(699878), FeatureFlags.IUuZohKNx(699932), FindRelationship(part, part.JNZvDiE1T));
            if (worksheet.RangeTracker != null && worksheet.RangeTracker.ehb != null)
            {
                writer.WriteRaw(worksheet.RangeTracker.ehb);
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        // The id of the sheet's relationship to the part of that file name; null when the sheet
        // has none.
        internal static string FindRelationship(PackageSheetParts.PackageSheetPart part, string fileName)
        {
            if (fileName == null)
            {
                return null;
            }
            foreach (Descriptors.ReferenceInfo relationship in part.ejz)
            {
                if (relationship.Path != null && relationship.Path.EndsWith(fileName))
                {
                    return relationship.Reference;
                }
            }
            return null;
        }

        private void WriteRelationship(XmlTextWriter writer, string element, string attribute, string id)
        {
            if (id == null)
            {
                return;
            }
            writer.WriteStartElement(element);
            writer.WriteAttributeString(attribute, relationshipNamespace, id);
            writer.WriteEndElement();
        }

        private void WriteSheetProperties(XmlTextWriter writer, PageSetup pageSetup)
        {
            string codeName = worksheet.CodeName;
            string kept = worksheet.RangeTracker == null ? null : worksheet.RangeTracker.jCUYYJ5DG;
            if (codeName == null && kept == null && !pageSetup.IsPercentScale)
            {
                return;
            }
            writer.WriteStartElement(FeatureFlags.IUuZohKNx(699702));
            if (kept != null)
            {
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700134), kept);
            }
            if (codeName != null)
            {
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700156), codeName);
            }
            if (pageSetup.IsPercentScale)
            {
                writer.WriteStartElement(FeatureFlags.IUuZohKNx(700176));
                writer.WriteStartElement(FeatureFlags.IUuZohKNx(700194));
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700220), FeatureFlags.IUuZohKNx(700242));
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        // The flags of the view are read back through EnumConverters.IsTruthyFlag.
        private static string ToFlag(bool value)
        {
            return value ? StringTable.IUuZohKNx(62428) : EnumConverters.FormatInt(0);
        }

        private void WriteSheetViews(XmlTextWriter writer)
        {
            writer.WriteStartElement(FeatureFlags.IUuZohKNx(699678));
            writer.WriteStartElement(FeatureFlags.IUuZohKNx(700806));
            if (worksheet.IsSelected)
            {
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700896), ToFlag(true));
            }
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700970), EnumConverters.FormatInt(worksheet.Zoom));
            writer.WriteAttributeString("workbookViewId", EnumConverters.FormatInt(0));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(701018), ToFlag(worksheet.Charts[0].SizeWithWindow));
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void WriteProtection(XmlTextWriter writer)
        {
            if (!worksheet.IsProtected)
            {
                return;
            }
            Protection protection = worksheet.Protection;
            writer.WriteStartElement(FeatureFlags.IUuZohKNx(699844));
            if (protection.GetPasswordHash() != 0)
            {
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700000), protection.GetPasswordHash().ToString("X4", CultureInfo.InvariantCulture));
            }
            if (protection.AllowEditingContent)
            {
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700020), FeatureFlags.IUuZohKNx(700034));
            }
            if (protection.AllowEditingObject)
            {
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700040), FeatureFlags.IUuZohKNx(700058));
            }
            writer.WriteEndElement();
        }

        private void WritePageMargins(XmlTextWriter writer, PageSetup pageSetup)
        {
            writer.WriteStartElement(FeatureFlags.IUuZohKNx(699720));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700722), EnumConverters.FormatDouble(pageSetup.LeftMarginInch));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700734), EnumConverters.FormatDouble(pageSetup.RightMarginInch));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700748), EnumConverters.FormatDouble(pageSetup.TopMarginInch));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700758), EnumConverters.FormatDouble(pageSetup.BottomMarginInch));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700774), EnumConverters.FormatDouble(pageSetup.HeaderMarginInch));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700790), EnumConverters.FormatDouble(pageSetup.FooterMarginInch));
            writer.WriteEndElement();
        }

        /// <summary>
        /// The page settings that a chart sheet keeps: paper, first page number, orientation,
        /// black and white, draft and print quality (under both of its names).
        /// </summary>
        private void WritePageSetup(XmlTextWriter writer, PageSetup pageSetup)
        {
            writer.WriteStartElement(FeatureFlags.IUuZohKNx(699746));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700686), EnumConverters.FormatInt((int)pageSetup.PaperSize));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700498), EnumConverters.FormatInt(pageSetup.FirstPageNumber));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700638), EnumConverters.PageOrientationToString(pageSetup.Orientation));
            if (pageSetup.BlackAndWhite)
            {
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700398), FeatureFlags.IUuZohKNx(700428));
            }
            if (pageSetup.PrintDraft)
            {
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700462), FeatureFlags.IUuZohKNx(700476));
            }
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700582), EnumConverters.FormatInt(pageSetup.PrintQuality));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(700612), EnumConverters.FormatInt(pageSetup.PrintQuality));
            writer.WriteEndElement();
        }

        private void WriteHeaderFooter(XmlTextWriter writer, PageSetup pageSetup)
        {
            string header = JoinSections(pageSetup, true);
            string footer = JoinSections(pageSetup, false);
            if (header == null && footer == null)
            {
                return;
            }
            writer.WriteStartElement(FeatureFlags.IUuZohKNx(699768));
            if (header != null)
            {
                writer.WriteElementString(FeatureFlags.IUuZohKNx(700354), header);
            }
            if (footer != null)
            {
                writer.WriteElementString(FeatureFlags.IUuZohKNx(700376), footer);
            }
            writer.WriteEndElement();
        }

        // The whole header or footer: its three sections, each behind its section code; null
        // when all are empty.
        private static string JoinSections(PageSetup pageSetup, bool header)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < 3; i++)
            {
                string section = header ? pageSetup.GetHeader(i) : pageSetup.GetFooter(i);
                if (section != null)
                {
                    text.Append(section);
                }
            }
            return text.Length == 0 ? null : text.ToString();
        }
    }
}
