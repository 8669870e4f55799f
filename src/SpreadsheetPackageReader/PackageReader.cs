/*
 * Reads a package part's XML in two ways: a static format check and a pass that turns its child
 * elements into content-type records for the workbook. DetectFormat opens its own reader from the
 * archive and maps an attribute pair on a matching child to one of four spreadsheet formats,
 * falling back to Xlsx. ReadEntries walks a caller-supplied reader and sends each of two element
 * kinds to ProcessOverride or AddContentType. ProcessOverride also sets the registry's Label and
 * workbook flags. Both passes first call ReadRootElement, which checks the root element's name.
 */
using System;
using System.Collections;
using System.Xml;
namespace SpreadsheetPackageReader
{
    class PackageReader
    {
        /// <summary>
        /// Supplies the workbook whose list and flags are updated, and holds Label, which only the
        /// first qualifying part path sets.
        /// </summary>
        SheetImportRegistry.WorksheetRegistry registry;
        /// <summary>
        /// Holds the same ArrayList object as the workbook's list, so each record added here lands
        /// directly in the workbook.
        /// </summary>
        ArrayList entries;
        internal PackageReader(SheetImportRegistry.WorksheetRegistry a)
        {
            registry=a;
            entries=registry.Workbook.ati.CTA6OEGO5;
        }
        internal static global::Aspose.Cells.FileFormatType DetectFormat(PackageArchives.PackageArchive a)
        {
            string b=Resources2.FeatureFlags.IUuZohKNx(415768);
            XmlTextReader c=WorkbookLoading.WorkbookLoader.Abim6bufA(a,b);
            // Throws InvalidData unless the first content node is the expected root element.
            ReadRootElement(c);
            // An empty root has no children, so Xlsx is returned without scanning.
            if (c.IsEmptyElement)
                return global::Aspose.Cells.FileFormatType.Xlsx;
            c.Read();
            // Walks the root's children until the reader reaches the root's end tag.
            while (c.NodeType!=XmlNodeType.EndElement)
            {
                c.MoveToContent();
                if (c.NodeType!=XmlNodeType.Element)
                {
                    // Moves past text, comments and other non-element nodes, then checks the next
                    // node.
                    c.Skip();
                    continue;
                }
                if (c.LocalName==Resources2.FeatureFlags.IUuZohKNx(415810))
                {
                    String teps=c.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(415830));
                    String tepo=c.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(415850));
                    // The first attribute is lowercased before comparing, but the second is
                    // compared exactly, so case matters in the value that picks the format.
                    if (teps.ToLower().Equals(Resources2.FeatureFlags.IUuZohKNx(415876)) && tepo!=null)
                    {
                        if (tepo==Resources2.FeatureFlags.IUuZohKNx(415912))
                            return global::Aspose.Cells.FileFormatType.Xlsx;
                        if (tepo==Resources2.FeatureFlags.IUuZohKNx(416064))
                            return global::Aspose.Cells.FileFormatType.Xltx;
                        if (tepo==Resources2.FeatureFlags.IUuZohKNx(416222))
                            return global::Aspose.Cells.FileFormatType.Xlsm;
                        if (tepo==Resources2.FeatureFlags.IUuZohKNx(416330))
                            return global::Aspose.Cells.FileFormatType.Xltm;
                    }
                }
                // Skips the whole child, subtree included, when it is not a match.
                c.Skip();
            }
            // Reached only when no child picked a format; the root end tag is consumed before the
            // Xlsx fallback.
            c.ReadEndElement();
            c.Close();
            return global::Aspose.Cells.FileFormatType.Xlsx;
        }
        internal void ReadEntries(XmlTextReader a)
        {
            ReadRootElement(a);
            // An empty root yields no records.
            if (a.IsEmptyElement)return;
            a.Read();
            while (a.NodeType!=XmlNodeType.EndElement)
            {
                a.MoveToContent();
                if (a.NodeType!=XmlNodeType.Element)
                    a.Skip();
                else 
                if (a.LocalName==Resources2.FeatureFlags.IUuZohKNx(416444))
                {
                    String path=a.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(416464));
                    String type=a.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(416484));
                    // The attributes are read before Skip, because Skip moves the reader past the
                    // element.
                    a.Skip();
                    ProcessOverride(path,type);
                }
                else if (a.LocalName ==Resources2.FeatureFlags.IUuZohKNx(416510))
                    {
                        // The extension is lowercased, so extensions differing only in case give
                        // the same key.
                        String extension=a.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(416528)).ToLower();
                        String tepi=a.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(416550));
                        a.Skip();
                        // Entries whose type equals either of these two resource strings are
                        // dropped. The rest are stored with the flag set to true, no path and the
                        // extension.
                        if (tepi != Resources2.FeatureFlags.IUuZohKNx(416576) && tepi != Resources2.FeatureFlags.IUuZohKNx(416610))
                            AddContentType(true,null,tepi,extension);
                    }
                    else
                        a.Skip();
            }
        }
        void ProcessOverride(string a,string b)
        {
            // Path and type must both be non-null and non-empty. Otherwise CellsException
            // InvalidData is thrown, and that check also makes path index 0 safe below.
            if (a!=null &&b!=null && a.Length>0 &&b.Length>0)
            {
                // A record is added only for types in the fixed list. The Label and flag checks
                // below run for every type.
                if (IsRegisteredType(b))
                    AddContentType(false,a,b,null);
                string kind=b.ToLower();
                if (kind==Resources2.FeatureFlags.IUuZohKNx(416726))
                {
                    // Four type values share this rule: Label is set only while it is still null,
                    // so the first qualifying path wins. A path ending in that branch's excluded
                    // suffix is ignored.
                    if (registry.Label==null)
                        if (!(a.EndsWith(Resources2.FeatureFlags.IUuZohKNx(417342))))
                        {
                            registry.Label=a;
                            // A leading slash is dropped, e.g. "/a/b.xml" becomes "a/b.xml".
                            if (a[0]=='/')
                                registry.Label=a.Substring(1);
                        }
                }
                else if (kind==Resources2.FeatureFlags.IUuZohKNx(416878))
                {
                    if (registry.Label==null)
                        if (!(a.EndsWith(Resources2.FeatureFlags.IUuZohKNx(417314))))
                        {
                            registry.Label=a;
                            if (a[0]=='/')
                                registry.Label=a.Substring(1);
                        }
                }
                else if (kind==Resources2.FeatureFlags.IUuZohKNx(417036))
                {
                    if (registry.Label==null)
                        if (!(a.EndsWith(Resources2.FeatureFlags.IUuZohKNx(417286))))
                        {
                            registry.Label=a;
                            if (a[0]=='/')
                                registry.Label=a.Substring(1);
                        }
                }
                else if (kind==Resources2.FeatureFlags.IUuZohKNx(417144))
                {
                    if (registry.Label==null)
                        if (!(a.EndsWith(Resources2.FeatureFlags.IUuZohKNx(417258))))
                        {
                            registry.Label=a;
                            if (a[0]=='/')
                                registry.Label=a.Substring(1);
                        }
                }
                if (a.ToLower().Equals(Resources2.FeatureFlags.IUuZohKNx(417370)))
                {
                    // Both sides are lowercased, so this type match ignores case. Either of two
                    // types marks the workbook as Xlsm.
                    if ((b.ToLower().Equals(Resources2.FeatureFlags.IUuZohKNx(417406).ToLower())) || (b.ToLower().Equals(Resources2.FeatureFlags.IUuZohKNx(417514).ToLower()))) 
                    {
                        registry.Workbook.ati.m3WWAx0NW=true;
                        registry.Workbook.DeM0DBMsc=global::Aspose.Cells.FileFormatType.Xlsm;
                    }
                }
                else if (b.ToLower().Equals(Resources2.FeatureFlags.IUuZohKNx(417628)))
                    {
                        // The path is trimmed and its leading slash removed before it is stored on
                        // the workbook.
                        String name=a.Trim();
                        if (name[0]=='/')
                            name=name.Substring(1);
                        registry.Workbook.ati.ayx=name;
                    }
                
                // This check is independent of the path branches above, so it can set its flag in
                // addition to them.
                if (b.ToLower().Equals(Resources2.FeatureFlags.IUuZohKNx(417704)))
                    registry.Workbook.ati.XTfsiZBaA=true;
            }
            else
                throw new global::Aspose.Cells.CellsException(global::Aspose.Cells.ExceptionType.InvalidData,Resources2.FeatureFlags.IUuZohKNx(417854));
        }
        /// <summary>
        /// The first argument is false for records built from a path and true for records built
        /// from an extension. The unused one of path and extension is null.
        /// </summary>
        void AddContentType(bool a,string b,string c,String e)
        {
            PackageCustomProperties.PackageCustomProperty g=new PackageCustomProperties.PackageCustomProperty();
            g.ept=a; g.S9nuFOOsw=b; g.epu=e; g.DjLqU7rJG=c;
            entries.Add(g);
        }
        /// <summary>
        /// Returns true only for an exact, case-sensitive match with one of the 26 listed types,
        /// and false for null.
        /// </summary>
        bool IsRegisteredType(string a)
        {
            if (a==null)
                return false;
            string[] known=
            {
                Resources2.FeatureFlags.IUuZohKNx(417900),
                Resources2.FeatureFlags.IUuZohKNx(417978),
                Resources2.FeatureFlags.IUuZohKNx(418048),
                Resources2.FeatureFlags.IUuZohKNx(418124),
                Resources2.FeatureFlags.IUuZohKNx(418276),
                Resources2.FeatureFlags.IUuZohKNx(418350),
                Resources2.FeatureFlags.IUuZohKNx(418444),
                Resources2.FeatureFlags.IUuZohKNx(418594),
                Resources2.FeatureFlags.IUuZohKNx(418740),
                Resources2.FeatureFlags.IUuZohKNx(418890),
                Resources2.FeatureFlags.IUuZohKNx(419038),
                Resources2.FeatureFlags.IUuZohKNx(419192),
                Resources2.FeatureFlags.IUuZohKNx(419268),
                Resources2.FeatureFlags.IUuZohKNx(419418),
                Resources2.FeatureFlags.IUuZohKNx(419490),
                Resources2.FeatureFlags.IUuZohKNx(419652),
                Resources2.FeatureFlags.IUuZohKNx(419736),
                Resources2.FeatureFlags.IUuZohKNx(419890),
                Resources2.FeatureFlags.IUuZohKNx(420034),
                Resources2.FeatureFlags.IUuZohKNx(420108),
                Resources2.FeatureFlags.IUuZohKNx(420192),
                Resources2.FeatureFlags.IUuZohKNx(420288),
                Resources2.FeatureFlags.IUuZohKNx(420418),
                Resources2.FeatureFlags.IUuZohKNx(420568),
                Resources2.FeatureFlags.IUuZohKNx(420654),
                Resources2.FeatureFlags.IUuZohKNx(420700)
            };
            // Array.IndexOf compares with string equality, so a type differing only in case is not
            // found.
            return Array.IndexOf(known,a)>=0;
        }
        static void ReadRootElement(XmlTextReader a)
        {
            // Whitespace handling is set before MoveToContent, which skips the declaration and
            // other non-content nodes to reach the root.
            a.WhitespaceHandling=WhitespaceHandling.Significant;
            a.MoveToContent();
            if (a.NodeType!=XmlNodeType.Element||a.LocalName!=Resources2.FeatureFlags.IUuZohKNx(420802))
                throw new global::Aspose.Cells.CellsException(global::Aspose.Cells.ExceptionType.InvalidData,Resources2.FeatureFlags.IUuZohKNx(420816));
        }
    }
}
