/*
 * Loads an HTML document into a Workbook, from a file path or a stream, by building an
 * HtmlDocumentLoader and driving it in a fixed order: register the provider's streams, parse, end
 * the sheet, and write HTML back only when the parser holds a non-null stream. With
 * HTMLLoadOptions their encoding is copied into the workbook settings; otherwise the charset is
 * read from a meta tag near the top of the input. That detection rewinds the stream, so stream
 * input without HTMLLoadOptions must support seeking.
 */
using System;
using System.IO;
using System.Text;

using Aspose.Cells;
using Aspose.Cells.Properties;
using HtmlDocumentLoading;

namespace HtmlLoading
{
    internal class HtmlWorkbookLoader
    {
        /// <summary>
        /// Shared by every load; each parser receives it through AddHtmlStreams before Parse runs.
        /// </summary>
        private IStreamProvider streamProvider;

        public HtmlWorkbookLoader(IStreamProvider iStreamProvider)
        {
            this.streamProvider = iStreamProvider;
        }

		/// <summary>
		/// Loads the specified file path.
		/// </summary>
		/// <param name="strFilePath">The STR file path.</param>
		/// <param name="book">The book.</param>
		/// <param name="opt">The load options.</param>
        public void LoadFromPath(string strFilePath, Workbook book, LoadOptions opt)
		{
			HtmlDocumentLoader parser = null;
			if (opt != null && opt is HTMLLoadOptions)
			{
				book.Settings.Encoding = ((HTMLLoadOptions)opt).Encoding;
                parser = new HtmlDocumentLoader(strFilePath, book, (HTMLLoadOptions)opt, Encoding.UTF8);
			}
			else//for compatibility of low version. 
			{
				// With no meta charset found, the workbook's current encoding is used instead.
				string charset = GetHTMLCharSet(strFilePath);
				if (charset == null)
					parser = new HtmlDocumentLoader(strFilePath, book, book.Settings.Encoding);
				else
					parser = new HtmlDocumentLoader(strFilePath, book, Encoding.GetEncoding(charset));
			}
            parser.AddHtmlStreams(this.streamProvider);
			parser.Parse();
			parser.method_8().Close();//Close the stream.
			parser.method_19().method_34().EndSheet();
			if (HasImageOrLink(parser))
                parser.WriteHtml(parser.method_19(), book, book.Settings.Encoding);
		}

        public void LoadFromStream(System.IO.Stream stream, Workbook book, LoadOptions opt)
        {
            try
            {
                HtmlDocumentLoader parser = null;
                if (opt != null && opt is HTMLLoadOptions)
                {
                    book.Settings.Encoding = ((HTMLLoadOptions)opt).Encoding;
                    parser = new HtmlDocumentLoader(stream, book, (HTMLLoadOptions)opt, Encoding.UTF8);
                }
                else//for compatibility of low version. 
                {
                    string charset = GetHTMLCharSet(stream);
                    // Without a detected charset, stream input falls back to UTF-8 rather than the
                    // workbook encoding that the path overload uses.
                    if (charset == null)
                        parser = new HtmlDocumentLoader(stream, book, new HTMLLoadOptions(), Encoding.UTF8);
                    else
                        parser = new HtmlDocumentLoader(stream, book, new HTMLLoadOptions(), Encoding.GetEncoding(charset));
                }
                parser.AddHtmlStreams(this.streamProvider);
                parser.Parse();
                parser.method_19().method_34().EndSheet();
                if (HasImageOrLink(parser))
                    parser.WriteHtml(parser.method_19(), book, book.Settings.Encoding);
            }
            finally
            {
                // The caller's stream is closed whether parsing succeeds or throws.
                if (stream != null)
                    stream.Close();
            }
        }

        private bool HasImageOrLink(HtmlDocumentLoading.HtmlDocumentLoader parser)
        {
            // True at the first non-null value; an empty collection or all-null values give false.
            foreach (System.IO.Stream stream in parser.method_19().method_33().Values)
            {
                if (stream != null)
                {
                    return true;
                }
            }

            return false;
        }

		/// <summary>
		/// Gets the HTML char set.
		/// </summary>
		/// <param name="strFilePath">The STR file path.</param>
		/// <returns></returns>
		private string GetHTMLCharSet(string strFilePath)
		{
            // The using block closes this detection stream; the parser is given the path, not this
            // stream.
            using (System.IO.FileStream fs = System.IO.File.Open(strFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				return GetHTMLCharSet(fs);
			}
		}

		/// <summary>
		/// Gets the HTML char set.
		/// </summary>
		/// <param name="stream">The stream to read a HTML file.</param>
		/// <returns></returns>
		private string GetHTMLCharSet(System.IO.Stream stream)
		{
			System.IO.StreamReader reader = new StreamReader(stream);
			string result = null;
			int num = 0;
			// At most six lines are read, and the first line whose trimmed text starts with <meta
			// ends the search.
			for (string text = null; (num <= 5) && ((text = reader.ReadLine()) != null); num++)
			{
				int index = text.IndexOf("<meta");
				if (text.Trim().StartsWith("<meta") && (index > -1))
				{
					// Drops the line's last character. Example: <meta charset="utf-8"> gives text
					// after charset= of "utf-8", quotes are stripped, and utf-8 is returned.
					string str2 = text.Substring(index, (text.Length - index) - 1);
					int charsetIndex = str2.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
					// Without charset=, the text after the first = in the tag is taken instead.
					result = charsetIndex > -1 ? str2.Substring(charsetIndex + 8) : str2.Trim().Substring(str2.IndexOf("=") + 1);
					result = result.Replace("'", "").Replace("\"", "");
					int endIndex = result.IndexOfAny(new char[] { ' ', ';', '/', '>' });
					if (endIndex > -1)
						result = result.Substring(0, endIndex);
					result = result.Trim();
					break;
				}
			}
            // Rewinds so the parser reads from the start; the reader is not disposed, so the
            // stream stays open.
            stream.Position = 0;
			return result;
		}
    }
}
