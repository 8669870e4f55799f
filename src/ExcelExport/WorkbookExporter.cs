/*
 * Gathers a workbook's export data in a fixed order. Initialize records each sheet's name and
 * builds a SheetLayoutBuilder per sheet, then passes sheet-scoped names their text extended by the
 * sheet index. It then turns the number-format entries into FormatParser operations, reduces the
 * fonts to distinct FontKey matchers, and maps every style to a CellRangeKind. RestoreSheetNames
 * later hands the recorded sheet names and name texts back. ResolveCellText turns a cell's formula
 * data into text through the shared CellTextResolver.
 */
using System.Collections;
using Aspose.Cells;
using CellStyles;
using CellTextResolvers;
using FontTracking;
using FormatParsing;
using FormatTokens;
using SheetExport;
using StyleInfo;
using CellRangeKinds;
namespace ExcelExport
{
	internal class WorkbookExporter
	{
		internal Workbook Workbook;

		internal ArrayList FontMatchers;

		internal ArrayList DeferredItems;

		internal ArrayList ExtraItems;

		internal ArrayList Operations;

		internal ArrayList StyleEntries;

		internal ArrayList SheetHandlers;

		internal CellRangeKind[] StyleKinds;

		internal Hashtable NameIndexes;

		private string[] sheetNames;

		internal Hashtable NameTexts;

		internal ArrayList CellResults;

		private CellTextResolver textResolver;


		internal WorkbookExporter(Workbook workbook)
		{
			this.Workbook = workbook;
			this.FontMatchers = new ArrayList();
			this.StyleEntries = new ArrayList();
			this.ExtraItems = new ArrayList();
			this.Operations = new ArrayList();
			this.StyleEntries = new ArrayList();
			this.SheetHandlers = new ArrayList();
			this.DeferredItems = new ArrayList();
			this.NameIndexes = new Hashtable();
			this.sheetNames = new string[this.Workbook.Worksheets.Count];
			this.NameTexts = new Hashtable();
			this.CellResults = new ArrayList();
			this.textResolver = new CellTextResolver(this.Workbook.Worksheets);
		}


		/// <summary>
		/// Returns the formula text for a cell. A cell without formula data gives its stored
		/// result's text. Cells whose formula lives in another cell are resolved from that cell's
		/// tokens, relative to the target cell.
		/// </summary>
		public string ResolveCellText(Cell target)
		{
			int row = 0;
			int column = 0;
			byte[] array;
			if (Resources2.FeatureFlags.iew(23520u))
			{
			}
			else if ((array = target.GetFormulaData()) == null)
			{
				return target.GetFormulaResult().WqAouagAc;
			}
			else
			{
				if (!this.Workbook.Worksheets.GetFormulaManager().HasFormulaFlag(1, array))
				{
					// Ordinary formula data is resolved whole from offset -1, with references
					// taken relative to the target cell.
					return this.textResolver.ResolveText(-1, array, target.Row, target.Column, false);
				}
				// ReadFormulaInfo writes the row and column of the cell holding the formula's
				// tokens, which the lookup below uses.
				this.Workbook.Worksheets.GetFormulaManager().ReadFormulaInfo(array, out row, out column);
			}
			Cell cell = target.GetCells()[row, column];
			if (cell.GetArrayFormula() != null)
			{
				// relativeName is true when the formula is not an array, so shared tokens are read
				// in offset form. If no formula is found, the method returns null.
				return this.textResolver.ResolveTextAt(-1, -1, cell.GetArrayFormula().GetTokens(), target.Row, target.Column, !cell.GetArrayFormula().IsArray());
			}
			return null;
		}


		/// <summary>
		/// Relies on Initialize having filled sheetNames and NameTexts. Each saved name text goes
		/// back through the same M5VupUCZG call that QualifyLocalNames used to change it.
		/// </summary>
		internal void RestoreSheetNames()
		{
			if (Resources2.FeatureFlags.iew(23524u))
			{
				return;
			}
			for (int num = 0; num < this.sheetNames.Length; num++)
			{
				this.Workbook.Worksheets[num].pgyvkqntG(this.sheetNames[num]);
			}
			foreach (int key in this.NameTexts.Keys)
			{
				this.Workbook.Worksheets.Names[key].M5VupUCZG((string)this.NameTexts[key]);
			}
		}


		/// <summary>
		/// Must run once per exporter: a second run would add the same keys to NameTexts and throw,
		/// and it would also add duplicate sheet handlers. BuildOperations has to run before
		/// AssignStyleKinds, which reads Operations.
		/// </summary>
		internal void Initialize()
		{
			if (Resources2.FeatureFlags.iew(23528u))
			{
				object[] array = XmlValues.XmlValueConverter.GetStyleExportSources(this.Workbook);
				for (int num = 0; num < this.Workbook.Worksheets.Count; num++)
				{
					Worksheet worksheet = this.Workbook.Worksheets[num];
					this.sheetNames[num] = worksheet.Name;
					SheetLayoutBuilder sheetLayoutBuilder = new SheetLayoutBuilder(this, worksheet);
					sheetLayoutBuilder.Build(this);
					this.SheetHandlers.Add(sheetLayoutBuilder);
				}
				this.QualifyLocalNames();
				this.BuildOperations((ArrayList)array[2]);
				this.CollectFontMatchers((ArrayList)array[0]);
				this.AssignStyleKinds((StyleCollection)array[1]);
			}
		}


		private void QualifyLocalNames()
		{
			NameCollection names = this.Workbook.Worksheets.Names;
			for (int num = 0; num < names.Count; num++)
			{
				Name name = names[num];
				if (name.SheetIndex != 0)
				{
					this.NameTexts.Add(num, name.Text);
					// The original text was saved under the name's index above, so
					// RestoreSheetNames can put it back.
					name.M5VupUCZG(name.Text + Resources2.FeatureFlags.IUuZohKNx(624788u) + name.SheetIndex);
				}
			}
		}


		/// <summary>
		/// Adds a General-state parser for the given format index, holding a single SetProperty
		/// token with a fixed two-string argument.
		/// </summary>
		private void AddDefaultFormat(int index)
		{
			FormatParser formatParser;
			this.Operations.Add(formatParser = new FormatParser());
			formatParser.FormatText = Resources2.FeatureFlags.IUuZohKNx(624794u) + index;
			formatParser.State = CellRangeKind.General;
			FormatToken formatToken;
			formatParser.Tokens.Add(formatToken = new FormatToken(FormatTokenKinds.ActionKind.SetProperty, null));
			formatToken.Arguments.Add(new string[]
			{
				Resources2.FeatureFlags.IUuZohKNx(624800u),
				Resources2.FeatureFlags.IUuZohKNx(624840u)
			});
		}


		internal void BuildOperations(ArrayList a)
		{
			if (Resources2.FeatureFlags.iew(23532u))
			{
				// Index 0 always receives a General parser first. In AssignStyleKinds it is
				// processed last, so its state wins for index 0.
				this.AddDefaultFormat(0);
				for (int i = 0; i < a.Count; i++)
				{
					ExporterSheetEntries.SheetEntry sheetEntry = (ExporterSheetEntries.SheetEntry)a[i];
					int index = sheetEntry.ncvNJrB6V;
					string text = sheetEntry.kJAZvga2x;
					if (XmlValues.XmlValueConverter.IsBlank(text) && index > 0)
					{
						// A blank text with a positive index falls back to the built-in format
						// text for that index. A blank text with an index of 0 or less adds no
						// operation.
						text = BuiltInFormatLookup.BuiltInFormatTexts.VnQNNmMZI(index);
					}
					if (!XmlValues.XmlValueConverter.IsBlank(text))
					{
						if (text.IndexOf(Resources2.FeatureFlags.IUuZohKNx(624846u)) != -1)
						{
							this.AddDefaultFormat(index);
						}
						else
						{
							string[] array = XmlValues.XmlValueConverter.SplitFormatSections(text);
							if (array.Length > 1)
							{
								FormatParser formatParser = null;
								for (int j = 0; j < array.Length; j++)
								{
									string name = (j == array.Length - 1) ? (Resources2.FeatureFlags.IUuZohKNx(624876u) + index) : (Resources2.FeatureFlags.IUuZohKNx(624864u) + index + Resources2.FeatureFlags.IUuZohKNx(624870u) + j);
									formatParser = new FormatParser();
									formatParser.ParseFormat(name, index, array[j]);
									if (j != array.Length - 1)
									{
										formatParser.Options.Add(new string[]
										{
											Resources2.FeatureFlags.IUuZohKNx(624882u),
											Resources2.FeatureFlags.IUuZohKNx(624914u)
										});
									}
									this.Operations.Add(formatParser);
								}
								// This call receives the parser for the final section. For
								// example, three sections give parsers j=0 and j=1 with the extra
								// option pair, and j=2 with the last-section name and
								// AddCountTokens(3).
								formatParser.AddCountTokens(array.Length);
							}
							else
							{
								FormatParser formatParser2 = new FormatParser();
								formatParser2.ParseFormat(Resources2.FeatureFlags.IUuZohKNx(624926u) + index, index, text);
								this.Operations.Add(formatParser2);
							}
						}
					}
					else if (index > 0)
					{
						FormatParser formatParser3 = new FormatParser();
						formatParser3.SetError(index);
						this.Operations.Add(formatParser3);
					}
				}
			}
		}


		internal void CollectFontMatchers(ArrayList a)
		{
			if (Resources2.FeatureFlags.iew(23536u))
			{
				return;
			}
			// A font is kept only if no earlier FontKey matches it, so the list holds distinct
			// fonts in first-seen order.
			for (int i = 0; i < a.Count; i++)
			{
				Font font = (Font)a[i];
				bool flag = false;
				for (int j = 0; j < this.FontMatchers.Count; j++)
				{
					FontKey fontKey = (FontKey)this.FontMatchers[j];
					if (fontKey.MatchesFont(font))
					{
						flag = true;
						break;
					}
				}
				if (!flag)
				{
					this.FontMatchers.Add(new FontKey(font));
				}
			}
		}


		internal void AssignStyleKinds(StyleCollection a)
		{
			if (Resources2.FeatureFlags.iew(23540u))
			{
				Hashtable hashtable = new Hashtable();
				// Walks Operations backwards, so earlier parsers with the same index overwrite
				// later ones. From an emitted parser, it steps back over the preceding parsers
				// that share its index. For example, sections Number, Number, Date (emitted) give
				// General, because a Number or Currency section before a Date or Text one maps to
				// General.
				for (int i = this.Operations.Count - 1; i >= 0; i--)
				{
					FormatParser formatParser = (FormatParser)this.Operations[i];
					if (formatParser.HasEmitted)
					{
						int num = formatParser.Index;
						i--;
						while (i >= 0)
						{
							FormatParser section = (FormatParser)this.Operations[i];
							if (section.Index != num)
							{
								// Steps forward again so that the outer loop's decrement lands on
								// the parser with the different index, rather than skipping it.
								i++;
								break;
							}
							if ((section.State == CellRangeKind.Number || section.State == CellRangeKind.Currency)
								&& (formatParser.State == CellRangeKind.Date || formatParser.State == CellRangeKind.Text))
							{
								hashtable[formatParser.Index] = CellRangeKind.General;
							}
							else
							{
								hashtable[formatParser.Index] = section.State;
							}
							i--;
						}
					}
					else
					{
						hashtable[formatParser.Index] = formatParser.State;
					}
				}
				// Each style gets a StyleEntry and a kind looked up by its format index. A format
				// index with no parser maps to Text.
				this.StyleKinds = new CellRangeKind[a.Count];
				for (int j = 0; j < a.Count; j++)
				{
					Style style = a.StyleAt(j);
					this.StyleEntries.Add(new StyleEntry(style, j));
					object obj = hashtable[style.GetFormatIndex()];
					if (obj == null)
					{
						this.StyleKinds[j] = CellRangeKind.Text;
					}
					else
					{
						this.StyleKinds[j] = (CellRangeKind)obj;
					}
				}
			}
		}
	}
}
