/*
 * Reads style XML through one XmlTextReader. Number-format elements become format strings that are
 * registered with parent.AddEntry, and style elements become Aspose.Cells styles, fonts, column
 * and row settings and drawing styles stored in the WorkbookStore tables. The three internal entry
 * points store the reader in a shared field and hand each child element to a private reader, which
 * must consume exactly that element before the loop moves on. ReadStyle loads the name, family,
 * parent, master page and data-style fields that the family readers then use. ReadCellStyle looks
 * up a parent's index in parent.Formats and records its own index there, so a parent must be read
 * before the styles that inherit from it. Element and attribute names come from
 * FeatureFlags.IUuZohKNx lookups, and most steps run only as far as FeatureFlags.iew allows.
 */
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Aspose.Cells;
using ColumnWidths;
using Palette;
using WorkbookData;
using FeatureFlags = Resources2.FeatureFlags;
using MarkerAttribute = Attributes.MarkerAttribute;
using CellAlignmentSettings = CellAlignment.CellAlignmentSettings;
using TextBodySettings = ShapeProperties.TextBodySettings;
using XmlValueConverter = XmlValues.XmlValueConverter;
using XmlReaderHelper = XmlReaderNavigation.XmlReaderHelper;
using ShapeConverter = DrawingAttributeConversion.ShapeConverter;
using CellFormat = DrawingFillFormats.CellFormat;
using StyleDefinition = StyleDefinitions.StyleDefinition;
using ExportedRowSection = ExportedRowSections.ExportedRowSection;
using ColumnFormat = ColumnWidthUnits.ColumnFormat;
using DrawingTextStyle = DrawingTextStyles.DrawingTextStyle;
using ShapeStyle = DrawingShapeStyles.ShapeStyle;
using DependencyEdge = StyleDependencies.DependencyEdge;

namespace Spreadsheet.Xml
{
    /// <summary>
    /// Keeps parsing state in fields rather than parameters. The reader field and the per-style
    /// fields are overwritten on every entry-point or ReadStyle call, so one instance must walk one
    /// stream in order, with no interleaved calls.
    /// </summary>
    internal class WorkbookStyleReader
    {
        /// <summary>
        /// Set by each entry point. Every private helper reads from this field, so a helper may
        /// only be called while it is positioned on the element that helper expects.
        /// </summary>
        private XmlTextReader reader;
        /// <summary>
        /// Receives every result: Formats, Tables, Fonts, Styles, Colors, Names, Links and Comments
        /// hold the parsed objects by name. It also supplies AddEntry and Lookup for number
        /// formats, Cache for font names, and Scale for length conversion.
        /// </summary>
        private WorkbookStore parent;
        /// <summary>
        /// Cached from store.Workbook.Worksheets in the constructor. ReadCellStyle uses it for the
        /// styles collection and for SetDefaultStyle.
        /// </summary>
        private WorksheetCollection _worksheets;

        /// <summary>
        /// Palette taken from the workbook's worksheets when the reader is constructed.
        /// </summary>
        private ColorPalette stylexfs;

        /// <summary>
        /// The family selects which reader ReadStyle calls. The name is the key under which that
        /// reader stores its result in the parent's tables.
        /// </summary>
        private string styleFamily;
        private string styleName;
        private string masterPageName;

        /// <summary>
        /// ReadCellStyle uses these two. The parent name is looked up in parent.Formats for a style
        /// index to inherit, and the data-style name is passed to parent.Lookup to get the custom
        /// number format.
        /// </summary>
        private string parentStyleName;
        private string dataStyleName;

        /// <summary>
        /// Fixed at construction and read only by ReadCellStyle. When true, styles are named and
        /// registered as named styles. When false, they become cell formats linked to their
        /// parent's index and go through FindOrAddStyle.
        /// </summary>
        private bool isNormal;

        /// <summary>
        /// Any literal text fragment inside a number style that matches this pattern is wrapped in
        /// double quotes before it is appended to the format string.
        /// </summary>
        private Regex textPattern;

        /// <summary>
        /// ReadNumberStyle clears this per style, and AppendNumberPart sets it whenever the
        /// decimals attribute is present, even with value 0. It lets ReadNumberStyle tell an
        /// explicit "0" from a bare default.
        /// </summary>
        private bool hasDecimals;

        /// <summary>
        /// ReadCellProperties sets this from one attribute, and ReadAlignment reads it to choose
        /// Fill instead of Left. ReadCellStyle clears it before and after each cell style so the
        /// flag cannot carry over.
        /// </summary>
        private bool repeatContent;

        //构造函数
        internal WorkbookStyleReader(WorkbookStore store, bool normal)
        {
            Runtime3.Bootstrap.Initialize();

            // Built once and reused for every text fragment of every number style this instance
            // reads.
            textPattern = new Regex(FeatureFlags.IUuZohKNx(633438));

            parent = store;
            stylexfs = store.Workbook.Worksheets.GetPalette();

            isNormal = normal;

            _worksheets = store.Workbook.Worksheets;
        }

        /// <summary>
        /// Reads a container of number-format elements, but only when the gate returns true. Each
        /// child whose lowercased name matches one of six lookups goes to ReadNumberStyle, and any
        /// other child is skipped.
        /// </summary>
        internal void ReadNumberFormats(XmlTextReader r)
        {
            if (FeatureFlags.iew(23760))
            {
                reader = r;

                // An empty element has no children and no end tag. Skip moves past it, whereas
                // Read would land on the next sibling and the loop would go on consuming elements
                // outside this container.
                if (r.IsEmptyElement)
                {
                    r.Skip();
                    return;
                }

                // Read steps from the start tag onto the first child node.
                r.Read();

                // Each branch inside consumes the current child completely, through Skip or
                // through a helper that ends in Skip or ReadElementString, so the helper's test
                // always sees the next sibling.
                while (XmlReaderHelper.MSp9pTp4w(reader))
                {
                    // Lowercasing the local name makes the match independent of the letter case in
                    // the source document.
                    string sNodeName = r.LocalName.ToLower();

                    if (sNodeName == FeatureFlags.IUuZohKNx(633472)
                        || sNodeName == FeatureFlags.IUuZohKNx(633496)
                        || sNodeName == FeatureFlags.IUuZohKNx(633524)
                        || sNodeName == FeatureFlags.IUuZohKNx(633556)
                        || sNodeName == FeatureFlags.IUuZohKNx(633580)
                        || sNodeName == FeatureFlags.IUuZohKNx(633604))
                    {
                        ReadNumberStyle();
                    }
                    else
                    {
                        r.Skip();   //Undefine sub-element
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other two entry points, this one has no gate. It routes three kinds of child:
        /// one is skipped whole, one goes to ReadStyle, and one goes to ReadFontFace.
        /// </summary>
        internal void ReadStyles(XmlTextReader r)
        {
            reader = r;

            if (r.IsEmptyElement)
            {
                r.Skip();
                return;
            }

            r.Read();

            while (XmlReaderHelper.MSp9pTp4w(reader))
            {
                string sNodeName = r.LocalName.ToLower();

                if (sNodeName == FeatureFlags.IUuZohKNx(633640))
                {
                    SkipElement();
                }
                else if (sNodeName == FeatureFlags.IUuZohKNx(633670))
                {
                    ReadStyle();
                }
                else if (sNodeName == FeatureFlags.IUuZohKNx(633684))
                {
                    ReadFontFace();
                }
                else
                {
                    r.Skip();   //Undefine sub-element
                }
            }
        }

        /// <summary>
        /// Accepts number styles, styles and font faces in one container, so number formats and
        /// cell styles are processed in document order. A cell style that names a data style
        /// therefore sees only the formats that came before it in the container.
        /// </summary>
        internal void ReadStyleSheet(XmlTextReader r)
        {
            if (FeatureFlags.iew(23764))
            {
                reader = r;

                if (r.IsEmptyElement)
                {
                    r.Skip();
                    return;
                }

                r.Read();

                while (XmlReaderHelper.MSp9pTp4w(reader))
                {
                    string sNodeName = r.LocalName.ToLower();

                    if (sNodeName == FeatureFlags.IUuZohKNx(633708))
                    {
                        SkipElement();
                    }
                    else if (sNodeName == FeatureFlags.IUuZohKNx(633738)
                        || sNodeName == FeatureFlags.IUuZohKNx(633762)
                        || sNodeName == FeatureFlags.IUuZohKNx(633790)
                        || sNodeName == FeatureFlags.IUuZohKNx(633822)
                        || sNodeName == FeatureFlags.IUuZohKNx(633846)
                        || sNodeName == FeatureFlags.IUuZohKNx(633870))
                    {
                        ReadNumberStyle();
                    }
                    else if (sNodeName == FeatureFlags.IUuZohKNx(633906))
                    {
                        ReadStyle();
                    }
                    else if (sNodeName == FeatureFlags.IUuZohKNx(633920))
                    {
                        ReadFontFace();
                    }
                    else
                    {
                        r.Skip();   //Undefine sub-element
                    }
                }
            }
        }

        /// <summary>
        /// Builds one format string by appending a fragment for each child in document order, then
        /// registers it with parent.AddEntry under the name attribute, together with any conditions
        /// that ReadStyleMap collected. Example: a number part with 1 integer digit and 2 decimals,
        /// followed by a text fragment T that does not match textPattern, yields "0.00T".
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadNumberStyle()
        {
            if (FeatureFlags.iew(23768)) return;
            string formatName = null;
            // Stays true when the attribute is absent or its lowercased value equals the lookup.
            // Any other value turns it false, which changes what one date element contributes.
            bool caseSensitive = true;

            string sAttrName;

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    sAttrName = reader.LocalName.ToLower();

                    if (sAttrName == FeatureFlags.IUuZohKNx(633944))
                    {
                        formatName = reader.Value;
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(633956))
                    {
                        caseSensitive = reader.Value.ToLower() == FeatureFlags.IUuZohKNx(634000);
                    }
                }

                // After the attribute loop the reader sits on an attribute. MoveToElement returns
                // it to the element, so IsEmptyElement, Read and Skip act on the element itself.
                reader.MoveToElement();
            }

            if(reader.IsEmptyElement)
            {
                // An empty element is still registered, with an empty format and a null condition
                // list, so a lookup under this name still finds an entry.
                parent.AddEntry(formatName, "", null);
                reader.Skip();
                return;
            }

            StringBuilder format = new StringBuilder();
            // Cleared here because AppendNumberPart only ever sets it to true. Otherwise a
            // previous style's decimals would stop the plain "0" check at the end from discarding
            // this one.
            hasDecimals = false;

            // Collects the DependencyEdge conditions from ReadStyleMap. It is passed to AddEntry
            // together with the finished format.
            ArrayList autoFormatType = new ArrayList();

            reader.Read();

            while (XmlReaderHelper.MSp9pTp4w(reader))
            {
                string txtElementName = reader.LocalName.ToLower();

                if (txtElementName == FeatureFlags.IUuZohKNx(634012))
                {
                    // ReadElementString consumes the element and its end tag, so no Skip follows.
                    // A fragment T that matches textPattern is appended as "T" in quotes, and any
                    // other fragment is appended as it is.
                    string text = reader.ReadElementString();
                    if (text != null)
                    {
                        if (textPattern.IsMatch(text))
                        {
                            format.Append('"');
                            format.Append(text);
                            format.Append('"');
                        }
                        else
                        {
                            format.Append(text);
                        }
                    }
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634024))
                {
                    AppendBracketText(format);
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634058)
                    || txtElementName == FeatureFlags.IUuZohKNx(634074))
                {
                    // This branch and the next produce the same number-part output, so three
                    // different element names all map to AppendNumberPart.
                    AppendNumberPart(format);
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634094))
                {
                    AppendNumberPart(format);
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634132))
                {
                    // '@' is the text placeholder in the target format syntax. The element's
                    // content is ignored and Skip consumes it.
                    format.Append('@');
                    reader.Skip();
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634160))
                {
                    // When caseSensitive is false, a fixed lookup string replaces the date part.
                    // Skip is needed here because AppendDatePart, which would otherwise consume
                    // the element, is not called.
                    if (!caseSensitive)
                    {
                        format.Append(FeatureFlags.IUuZohKNx(634330));
                        reader.Skip();
                        continue;
                    }
                    // Each date element passes its own lookup token to AppendDatePart, which
                    // appends it once and repeats it according to the element's attributes.
                    AppendDatePart(FeatureFlags.IUuZohKNx(634340), format);
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634174))
                {
                    AppendDatePart(FeatureFlags.IUuZohKNx(634346), format);
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634192))
                {
                    AppendDatePart(FeatureFlags.IUuZohKNx(634352), format);
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634210))
                {
                    AppendDatePart(FeatureFlags.IUuZohKNx(634358), format);
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634224))
                {
                    AppendDatePart(FeatureFlags.IUuZohKNx(634364), format);
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634236))
                {
                    AppendDatePart(FeatureFlags.IUuZohKNx(634372), format);
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634246))
                {
                    // These two elements contribute fixed strings. Their content is not read, so
                    // Skip consumes them.
                    format.Append(FeatureFlags.IUuZohKNx(634378));
                    reader.Skip();
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634272))
                {
                    format.Append(FeatureFlags.IUuZohKNx(634390));
                    reader.Skip();
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634286))
                {
                    // An empty currency element contributes '$'. Otherwise its text, for example
                    // C, is appended as "C" in quotes, and ReadElementString consumes the element.
                    if (reader.IsEmptyElement)
                    {
                        format.Append('$');
                        reader.Skip();
                        continue;
                    }

                    format.Append('"');
                    format.Append(reader.ReadElementString());
                    format.Append('"');
                }
                else if (txtElementName == FeatureFlags.IUuZohKNx(634320))
                {
                    // Adds at most one condition to autoFormatType and consumes the element.
                    ReadStyleMap(autoFormatType);
                }
                else
                {
                    reader.Skip();
                }
            }

            // A result of exactly "0" with no decimals attribute is dropped without registering
            // anything. For example, a single number part with 1 integer digit gives "0" and
            // nothing is added, while the same part with an explicit decimals value of 0 is
            // registered.
            if (format.Length == 1 && format[0] == '0' && !hasDecimals)
            {
                return;
            }

            // Registered even when no child added anything, in which case the format is an empty
            // string.
            parent.AddEntry(formatName, format.ToString(), autoFormatType);
        }

        /// <summary>
        /// Reads two attributes into a DependencyEdge and adds it to the list only when the first
        /// one is present. The element is consumed by Skip either way, so nothing inside it is
        /// read.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadStyleMap(ArrayList l)
        {
            if (FeatureFlags.iew(23772)) return;
            DependencyEdge condition = new DependencyEdge();
            string sAttrName;

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    sAttrName = reader.LocalName.ToLower();

                    if (sAttrName == FeatureFlags.IUuZohKNx(634404))
                    {
                        condition.RCON39ndS = reader.Value;
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(634426))
                    {
                        condition.qWOZlsBCN = reader.Value;
                    }
                }
                reader.MoveToElement();
            }

            // A condition that carries only the second attribute is discarded.
            if (condition.RCON39ndS != null)
            {
                l.Add(condition);
            }

            reader.Skip();
        }

        /// <summary>
        /// Runs only when the gate returns true. It appends token s once, appends it again when the
        /// first attribute's lowercased value matches the lookup, and appends it twice more
        /// whenever the second attribute appears, whatever its value. With token X and both
        /// attributes, the result is XXXX, and with only the first matching it is XX.
        /// </summary>
        [MarkerAttribute(true)]
        private void AppendDatePart(string s, StringBuilder format)
        {
            if (FeatureFlags.iew(23776))
            {
                format.Append(s);

                string sAttrName;

                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                    {
                        sAttrName = reader.LocalName.ToLower();

                        if (sAttrName == FeatureFlags.IUuZohKNx(634462))
                        {
                            if (reader.Value.ToLower() == FeatureFlags.IUuZohKNx(634494))
                                format.Append(s);
                        }
                        else if (sAttrName == FeatureFlags.IUuZohKNx(634476))
                        {
                            format.Append(s);
                            format.Append(s);
                        }
                    }
                    reader.MoveToElement();
                }
                // Consumes the element after its attributes have been used. Date elements
                // contribute nothing from their content.
                reader.Skip();
            }
        }

        /// <summary>
        /// Not gated. One attribute is converted by XmlValueConverter.LanguageCode, and a non-null
        /// result R is appended as [R]. A null result adds nothing, and the element is always
        /// consumed.
        /// </summary>
        [MarkerAttribute(true)]
        private void AppendBracketText(StringBuilder format)
        {
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    string sAttrName = reader.LocalName.ToLower();

                    if (sAttrName == FeatureFlags.IUuZohKNx(634506))
                    {
                        string bracketText = XmlValueConverter.LanguageCode(reader.Value);

                        if (bracketText != null)
                        {
                            format.Append('[');
                            format.Append(bracketText);
                            format.Append(']');
                        }
                    }
                }
                reader.MoveToElement();
            }
            reader.Skip();
        }

        /// <summary>
        /// Converts one number element's attributes into digit placeholders. The order is: padding
        /// for one flag, then integer digits, a decimal part, a fraction and a final zero run.
        /// Example: 2 integer digits and 3 decimals give "00.000". With the integer attribute
        /// absent and 2 decimals, the result is "0.00".
        /// </summary>
        [MarkerAttribute(true)]
        private void AppendNumberPart(StringBuilder format)
        {
            if (FeatureFlags.iew(23780)) return;
            bool hasSec = false;
            // -1 marks an absent attribute for the integer, blank, numerator and denominator
            // counts. decimalPlaces uses 0 both when absent and when explicitly zero, and
            // hasDecimals is what separates the two cases for ReadNumberStyle.
            int integerDigits = -1, decimalPlaces = 0;
            int numOfBlank = -1;
            int numeratorDigits = -1;
            int denominatorDigits = -1;

            string sAttrName;

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    sAttrName = reader.LocalName.ToLower();

                    if (sAttrName == FeatureFlags.IUuZohKNx(634520))
                    {
                        // ParseDouble followed by an int cast truncates, so "2.7" gives 2 integer
                        // digits.
                        integerDigits = (int)XmlValueConverter.ParseDouble(reader.Value);
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(634560))
                    {
                        hasDecimals = true;
                        decimalPlaces = (int)XmlValueConverter.ParseDouble(reader.Value);
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(634592))
                    {
                        numOfBlank = (int)XmlValueConverter.ParseDouble(reader.Value);
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(634634))
                    {
                        numeratorDigits = (int)XmlValueConverter.ParseDouble(reader.Value);
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(634678))
                    {
                        denominatorDigits = (int)XmlValueConverter.ParseDouble(reader.Value);
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(634726))
                    {
                        hasSec = reader.Value.ToLower() == FeatureFlags.IUuZohKNx(634746);
                    }
                }
                reader.MoveToElement();

            }

            // Every input is in the attributes, so the element is consumed before the string is
            // built. It is consumed whatever the output turns out to be.
            reader.Skip();

            // When the flag is set, a lookup string is appended and then '#' padding fills up to
            // three integer positions. Example: 1 integer digit gives "##" here and "0" below, and
            // an absent count (-1) gives four '#' characters.
            if (hasSec)
            {
                format.Append(FeatureFlags.IUuZohKNx(634758));

                if (integerDigits < 3)
                {
                    for (int i = 0; i < 3 - integerDigits; i++)
                        format.Append('#');
                }
            }

            // Zero integer digits produce a single '#', unless the flag above already padded. For
            // an absent count of -1 the loop runs zero times and adds nothing.
            if( integerDigits == 0)
            {
                if( !hasSec )
                    format.Append('#');
            }
            else
            {
                for( int i=0;i<integerDigits;i++)
                    format.Append('0');
            }

            // A leading '0' goes before the point only when the integer count is absent and the
            // flag is off, so the output never starts with a bare ".". Example: integer 3 and
            // decimals 1 give "000.0".
            if( decimalPlaces != 0)
            {

                if (!hasSec && integerDigits == -1)
                    format.Append('0');
                
                format.Append('.');

                for( int i =0;i<decimalPlaces;i++)
                    format.Append('0');
            }

            // A fraction is written only when both counts were given. Numerator 1 and denominator
            // 2 append "?/??" after the integer part.
            if (numeratorDigits != -1 && denominatorDigits != -1)
            {
                for (int i = 0; i < numeratorDigits; i++)
                    format.Append('?');
                format.Append('/');
                for (int i = 0; i < denominatorDigits; i++)
                    format.Append('?');
            }

            // When present, a lookup string is appended and then that many zeros. An explicit 0
            // appends the lookup string alone.
            if (numOfBlank != -1)
            {
                format.Append(FeatureFlags.IUuZohKNx(634766));

                for (int i = 0; i < numOfBlank; i++)
                    format.Append('0');
            }
        }

        /// <summary>
        /// Consumes the current element together with all of its descendants without reading them.
        /// </summary>
        private void SkipElement()
        {
            reader.Skip();
        }

        /// <summary>
        /// Loads the shared per-style fields from the element's attributes and dispatches on the
        /// family. The chosen family reader is responsible for consuming the element, and an
        /// unknown family is skipped whole.
        /// </summary>
        private void ReadStyle()
        {
            if (FeatureFlags.iew(23784)) return;

            // Cleared first so that an attribute missing on this element is null rather than the
            // previous style's value.
            dataStyleName = masterPageName = styleFamily = styleName = parentStyleName = null;

            string sAttrName;

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    sAttrName = reader.LocalName.ToLower();

                    if (sAttrName == FeatureFlags.IUuZohKNx(634774))
                    {
                        styleName = reader.Value;
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(634786))
                    {
                        styleFamily = reader.Value;
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(634802))
                    {
                        parentStyleName = reader.Value;
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(634840))
                    {
                        masterPageName = reader.Value;
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(634876))
                    {
                        dataStyleName = reader.Value;
                    }
                }

                reader.MoveToElement();
            }

            if (styleFamily == FeatureFlags.IUuZohKNx(634910))
            {
                ReadColumnStyle();
            }
            else if (styleFamily == FeatureFlags.IUuZohKNx(634938))
            {
                ReadRowStyle();
            }
            else if (styleFamily == FeatureFlags.IUuZohKNx(634960))
            {
                ReadTableStyle();
            }
            else if (styleFamily == FeatureFlags.IUuZohKNx(634974))
            {
                ReadCellStyle();
            }
            else if (styleFamily == FeatureFlags.IUuZohKNx(634998))
            {
                ReadTextStyle();
            }
            else if (styleFamily == FeatureFlags.IUuZohKNx(635010))
            {
                ReadParagraphStyle();
            }
            else if (styleFamily == FeatureFlags.IUuZohKNx(635032))
            {
                ReadGraphicStyle();
            }
            else
            {
                reader.Skip();
            }
        }

        /// <summary>
        /// Fills a CellFormat from four attributes, two of them converted by ShapeConverter. It is
        /// stored in parent.Comments under the key ncvNJrB6V() returns.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadFontFace()
        {
            if (FeatureFlags.iew(23788)) return;
            
            CellFormat f = new CellFormat();

            string sAttrName;

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    sAttrName = reader.LocalName.ToLower();

                    if (sAttrName == FeatureFlags.IUuZohKNx(635050))
                    {
                        f.kJAZvga2x(reader.Value);
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(635062))
                    {
                        f.method_3(reader.Value);
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(635074))
                    {
                        f.duz(ShapeConverter.mmRuuLtZg(reader.Value));
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(635086))
                    {
                        f.method_4(ShapeConverter.aUx2ePxH8(reader.Value));
                    }
                }

                reader.MoveToElement();
            }

            // Nothing is stored when the key is null. When the key already exists, the first
            // definition is kept and this one is discarded.
            if (f.ncvNJrB6V() != null && parent.Comments[f.ncvNJrB6V()] == null)
            {
                parent.Comments.Add(f.ncvNJrB6V(), f);
            }

            reader.Skip();
        }

        /// <summary>
        /// Registers a StyleDefinition under styleName with the master page name. One child's
        /// attributes then set visibility and right-to-left on it.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadTableStyle()
        {
            if (FeatureFlags.iew(23792)) return;
            StyleDefinition table = new StyleDefinition();
            table.SetName(styleName);
            table.SetMasterPageName(masterPageName);

            // Added before the children are read, so an empty element is still registered and the
            // setters below change the stored object.
            parent.Tables.Add(styleName, table);

            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();

            while (XmlReaderHelper.MSp9pTp4w(reader))
            {
                string sNodeName = reader.LocalName.ToLower();

                if (sNodeName == FeatureFlags.IUuZohKNx(635104))
                {
                    if (reader.HasAttributes)
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            string sAttrName = reader.LocalName.ToLower();

                            if (sAttrName == FeatureFlags.IUuZohKNx(635140))
                            {
                                // True only on an exact, case-sensitive match, because the value
                                // is not lowercased here.
                                table.SetVisible(reader.Value == FeatureFlags.IUuZohKNx(635186));
                            }
                            else if (sAttrName == FeatureFlags.IUuZohKNx(635158))
                            {
                                table.SetRightToLeft(ShapeConverter.ESlZ3cOQn(reader.Value));
                            }
                        }
                    }

                    reader.Skip();
                }
                else
                {
                    reader.Skip();
                }
            }
        }

        /// <summary>
        /// Builds an Aspose.Cells Style. It starts from the workbook's base style, or from a
        /// resolved parent style, then applies the number format and the property children. The
        /// result is registered according to isNormal or as the default, and its index is recorded
        /// in parent.Formats under styleName so later styles can name it as their parent.
        /// </summary>
        private void ReadCellStyle()
        {
            if (FeatureFlags.iew(23796))
            {
                Style style = null;
                // Stays 0 when there is no usable parent, and in that case 0 is what
                // FindOrAddStyle receives.
                int styleXf = 0;

                // Cleared so a flag from an earlier cell style cannot turn this style's Left
                // alignment into Fill.
                repeatContent = false;

                // For this one name, the object returned by bSHNNXiUoC() is edited directly, so
                // every change below applies to it in place. parent.Title receives the original
                // styleName.
                if (styleName.ToLower() == FeatureFlags.IUuZohKNx(635198))
                {
                    style = parent.Workbook.Worksheets.bSHNNXiUoC();
                    parent.Title = styleName;
                }
                else
                {
                    // Any other name gets a new Style seeded from that same object, so properties
                    // that are not given start from it.
                    style = new Style(parent.Workbook.Worksheets);
                    style.Copy(parent.Workbook.Worksheets.bSHNNXiUoC());

                    if (isNormal)
                    {
                        style.Name = styleName;
                        style.SetAppliedGroups(0);
                        style.SetIsCellFormat(false);
                    }
                }

                // The parent is applied only when its name is in parent.Formats and the stored
                // index is below the styles count. Otherwise the seed from above stays.
                if (parentStyleName != null && parent.Formats[parentStyleName] != null)
                {
                    styleXf = (int)parent.Formats[parentStyleName];

                    if (styleXf < _worksheets.GetStyles().Count)
                    {
                        Style referStyle = _worksheets.GetStyles().StyleAt(styleXf);

                        style.Copy(referStyle);

                        // Applied groups are reset after the copy. In non-normal mode the style
                        // also becomes a cell format that points at the parent's index.
                        style.SetAppliedGroups(0);

                        if (!isNormal)
                        {
                            style.SetIsCellFormat(true);
                            style.SetParentIndex(styleXf);

                        }
                    }
                }

                // A null or empty data-style name leaves Custom as it was seeded or copied.
                if (dataStyleName != null && dataStyleName != "")
                {
                    string customStr = parent.Lookup(dataStyleName);
                    style.Custom = customStr;
                }

                // Children are applied in document order. A cell-properties child must come before
                // the alignment child for repeatContent to affect alignment.
                if (!reader.IsEmptyElement)
                {
                    reader.Read();

                    while (XmlReaderHelper.MSp9pTp4w(reader))
                    {
                        string sNodeName = reader.LocalName.ToLower();

                        if (sNodeName == FeatureFlags.IUuZohKNx(635216))
                        {
                            ReadCellProperties(style);
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(635262))
                        {
                            ReadFontProperties(style.Font);
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(635296))
                        {
                            // Starting from General means an alignment element without the
                            // horizontal attribute sets General, not the inherited alignment.
                            CellAlignmentSettings alignment = new CellAlignmentSettings();
                            alignment.Alignment = TextAlignmentType.General;
                            ReadAlignment(alignment);
                            style.HorizontalAlignment = alignment.Alignment;

                            // The indent is kept only for Left or Right alignment. For Center,
                            // Fill or other values the computed indent is dropped.
                            if (style.HorizontalAlignment == TextAlignmentType.Left
                                || style.HorizontalAlignment == TextAlignmentType.Right)
                            {
                                style.IndentLevel = alignment.Indent;
                            }
                        }
                        else
                        {
                            reader.Skip();
                        }
                    }
                }
                else
                {
                    reader.Skip();
                }

                int worksheetsNumber = 0;

                // For this name the style becomes the worksheets' default, and 0 is recorded as
                // its index.
                if (styleName.ToLower() == FeatureFlags.IUuZohKNx(635340))
                {
                    _worksheets.SetDefaultStyle(style);
                }
                else
                {
                    // Named styles go through RegisterStyle, which yields the index. A style
                    // without a name is appended, and its index is the last position, Count - 1.
                    if (isNormal)
                    {
                        if (style.Name != null)
                        {
                            worksheetsNumber = _worksheets.GetStyles().RegisterStyle(style);
                        }
                        else
                        {
                            _worksheets.GetStyles().Add(style);

                            worksheetsNumber = _worksheets.GetStyles().Count - 1;
                        }
                    }
                    else
                    {
                        // In non-normal mode FindOrAddStyle receives the style and the parent
                        // index, which is 0 when no parent was resolved.
                        worksheetsNumber = _worksheets.GetStyles().FindOrAddStyle(style, styleXf);
                    }
                }

                // A later definition with the same name overwrites the stored index, so styles
                // read after it inherit from the newer definition.
                if (parent.Formats[styleName] != null)
                {
                    parent.Formats[styleName] = worksheetsNumber;

                }
                else
                {
                    parent.Formats.Add(styleName, worksheetsNumber);
                }

                // Cleared again so that ReadAlignment, when called from paragraph or graphic
                // styles, sees false.
                repeatContent = false;
            }
        }

        /// <summary>
        /// Creates a ColumnWidth and stores it in parent.Fonts under styleName before reading, so
        /// an empty element still leaves an entry. One child attribute sets its width.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadColumnStyle()
        {
            if (FeatureFlags.iew(23800)) return;
            ColumnWidth column = new ColumnWidth();

            parent.Fonts.Add(styleName, column);

            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();

            while (XmlReaderHelper.MSp9pTp4w(reader))
            {
                string sNodeName = reader.LocalName.ToLower();

                if (sNodeName == FeatureFlags.IUuZohKNx(635358))
                {
                    if (reader.HasAttributes)
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            string sAttrName = reader.LocalName.ToLower();

                            if (sAttrName == FeatureFlags.IUuZohKNx(635408))
                            {
                                // The length is converted with parent.Scale through
                                // LengthToPoints, and the result is passed to SetWidthInches as it
                                // is.
                                column.SetWidthInches(XmlValueConverter.LengthToPoints(parent.Scale, reader.Value));
                            }
                        }
                    }

                    reader.Skip();
                }
                else
                {
                    reader.Skip();
                }
            }
        }

        /// <summary>
        /// Creates an ExportedRowSection and stores it in parent.Styles under styleName before
        /// reading. One child's attributes then set a height, a flag and a ColumnFormat on it.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadRowStyle()
        {
            if (FeatureFlags.iew(23804))
            {
                ExportedRowSection row = new ExportedRowSection();

                parent.Styles.Add(styleName, row);

                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }

                reader.Read();

                while (XmlReaderHelper.MSp9pTp4w(reader))
                {
                    string sNodeName = reader.LocalName.ToLower();

                    if (sNodeName == FeatureFlags.IUuZohKNx(635436))
                    {
                        if (reader.HasAttributes)
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                string sAttrName = reader.LocalName.ToLower();

                                if (sAttrName == FeatureFlags.IUuZohKNx(635480))
                                {
                                    row.xcsrOc8tu(XmlValueConverter.LengthToPoints(parent.Scale, reader.Value));
                                }
                                else if (sAttrName == FeatureFlags.IUuZohKNx(635504))
                                {
                                    // The flag is true only on an exact match of the value.
                                    row.method_1(reader.Value == FeatureFlags.IUuZohKNx(635620));
                                }
                                else if (sAttrName == FeatureFlags.IUuZohKNx(635552))
                                {
                                    // Three values map to Auto, Column and Page. Any other value
                                    // leaves the setting untouched.
                                    if (reader.Value == FeatureFlags.IUuZohKNx(635580))
                                        row.method_3(ColumnFormat.Auto);
                                    else if (reader.Value == FeatureFlags.IUuZohKNx(635592))
                                        row.method_3(ColumnFormat.Column);
                                    else if (reader.Value == FeatureFlags.IUuZohKNx(635608))
                                        row.method_3(ColumnFormat.Page);
                                }
                            }
                        }

                        reader.Skip();
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
            }

        }

        /// <summary>
        /// Creates a Font against the workbook's worksheets and stores it in parent.Colors under
        /// styleName before reading. A matching child then fills it through ReadFontProperties.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadTextStyle()
        {
            if (FeatureFlags.iew(23808))
            {
                Font font = new Font(parent.Workbook.Worksheets, null, false);

                parent.Colors.Add(styleName, font);

                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }

                reader.Read();

                while (XmlReaderHelper.MSp9pTp4w(reader))
                {
                    string sNodeName = reader.LocalName.ToLower();

                    if (sNodeName == FeatureFlags.IUuZohKNx(635632))
                    {
                        ReadFontProperties(font);
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
            }
        }

        /// <summary>
        /// Stores a DrawingTextStyle in parent.Names under styleName. It carries an alignment
        /// object and, when the element has a font child, a Font, which its two children fill in.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadParagraphStyle()
        {
            if (FeatureFlags.iew(23812))
            {
                CellAlignmentSettings alignment = new CellAlignmentSettings();

                DrawingTextStyle f = new DrawingTextStyle();

                // The alignment is attached before reading. ReadAlignment later changes this same
                // instance, so the stored style sees those values.
                f.CnLNKiM8i = alignment;
                parent.Names.Add(styleName, f);

                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }

                reader.Read();

                while (XmlReaderHelper.MSp9pTp4w(reader))
                {
                    string sNodeName = reader.LocalName.ToLower();

                    if (sNodeName == FeatureFlags.IUuZohKNx(635666))
                    {
                        // A font is created only when this child is present. Otherwise dvy keeps
                        // whatever DrawingTextStyle starts with.
                        f.dvy = new Font(parent.Workbook.Worksheets, null, false);
                        ReadFontProperties(f.dvy);
                    }
                    else if (sNodeName == FeatureFlags.IUuZohKNx(635700))
                    {
                        ReadAlignment(alignment);
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
            }

        }

        /// <summary>
        /// Builds a ShapeStyle that links a TextBodySettings and an alignment object, which its two
        /// children fill in.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadGraphicStyle()
        {
            if (FeatureFlags.iew(23816))
            {
                TextBodySettings properties = new TextBodySettings();
                CellAlignmentSettings aligns = new CellAlignmentSettings();
                ShapeStyle fb = new ShapeStyle();
                fb.HpuNTjLia = properties;
                fb.fdb = aligns;

                // Only the first graphic style with a given name is stored. A later one with the
                // same name is still parsed, but into an object that is not kept.
                if (parent.Links[styleName] == null)
                    parent.Links.Add(styleName, fb);

                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }

                reader.Read();

                while (XmlReaderHelper.MSp9pTp4w(reader))
                {
                    string sNodeName = reader.LocalName.ToLower();

                    if (sNodeName == FeatureFlags.IUuZohKNx(635744))
                    {
                        ReadGraphicProperties(properties);
                    }
                    else if (sNodeName == FeatureFlags.IUuZohKNx(635784))
                    {
                        ReadAlignment(aligns);
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
            }

        }

        /// <summary>
        /// Copies sixteen attributes onto the settings. Fifteen are stored as raw strings and one
        /// is parsed with ParseHexColor. Unknown attributes are ignored, and the element is always
        /// consumed.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadGraphicProperties(TextBodySettings n)
        {
            if (FeatureFlags.iew(23820)) return;
            string sAttrName;

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    sAttrName = reader.LocalName.ToLower();

                    if (sAttrName == FeatureFlags.IUuZohKNx(635828))
                        n.CnLNKiM8i = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(635854))
                        n.dvb = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(635880))
                        n.BDDuI4NBA = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(635912))
                        n.dvc = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(635940))
                        n.pGZ8de8uX = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(635970))
                        n.dvd = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636020))
                        n.yaNLW86B5 = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636074))
                        n.YriPa81n3 = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636086))
                        n.o3VUhY3YB = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636120))
                        n.dve = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636136))
                        n.dvf = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636152))
                        n.JlDIjULoF = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636180))
                        n.dvg = XmlValueConverter.ParseHexColor(reader.Value);
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636208))
                        n.dvh = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636240))
                        n.dvi = reader.Value;
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636274))
                        n.dvj = reader.Value;
                }
                reader.MoveToElement();
            }

            reader.Skip();
        }

        /// <summary>
        /// Sets the horizontal alignment and the indent from two attributes. Values that match none
        /// of the four lookups leave Alignment unchanged.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadAlignment(CellAlignmentSettings x)
        {
            if (FeatureFlags.iew(23824)) return;
            string sAttrName;

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    sAttrName = reader.LocalName.ToLower();

                    if (sAttrName == FeatureFlags.IUuZohKNx(636310))
                    {
                        // One value depends on repeatContent: Fill when a cell-properties child
                        // earlier in the same cell style set it, otherwise Left.
                        if (reader.Value == FeatureFlags.IUuZohKNx(636360))
                        {
                            if (repeatContent)
                                x.Alignment = TextAlignmentType.Fill;
                            else
                                x.Alignment = TextAlignmentType.Left;
                        }
                        else if (reader.Value == FeatureFlags.IUuZohKNx(636374))
                        {
                            x.Alignment = TextAlignmentType.Right;
                        }
                        else if (reader.Value == FeatureFlags.IUuZohKNx(636384))
                        {
                            x.Alignment = TextAlignmentType.Center;
                        }
                        else if (reader.Value == FeatureFlags.IUuZohKNx(636400))
                        {
                            x.Alignment = TextAlignmentType.Justify;
                        }
                    }
                    else if (sAttrName == FeatureFlags.IUuZohKNx(636334))
                    {
                        // The indent is the length in points times 2.54 divided by 25.416,
                        // truncated. Example: 30 points gives 76.2 / 25.416 ≈ 2.998, which becomes
                        // 2, and 10 points becomes 0.
                        x.Indent = (int)(XmlValueConverter.LengthToPoints(parent.Scale, reader.Value) * 2.54 / 25.415999999999997);
                    }
                }

                reader.MoveToElement();
            }

            reader.Skip();
        }

        /// <summary>
        /// Applies text attributes to a Font: colour, name, bold, italic, strikeout, size,
        /// underline and sub- or superscript. Attributes that are absent leave the font unchanged,
        /// and the element is consumed even when it has no attributes.
        /// </summary>
        private void ReadFontProperties(Font f)
        {
            if (FeatureFlags.iew(23828))
            {
                if (reader.HasAttributes)
                {
                    string underline = null;
                    string underline2 = null;

                    while (reader.MoveToNextAttribute())
                    {
                        string sAttrName = reader.LocalName.ToLower();

                        if (sAttrName == FeatureFlags.IUuZohKNx(636418))
                        {
                            // Clears the colour whatever the value. A colour attribute that comes
                            // later in the same element sets it again, so attribute order decides
                            // the result.
                            f.Color = System.Drawing.Color.Empty;
                        }
                        else if (sAttrName == FeatureFlags.IUuZohKNx(636464))
                        {
                            // When parent.Cache has an entry for the value, the name stored there
                            // is used. Otherwise the value itself becomes the font name.
                            if (parent.Cache[reader.Value] != null)
                            {
                                f.SetName((string)parent.Cache[reader.Value]);
                            }
                            else
                            {
                                f.SetName(reader.Value);
                            }
                        }
                        else if (sAttrName == FeatureFlags.IUuZohKNx(636486))
                        {
                            // Each of these three flags is true only when the lowercased value
                            // equals its lookup, so any other explicit value clears the flag.
                            f.IsBold = reader.Value.ToLower() == FeatureFlags.IUuZohKNx(636738);
                        }
                        else if (sAttrName == FeatureFlags.IUuZohKNx(636512))
                        {
                            f.IsItalic = reader.Value.ToLower() == FeatureFlags.IUuZohKNx(636750);
                        }
                        else if (sAttrName == FeatureFlags.IUuZohKNx(636536))
                        {
                            f.IsStrikeout = reader.Value.ToLower() == FeatureFlags.IUuZohKNx(636766);
                        }
                        else if (sAttrName == FeatureFlags.IUuZohKNx(636586))
                        {
                            // The size passes through LengthToPoints with parent.Scale.
                            f.DoubleSize = XmlValueConverter.LengthToPoints(parent.Scale, reader.Value);
                        }
                        else if (sAttrName == FeatureFlags.IUuZohKNx(636608))
                        {
                            f.Color = XmlValueConverter.ParseHexColor(reader.Value);
                        }
                        else if (sAttrName == FeatureFlags.IUuZohKNx(636622))
                        {
                            underline = reader.Value;
                        }
                        else if (sAttrName == FeatureFlags.IUuZohKNx(636666))
                        {
                            underline2 = reader.Value;
                        }
                        else if (sAttrName == FeatureFlags.IUuZohKNx(636708))
                        {
                            // Needs a space in the value and a value different from the lookup. A
                            // first token that starts with '-' sets subscript, and anything else
                            // sets superscript. Example: "-33% 58%" gives subscript, "33% 58%"
                            // gives superscript, and a single token is ignored. Neither flag is
                            // ever set back to false here.
                            int index = reader.Value.IndexOf(' ');

                            if (index != -1 && !reader.Value.Equals(FeatureFlags.IUuZohKNx(636780)))
                            {
                                string[] suStringsplit = reader.Value.Split(new char[1] { ' ' });

                                if (suStringsplit.Length >= 2)
                                    if (suStringsplit[0][0] == '-')
                                    {
                                        f.IsSubscript = true;
                                    }
                                    else
                                    {
                                        f.IsSuperscript = true;
                                    }
                            }
                        }

                        // Checked after every attribute, so the result reflects all the attributes
                        // read so far, whatever their order. A matching underline value sets
                        // Single, and a matching second value upgrades it to Double. When the
                        // first never matches, Underline is not touched.
                        if (underline != null && underline == FeatureFlags.IUuZohKNx(636798))
                        {
                            f.Underline = FontUnderlineType.Single;

                            if (underline2 == FeatureFlags.IUuZohKNx(636812))
                                f.Underline = FontUnderlineType.Double;
                        }

                    }

                    reader.MoveToElement();
                }

                reader.Skip();
            }
        }

        /// <summary>
        /// Applies borders, rotation, shrink and wrap, vertical alignment, repeat mode, background
        /// and protection to the style. Rotation is gathered across all attributes and set once
        /// after the loop.
        /// </summary>
        private void ReadCellProperties(Style x)
        {
            if (FeatureFlags.iew(23832))
            {
                if (reader.HasAttributes)
                {
                    // These three are applied after the loop, so the rotation does not depend on
                    // attribute order.
                    double angle = 0;
                    bool has = false;
                    bool ver = false;

                    while (reader.MoveToNextAttribute())
                    {
                        string sNodeName = reader.LocalName.ToLower();

                        if (sNodeName == FeatureFlags.IUuZohKNx(636828))
                        {
                            // For the all-sides attribute, the lookup value clears the four sides,
                            // but only when the style already has borders. Otherwise continue
                            // leaves Borders untouched. Any other value is parsed onto the left
                            // border and copied to top, right and bottom.
                            if (reader.Value == FeatureFlags.IUuZohKNx(637254))
                            {
                                if (!x.HasBorders())
                                {
                                    continue;
                                }

                                x.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                                x.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                                x.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                                x.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;

                            }
                            else
                            {
                                ApplyBorder(x.Borders[BorderType.LeftBorder], reader.Value);

                                x.Borders[BorderType.TopBorder].CopyFrom(x.Borders[BorderType.LeftBorder]);
                                x.Borders[BorderType.RightBorder].CopyFrom(x.Borders[BorderType.LeftBorder]);
                                x.Borders[BorderType.BottomBorder].CopyFrom(x.Borders[BorderType.LeftBorder]);
                            }
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(636844))
                        {
                            // Each side follows the same pattern. The lookup value clears that
                            // side only if borders exist, and any other value goes through
                            // ApplyBorder.
                            if (reader.Value != FeatureFlags.IUuZohKNx(637266))
                            {
                                ApplyBorder(x.Borders[BorderType.LeftBorder], reader.Value);
                            }
                            else
                            {
                                if (!x.HasBorders())
                                {
                                    continue;
                                }
                                x.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                            }
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(636870))
                        {
                            if (reader.Value != FeatureFlags.IUuZohKNx(637278))
                            {
                                ApplyBorder(x.Borders[BorderType.RightBorder], reader.Value);
                            }
                            else
                            {
                                if (!x.HasBorders())
                                {
                                    continue;
                                }
                                x.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                            }
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(636898))
                        {
                            if (reader.Value != FeatureFlags.IUuZohKNx(637290))
                            {
                                ApplyBorder(x.Borders[BorderType.TopBorder], reader.Value);
                            }
                            else
                            {
                                if(!x.HasBorders())
                                {
                                    continue;
                                }
                                x.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                            }
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(636922))
                        {
                            if (reader.Value != FeatureFlags.IUuZohKNx(637302))
                            {
                                ApplyBorder(x.Borders[BorderType.BottomBorder], reader.Value);
                            }
                            else
                            {
                                if (!x.HasBorders())
                                {
                                    continue;
                                }
                                x.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;
                            }
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(636952))
                        {
                            // Diagonals are set only by their own attributes. The all-sides
                            // attribute never changes them.
                            if (reader.Value != FeatureFlags.IUuZohKNx(637314))
                            {
                                ApplyBorder(x.Borders[BorderType.DiagonalUp], reader.Value);
                            }
                            else
                            {
                                if (!x.HasBorders())
                                {
                                    continue;
                                }
                                x.Borders[BorderType.DiagonalUp].LineStyle = CellBorderType.None;
                            }
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(636984))
                        {
                            if (reader.Value != FeatureFlags.IUuZohKNx(637326))
                            {
                                ApplyBorder(x.Borders[BorderType.DiagonalDown], reader.Value);
                            }
                            else
                            {
                                if (!x.HasBorders())
                                {
                                    continue;
                                }
                                x.Borders[BorderType.DiagonalDown].LineStyle = CellBorderType.None;
                            }
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(637016))
                        {
                            // Angles above 90 are shifted down by 360. For example 270 becomes
                            // -90, while 45 and 90 stay the same.
                            has = true;
                            angle = XmlValueConverter.ParseDouble(reader.Value);
                            if (angle > 90)
                            {
                                angle -= 360;
                            }
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(637048))
                        {
                            // This flag takes priority after the loop and sets the rotation to
                            // 255, whatever angle was read.
                            if (reader.Value == FeatureFlags.IUuZohKNx(637338))
                                ver = true;
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(637070))
                        {
                            // Both of these are true only on an exact match, so any other value
                            // turns the property off.
                            x.ShrinkToFit = reader.Value == FeatureFlags.IUuZohKNx(637348);
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(637100))
                        {
                            x.IsTextWrapped = reader.Value == FeatureFlags.IUuZohKNx(637360);
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(637126))
                        {
                            // One value gives Top, two give Bottom and three give Center. Any
                            // other value leaves the vertical alignment as inherited.
                            string vertical = reader.Value;

                            if (vertical == FeatureFlags.IUuZohKNx(637372))
                            {
                                x.VerticalAlignment = TextAlignmentType.Top;
                            }
                            else if (vertical == FeatureFlags.IUuZohKNx(637382)
                                || vertical == FeatureFlags.IUuZohKNx(637404))
                            {
                                x.VerticalAlignment = TextAlignmentType.Bottom;
                            }
                            else if (vertical == FeatureFlags.IUuZohKNx(637420)
                                || vertical == FeatureFlags.IUuZohKNx(637440)
                                || vertical == FeatureFlags.IUuZohKNx(637456))
                            {
                                x.VerticalAlignment = TextAlignmentType.Center;
                            }
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(637158))
                        {
                            // Kept in the field for ReadAlignment. It takes effect only when an
                            // alignment child follows later in the same cell style.
                            repeatContent = reader.Value == FeatureFlags.IUuZohKNx(637472);
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(637190))
                        {
                            // A value beginning with '#' becomes a solid fill in that colour.
                            // Among the other values, only the lookup sets the pattern to None,
                            // and the rest leave the fill unchanged.
                            if (reader.Value[0] == '#')
                            {
                                x.ForegroundColor = XmlValueConverter.ParseHexColor(reader.Value);
                                x.Pattern = BackgroundType.Solid;
                            }
                            else
                            {
                                if (reader.Value == FeatureFlags.IUuZohKNx(637484))
                                    x.Pattern = BackgroundType.None;
                            }
                        }
                        else if (sNodeName == FeatureFlags.IUuZohKNx(637226))
                        {
                            // Four values map to the lock and hide-formula pairs (true, true),
                            // (false, false), (false, true) and (true, false). Unmatched values
                            // leave both unchanged.
                            string protection = reader.Value;

                            if (protection == FeatureFlags.IUuZohKNx(637510)
                                || protection == FeatureFlags.IUuZohKNx(637562))
                            {
                                x.IsFormulaHidden = true;
                                x.IsLocked = true;
                            }
                            else if (protection == FeatureFlags.IUuZohKNx(637614))
                            {
                                x.IsLocked = false;
                                x.IsFormulaHidden = false;
                            }
                            else if (protection == FeatureFlags.IUuZohKNx(637626))
                            {
                                x.IsLocked = false;
                                x.IsFormulaHidden = true;
                            }
                            else if (protection == FeatureFlags.IUuZohKNx(637658))
                            {
                                x.IsLocked = true;
                                x.IsFormulaHidden = false;
                            }
                        }
                    }

                    if (ver)
                    {
                        x.RotationAngle = 255;
                    }
                    else
                        if (has)
                    {
                        x.RotationAngle = (int)angle;
                    }

                    reader.MoveToElement();
                }

                reader.Skip();
            }
        }

        /// <summary>
        /// Parses a border value of the form "width style #colour" onto one Border. Any colour
        /// after '#' is applied first. The style token can settle the line style by itself;
        /// otherwise the width token decides it, by name or by size in points.
        /// </summary>
        private void ApplyBorder(Border x, string str)
        {
            if (FeatureFlags.iew(23836))
            {
                // The text after '#' is parsed as the colour, and the remainder is trimmed before
                // it is split.
                int pondIndex = str.IndexOf('#');

                if (pondIndex != -1)
                {
                    string colorString = str.Substring(pondIndex + 1);
                    x.Color = XmlValueConverter.ParseHexColor(colorString);
                    str = str.Substring(0, pondIndex).Trim();
                }

                // The value is split at the first space: the part before is the width token and
                // the rest, trimmed, is the style token. Without a space, both tokens are the
                // whole string.
                pondIndex = str.IndexOf(' ');

                string lineType = str;

                if (pondIndex != -1)
                {
                    lineType = str.Substring(pondIndex + 1).Trim();
                    str = str.Substring(0, pondIndex);
                }

                // Two style tokens decide the result on their own, None and Double, and the width
                // is ignored.
                if (lineType == FeatureFlags.IUuZohKNx(637680))
                {
                    x.LineStyle = CellBorderType.None;
                    return;
                }
                if (lineType == FeatureFlags.IUuZohKNx(637692))
                {
                    x.LineStyle = CellBorderType.Double;
                    return;
                }

                // Thin is the fallback. It stays when the width token is empty or measures more
                // than 4 points.
                x.LineStyle = CellBorderType.Thin;

                if (str != null && str != "")
                {
                    // Four named widths map straight to Thin, Thick, Medium and Hair.
                    if (str == FeatureFlags.IUuZohKNx(637708))
                    {
                        x.LineStyle = CellBorderType.Thin;
                        return;
                    }
                    if (str == FeatureFlags.IUuZohKNx(637720))
                    {
                        x.LineStyle = CellBorderType.Thick;
                        return;
                    }
                    if (str == FeatureFlags.IUuZohKNx(637734))
                    {
                        x.LineStyle = CellBorderType.Medium;
                        return;
                    }
                    if (str == FeatureFlags.IUuZohKNx(637750))
                    {
                        x.LineStyle = CellBorderType.Hair;
                        return;
                    }

                    // Otherwise the width is converted to points and bucketed: up to 0.05 is Hair,
                    // up to 1 is Thin, up to 2.5 is Medium and up to 4 is Thick. Example: 1.8
                    // points gives Medium, and 6 points keeps Thin.
                    double d = XmlValueConverter.LengthToPoints(parent.Scale, str);

                    if (d <= 0.05)
                    {
                        x.LineStyle = CellBorderType.Hair;
                        return;
                    }
                    if (d <= 1)
                    {
                        x.LineStyle = CellBorderType.Thin;
                        return;
                    }
                    if (d <= 2.5)
                    {
                        x.LineStyle = CellBorderType.Medium;
                        return;
                    }
                    if (d <= 4)
                        x.LineStyle = CellBorderType.Thick;
                }
            }
        }
    }
}
