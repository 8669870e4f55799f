/*
 * Wraps one StreamWriter, over a caller's stream or a newly created file, and writes text through
 * it. Each helper writes fixed strings from FeatureFlags.IUuZohKNx, and WriteIndented puts the
 * same prefix before every piece it writes. Bytes reach the stream only through FlushWriter,
 * CloseWriter or the StreamWriter's own buffer filling up.
 */
using System.IO;
using System.Text;
using Aspose.Cells;
using System.Collections;
using Resources2;

namespace HtmlWriting
{
    internal class HtmlWriter
    {
		private StreamWriter writer;

		private Encoding encoding;

		private SaveFormat saveFormat;

		private Hashtable attributes;

		/// <summary>
		/// Changing this after construction affects only WriteMetaTags, which reads
		/// encoding.WebName. The StreamWriter keeps the encoding it was created with.
		/// </summary>
		public Encoding Encoding
		{
			set
			{
				encoding = value;
			}
		}

		public SaveFormat SaveFormat
		{
			get
			{
				return saveFormat;
			}
			set
			{
				saveFormat = value;
			}
		}

		/// <summary>
		/// Has a getter only; the table is created in each constructor, so callers change its
		/// contents, not the reference.
		/// </summary>
		public Hashtable Attributes
		{
			get
			{
				return attributes;
			}
		}

		internal HtmlWriter(Stream stream, Encoding textEncoding)
		{
			encoding = System.Text.Encoding.UTF8;
			saveFormat = Aspose.Cells.SaveFormat.Html;
			attributes = new Hashtable();
			encoding = textEncoding;
			writer = CreateWriter(stream, encoding);
		}

		/// <summary>
		/// Missing parent directories of path are created, and FileMode.Create replaces an existing
		/// file. The StreamWriter takes over the FileStream, which is closed through CloseWriter.
		/// </summary>
		internal HtmlWriter(string path, Encoding textEncoding)
		{
			encoding = System.Text.Encoding.UTF8;
			saveFormat = Aspose.Cells.SaveFormat.Html;
			attributes = new Hashtable();
			string directory = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(directory))
			{
				Directory.CreateDirectory(directory);
			}
			FileStream stream = new FileStream(path, FileMode.Create);
			encoding = textEncoding;
			writer = CreateWriter(stream, encoding);
		}

		internal void WriteText(string text)
		{
			writer.Write(text);
		}

		/// <summary>
		/// hideColumn picks between two fixed openings; in either branch, hideRow only inserts one
		/// extra string before the closing piece.
		/// </summary>
		internal void WriteDocumentHeader(bool hideColumn, bool hideRow)
		{
			if (hideColumn)
			{
				WriteText(FeatureFlags.IUuZohKNx(120834));
				WriteIndented(FeatureFlags.IUuZohKNx(120928));
				WriteIndented(FeatureFlags.IUuZohKNx(121030));
				WriteIndented(FeatureFlags.IUuZohKNx(121130));
				if (hideRow)
				{
					writer.Write(FeatureFlags.IUuZohKNx(121212));
				}
				writer.Write(FeatureFlags.IUuZohKNx(121230));
			}
			else
			{
				WriteIndented(FeatureFlags.IUuZohKNx(121236));
				if (hideRow)
				{
					writer.Write(FeatureFlags.IUuZohKNx(121250));
				}
				writer.Write(FeatureFlags.IUuZohKNx(121268));
			}
		}

		internal void WriteOpenTag()
		{
			WriteIndented(FeatureFlags.IUuZohKNx(121274));
		}

		internal void WriteCloseTag()
		{
			WriteIndented(FeatureFlags.IUuZohKNx(121292));
		}

		internal void WriteBreak()
		{
			WriteIndented(FeatureFlags.IUuZohKNx(121308));
		}

		internal void CloseWriter()
		{
			writer.Close();
		}

		internal void WriteIndented(string text)
		{
			writer.Write(FeatureFlags.IUuZohKNx(121326) + text);
		}

		internal void WriteNewLine()
		{
			writer.Write(FeatureFlags.IUuZohKNx(121332));
		}

		internal void FlushWriter()
		{
			writer.Flush();
		}

		internal void WriteMetaTags(bool includeFirst)
		{
			string text = "";
			if (includeFirst)
			{
				WriteIndented(FeatureFlags.IUuZohKNx(121338));
			}
			// WebName gives the encoding's registered name, such as "utf-8" for Encoding.UTF8, so
			// this value follows the Encoding property.
			WriteIndented(FeatureFlags.IUuZohKNx(121416) + encoding.WebName + FeatureFlags.IUuZohKNx(121536));
			WriteIndented(FeatureFlags.IUuZohKNx(121544));
			WriteIndented(FeatureFlags.IUuZohKNx(121624) + text + FeatureFlags.IUuZohKNx(121712));
		}

		private StreamWriter CreateWriter(Stream stream, Encoding textEncoding)
		{
			return new StreamWriter(stream, textEncoding);
		}
	}
}
