namespace Aspose.Cells
{
    /// <summary>
    /// The theme of a workbook as its theme part is read: the colour scheme (its name and its
    /// twelve colours by theme colour index: light 1, dark 1, light 2, dark 2, six accents,
    /// hyperlink, followed hyperlink) and the font scheme (the major and minor font tables, each
    /// with its typefaces for the scripts). Without a theme part the colours are empty and no
    /// font is given.
    /// </summary>
    internal class WorkbookTheme
    {
        // The script tags of the font scheme entries, in the order of their indexes.
        private static readonly string[] Scripts =
        {
            "Jpan", "Hang", "Hans", "Hant", "Arab", "Hebr", "Thai", "Ethi", "Beng", "Gujr", "Khmr",
            "Knda", "Guru", "Cans", "Cher", "Yiii", "Tibt", "Thaa", "Deva", "Telu", "Taml", "Syrc",
            "Orya", "Mlym", "Laoo", "Sinh", "Mong", "Viet", "Uigh", "Geor"
        };

        private Workbook workbook;

        private string name;

        private FormatModel.FormatNode[] formats = new FormatModel.FormatNode[12];

        private NameTables.NameTable firstTable;

        private NameTables.NameTable secondTable;

        internal WorkbookTheme(Workbook workbook)
        {
            this.workbook = workbook;
        }

        // ----- colour scheme -----

        /// <summary>
        /// The name of the colour scheme.
        /// </summary>
        internal string DefaultName
        {
            get { return this.name; }
            set { this.name = value; }
        }

        internal string Gi0KQbSth
        {
            get { return this.name; }
        }

        /// <summary>
        /// The colours as read, by theme colour index (null where none was read).
        /// </summary>
        internal FormatModel.FormatNode[] Formats
        {
            get { return this.formats; }
        }

        /// <summary>
        /// The colour of a theme colour index; Color.Empty where the scheme has none.
        /// </summary>
        internal System.Drawing.Color t8kuVhJqd(int index)
        {
            if (index < 0 || index >= this.formats.Length || this.formats[index] == null)
            {
                return System.Drawing.Color.Empty;
            }
            return this.formats[index].GetColor();
        }

        /// <summary>
        /// The colours as the theme writer takes them, by theme colour index (a colour given as
        /// a system colour keeps its name); an empty entry where none was read.
        /// </summary>
        internal WorkbookPartChartNodes.FormatNode[] car
        {
            get
            {
                WorkbookPartChartNodes.FormatNode[] nodes = new WorkbookPartChartNodes.FormatNode[this.formats.Length];
                for (int i = 0; i < nodes.Length; i++)
                {
                    FormatModel.FormatNode format = this.formats[i];
                    WorkbookPartChartNodes.FormatNode node = new WorkbookPartChartNodes.FormatNode(format == null ? null : format.Name);
                    if (format != null)
                    {
                        node.SetColor(format.GetColor());
                        node.method_1(format.IsDefined());
                        node.dhc = format.TypeName;
                        node.UpLMDRxIX = format.Extensions;
                    }
                    nodes[i] = node;
                }
                return nodes;
            }
        }

        /// <summary>
        /// Whether the workbook holds a VBA project (asked before its project record is written).
        /// </summary>
        internal bool ip9ZaRLsu()
        {
            return this.workbook.HasMacro;
        }

        // ----- font scheme -----

        /// <summary>
        /// The font scheme (this theme, under the names its users give it).
        /// </summary>
        internal WorkbookTheme Names
        {
            get { return this; }
        }

        internal WorkbookTheme ouu8e7pcq
        {
            get { return this; }
        }

        internal WorkbookTheme FontSettings
        {
            get { return this; }
        }

        /// <summary>
        /// The major (heading) fonts.
        /// </summary>
        internal NameTables.NameTable FirstTable
        {
            get { return this.firstTable; }
            set { this.firstTable = value; }
        }

        /// <summary>
        /// The minor (body) fonts.
        /// </summary>
        internal NameTables.NameTable SecondTable
        {
            get { return this.secondTable; }
            set { this.secondTable = value; }
        }

        /// <summary>
        /// The index of a script tag of the font scheme; -1 for a tag it does not know.
        /// </summary>
        internal int IndexOf(string script)
        {
            return System.Array.IndexOf(Scripts, script);
        }

        /// <summary>
        /// The typeface of the major (first) or minor fonts for the script of a region; null
        /// when the region has no script of its own or the scheme gives no typeface for it.
        /// </summary>
        internal string GetRegionFontName(CountryCode region, bool isFirst)
        {
            NameTables.NameTable table = isFirst ? this.firstTable : this.secondTable;
            string script = ScriptOf(region);
            if (table == null || script == null)
            {
                return null;
            }
            return (string)table.Values[IndexOf(script)];
        }

        /// <summary>
        /// The typeface for a run with an East Asian name (label) and a complex script name
        /// (tooltip): the first of them given, else the latin typeface of the major (useDefault)
        /// or minor fonts.
        /// </summary>
        internal string VuhPpv3is(string label, string tooltip, bool useDefault)
        {
            if (label != null && label.Length != 0)
            {
                return label;
            }
            if (tooltip != null && tooltip.Length != 0)
            {
                return tooltip;
            }
            NameTables.NameTable table = useDefault ? this.firstTable : this.secondTable;
            return table == null ? null : table.PrimaryValue;
        }

        private static string ScriptOf(CountryCode region)
        {
            switch (region)
            {
                case CountryCode.Japan:
                    return "Jpan";
                case CountryCode.SouthKorea:
                    return "Hang";
                case CountryCode.China:
                    return "Hans";
                case CountryCode.Taiwan:
                    return "Hant";
                case CountryCode.Thailand:
                    return "Thai";
                case CountryCode.VietNam:
                    return "Viet";
                case CountryCode.India:
                    return "Deva";
                case CountryCode.Israel:
                    return "Hebr";
                case CountryCode.Egypt:
                case CountryCode.Algeria:
                case CountryCode.Morocco:
                case CountryCode.Libya:
                case CountryCode.Lebanon:
                case CountryCode.Jordan:
                case CountryCode.Syria:
                case CountryCode.Iraq:
                case CountryCode.Kuwait:
                case CountryCode.Saudi:
                case CountryCode.UnitedArabEmirates:
                case CountryCode.Qatar:
                case CountryCode.Iran:
                    return "Arab";
                default:
                    return null;
            }
        }
    }
}
