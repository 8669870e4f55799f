using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using Aspose.Cells;
using HtmlImport;

namespace HtmlDocumentLoading
{
	/// <summary>
	/// Parses an HTML document from a file or a stream into a workbook.
	/// </summary>
	internal class HtmlDocumentLoader
	{
		private Workbook workbook;
		private HTMLLoadOptions options;
		private Encoding encoding;
		private Stream stream;
		private string folder;
		private HtmlSheetImporter importer;
		private IStreamProvider streamProvider;

		// The sheet documents that the page links, in the order of the links: href -> stream
		// (null when it could not be opened).
		private Hashtable linkedStreams = new Hashtable();
		private ArrayList linkOrder = new ArrayList();

		// The state of the tag walk.
		private string pendingText;
		private bool cellStarted;
		private bool preformatted;
		private Stack runAttributes = new Stack();

		internal HtmlDocumentLoader(string path, Workbook workbook, HTMLLoadOptions options, Encoding encoding)
		{
			this.folder = Path.GetDirectoryName(Path.GetFullPath(path));
			Init(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), workbook, options, encoding);
		}

		internal HtmlDocumentLoader(string path, Workbook workbook, Encoding encoding)
			: this(path, workbook, new HTMLLoadOptions(), encoding)
		{
		}

		internal HtmlDocumentLoader(Stream stream, Workbook workbook, HTMLLoadOptions options, Encoding encoding)
		{
			Init(stream, workbook, options, encoding);
		}

		private void Init(Stream stream, Workbook workbook, HTMLLoadOptions options, Encoding encoding)
		{
			this.stream = stream;
			this.workbook = workbook;
			this.options = options ?? new HTMLLoadOptions();
			this.encoding = encoding ?? Encoding.UTF8;
			this.importer = new HtmlSheetImporter(workbook);
			this.importer.SetLoadOptions(this.options);
		}

		/// <summary>
		/// The provider that opens the files the page links (sheet pages and pictures).
		/// </summary>
		internal void AddHtmlStreams(IStreamProvider provider)
		{
			this.streamProvider = provider;
			this.importer.SetStreamProvider(provider);
		}

		/// <summary>
		/// The stream of the document.
		/// </summary>
		internal Stream method_8()
		{
			return this.stream;
		}

		/// <summary>
		/// The parsed document: its linked sheet streams and its sheet converter.
		/// </summary>
		internal HtmlDocumentLoader method_19()
		{
			return this;
		}

		/// <summary>
		/// The sheet pages that the document links, by their address.
		/// </summary>
		internal Hashtable method_33()
		{
			return this.linkedStreams;
		}

		/// <summary>
		/// The converter that puts the parsed elements into the workbook's sheets.
		/// </summary>
		internal HtmlSheetImporter method_34()
		{
			return this.importer;
		}

		/// <summary>
		/// Reads the document into the workbook's first sheet and opens the sheet pages that it
		/// links.
		/// </summary>
		internal void Parse()
		{
			StreamReader reader = new StreamReader(this.stream, this.encoding, true);
			string text = reader.ReadToEnd();
			BeginSheet(0);
			Walk(text);
		}

		/// <summary>
		/// Reads each linked sheet page that could be opened into its own sheet, the first into
		/// the first sheet (the frame page itself holds no cells), and closes its stream.
		/// </summary>
		internal void WriteHtml(HtmlDocumentLoader document, Workbook book, Encoding encoding)
		{
			int sheet = 0;
			foreach (string name in document.linkOrder)
			{
				Stream linked = (Stream)document.linkedStreams[name];
				if (linked == null)
					continue;
				try
				{
					while (book.Worksheets.Count <= sheet)
						book.Worksheets.Add();
					document.BeginSheet(sheet);
					document.Walk(new StreamReader(linked, encoding ?? document.encoding, true).ReadToEnd());
					document.importer.EndSheet();
				}
				finally
				{
					if (document.streamProvider != null)
						document.streamProvider.Close(name, linked);
					else
						linked.Close();
				}
				sheet++;
			}
		}

		private void BeginSheet(int index)
		{
			if (this.workbook.Worksheets.Count == 0)
				this.workbook.Worksheets.Add();
			Worksheet worksheet = this.workbook.Worksheets[index];
			this.importer.SetCurrentWorksheet(worksheet);
			this.importer.SetCurrentCells(worksheet.Cells);
			this.importer.ResetSheetPosition();
			this.pendingText = null;
			this.cellStarted = false;
			this.preformatted = false;
			this.runAttributes.Clear();
		}

		/// <summary>
		/// Walks the markup: text, start and end tags; comments, declarations, scripts and style
		/// sheets are passed over.
		/// </summary>
		private void Walk(string html)
		{
			int position = 0;
			while (position < html.Length)
			{
				int open = html.IndexOf('<', position);
				if (open < 0)
				{
					AddText(html.Substring(position));
					break;
				}
				if (open > position)
					AddText(html.Substring(position, open - position));
				if (string.CompareOrdinal(html, open, "<!--", 0, 4) == 0)
				{
					int end = html.IndexOf("-->", open + 4, StringComparison.Ordinal);
					position = end < 0 ? html.Length : end + 3;
					continue;
				}
				int close = FindTagEnd(html, open + 1);
				if (close < 0)
				{
					AddText(html.Substring(open));
					break;
				}
				string tag = html.Substring(open + 1, close - open - 1);
				position = close + 1;
				if (tag.Length == 0 || tag[0] == '!' || tag[0] == '?')
					continue;
				if (tag[0] == '/')
				{
					EndElement(ReadName(tag, 1));
					continue;
				}
				string name = ReadName(tag, 0);
				if (name.Length == 0)
				{
					AddText("<" + tag + ">");
					continue;
				}
				if (name == "script" || name == "style" || name == "xml")
				{
					// Their content is not page text: skip to the end tag.
					int end = html.IndexOf("</" + name, position, StringComparison.OrdinalIgnoreCase);
					int endClose = end < 0 ? -1 : html.IndexOf('>', end);
					position = endClose < 0 ? html.Length : endClose + 1;
					continue;
				}
				StartElement(name, ReadAttributes(tag, name.Length));
				if (tag.EndsWith("/"))
					EndElement(name);
			}
			FlushText(false);
		}

		/// <summary>
		/// The position of the '>' that ends a tag, outside quoted attribute values.
		/// </summary>
		private static int FindTagEnd(string html, int start)
		{
			char quote = '\0';
			for (int i = start; i < html.Length; i++)
			{
				char c = html[i];
				if (quote != '\0')
				{
					if (c == quote)
						quote = '\0';
				}
				else if (c == '"' || c == '\'')
					quote = c;
				else if (c == '>')
					return i;
			}
			return -1;
		}

		private static string ReadName(string tag, int start)
		{
			int end = start;
			while (end < tag.Length && !char.IsWhiteSpace(tag[end]) && tag[end] != '/' && tag[end] != '>')
				end++;
			return tag.Substring(start, end - start).ToLowerInvariant();
		}

		/// <summary>
		/// The attributes of a start tag by their names in lower case, values decoded; an
		/// attribute without a value has its own name as value.
		/// </summary>
		private static Hashtable ReadAttributes(string tag, int start)
		{
			Hashtable attributes = new Hashtable();
			int i = start;
			while (i < tag.Length)
			{
				while (i < tag.Length && (char.IsWhiteSpace(tag[i]) || tag[i] == '/'))
					i++;
				int nameStart = i;
				while (i < tag.Length && !char.IsWhiteSpace(tag[i]) && tag[i] != '=' && tag[i] != '/')
					i++;
				if (i == nameStart)
					break;
				string name = tag.Substring(nameStart, i - nameStart).ToLowerInvariant();
				while (i < tag.Length && char.IsWhiteSpace(tag[i]))
					i++;
				string value = name;
				if (i < tag.Length && tag[i] == '=')
				{
					i++;
					while (i < tag.Length && char.IsWhiteSpace(tag[i]))
						i++;
					int valueStart = i;
					if (i < tag.Length && (tag[i] == '"' || tag[i] == '\''))
					{
						char quote = tag[i];
						int valueEnd = tag.IndexOf(quote, i + 1);
						if (valueEnd < 0)
							valueEnd = tag.Length;
						value = tag.Substring(i + 1, valueEnd - i - 1);
						i = Math.Min(tag.Length, valueEnd + 1);
					}
					else
					{
						while (i < tag.Length && !char.IsWhiteSpace(tag[i]))
							i++;
						value = tag.Substring(valueStart, i - valueStart);
					}
				}
				attributes[name] = WebUtility.HtmlDecode(value);
			}
			return attributes;
		}

		/// <summary>
		/// Keeps a piece of page text until the next tag shows whether it ends a cell.
		/// </summary>
		private void AddText(string raw)
		{
			string text = WebUtility.HtmlDecode(raw).Replace('\u00A0', ' ');
			if (!this.preformatted)
			{
				StringBuilder collapsed = new StringBuilder(text.Length);
				foreach (char c in text)
				{
					bool space = c == ' ' || c == '\t' || c == '\r' || c == '\n';
					if (!space)
						collapsed.Append(c);
					else if (collapsed.Length == 0 || collapsed[collapsed.Length - 1] != ' ')
						collapsed.Append(' ');
				}
				text = collapsed.ToString();
			}
			this.pendingText = this.pendingText == null ? text : this.pendingText + text;
		}

		/// <summary>
		/// Hands the kept text to the converter: a cell's text loses the spaces at its start and,
		/// when the cell ends, at its end; text of spaces alone between the tags is dropped.
		/// </summary>
		private void FlushText(bool cellEnds)
		{
			string text = this.pendingText;
			this.pendingText = null;
			if (text == null)
				return;
			if (!this.preformatted)
			{
				if (!this.cellStarted)
					text = text.TrimStart(' ');
				if (cellEnds)
					text = text.TrimEnd(' ');
				if (text.Trim(' ').Length == 0)
					return;
			}
			if (text.Length == 0)
				return;
			this.cellStarted = true;
			this.importer.AppendText(text);
		}

		private void StartElement(string name, Hashtable attributes)
		{
			bool cellBoundary = name == "td" || name == "th" || name == "tr" || name == "table";
			FlushText(cellBoundary);
			switch (name)
			{
				case "title":
					this.importer.EnableTitleCapture();
					this.cellStarted = false;
					break;
				case "table":
					this.importer.ProcessTableElement(attributes);
					break;
				case "tr":
					this.importer.StartRow(attributes);
					this.importer.ResetIndentCounters();
					break;
				case "td":
				case "th":
					this.importer.ProcessCellElement(attributes);
					this.importer.ApplyIndentFromStyle(attributes);
					this.importer.SetInsideCell(true);
					this.cellStarted = false;
					if (name == "th")
						this.importer.ApplyBold();
					break;
				case "br":
					this.importer.AppendLineBreak();
					break;
				case "a":
					this.importer.ApplyHyperlinkAndBookmark(attributes);
					this.importer.SetInsideLink(true);
					break;
				case "font":
				case "span":
					this.runAttributes.Push(attributes);
					this.importer.ApplyInlineFontStyle(attributes);
					this.importer.BeginRun(attributes);
					break;
				case "b":
				case "strong":
					this.importer.ApplyBold();
					break;
				case "u":
					this.importer.ApplyUnderline();
					break;
				case "s":
				case "strike":
				case "del":
					this.importer.ApplyStrikeout();
					break;
				case "sup":
					this.importer.ApplySuperscript();
					break;
				case "sub":
					this.importer.ApplySubscript();
					break;
				case "nobr":
					this.importer.SetNoWrap(true);
					break;
				case "pre":
					this.preformatted = true;
					this.importer.SetPreserveSpaces(true);
					break;
				case "link":
					AddLinkedSheet(attributes);
					break;
			}
		}

		private void EndElement(string name)
		{
			bool cellEnds = name == "td" || name == "th" || name == "tr" || name == "table";
			FlushText(cellEnds);
			switch (name)
			{
				case "title":
					this.importer.DisableTitleCapture();
					break;
				case "td":
				case "th":
					this.importer.CommitCellValue();
					if (this.importer.GetTextRunCount() > 0)
					{
						this.importer.ApplyRichTextRuns();
						this.importer.ResetTextRuns();
					}
					this.importer.AdvanceColumnForSpan();
					this.importer.SetInsideCell(false);
					this.cellStarted = false;
					break;
				case "table":
					this.importer.ClearRowRanges();
					break;
				case "a":
					this.importer.SetInsideLink(false);
					break;
				case "font":
				case "span":
					if (this.runAttributes.Count > 0)
					{
						Hashtable attributes = (Hashtable)this.runAttributes.Pop();
						if (this.importer.GetTextRunCount() > 0)
							this.importer.ApplyTextRunFont(attributes);
					}
					break;
				case "nobr":
					this.importer.SetNoWrap(false);
					break;
				case "pre":
					this.preformatted = false;
					this.importer.SetPreserveSpaces(false);
					break;
			}
		}

		/// <summary>
		/// A page of several sheets links each sheet page with a link element whose id is
		/// "shLink"; its stream comes from the stream provider, or from the file beside the
		/// document.
		/// </summary>
		private void AddLinkedSheet(Hashtable attributes)
		{
			string id = (string)attributes["id"];
			string href = (string)attributes["href"];
			if (id == null || href == null || !id.Equals("shLink", StringComparison.OrdinalIgnoreCase) || this.linkedStreams.ContainsKey(href))
				return;
			Stream linked = null;
			string name = href;
			if (this.streamProvider != null)
				linked = this.streamProvider.GetStream(ref name, href);
			else if (this.folder != null)
			{
				string path = Path.Combine(this.folder, Uri.UnescapeDataString(href).Replace('/', Path.DirectorySeparatorChar));
				if (File.Exists(path))
					linked = File.OpenRead(path);
			}
			this.linkedStreams[href] = linked;
			this.linkOrder.Add(href);
		}
	}
}
