/*
 * Emits a block of text lines through a footer writer that the exporter opens, but only when
 * feature flag 23156 is set. BuildLines builds the lines from fixed text, the exporter's caption
 * and its sheet count. Write sends the first line plain and the rest indented, then flushes.
 */
using System.Collections;

namespace FontExport
{
internal class FontPackageWriter
{
	private HtmlWorkbookExport.HtmlWorkbookExporter exporter;

	internal FontPackageWriter(HtmlWorkbookExport.HtmlWorkbookExporter a)
	{
		Runtime3.Bootstrap.Initialize();
		exporter = a;
	}

	internal void Write(HtmlWriting.HtmlWriter a, string b, string c, string e, string g)
	{
		if (Resources2.FeatureFlags.IsSet(23156))
		{
			ArrayList i = BuildLines();
			HtmlWriting.HtmlWriter m = exporter.OpenFooterWriter(a, b, c, e, g);
			try
			{
				m.WriteText((string)i[0]);
				for (int n = 1; n < i.Count; n++)
				{
					string o = (string)i[n];
					m.WriteIndented(o);
				}
				m.FlushWriter();
			}
			finally
			{
				// When the caller passed no writer, the exporter's output streams are closed here
				// even if writing threw.
				if (m != null && a == null)
				{
					for (int p = 0; p < exporter.OutputStreams.Count; p++)
					{
						System.IO.Stream r = (System.IO.Stream)exporter.OutputStreams[p];
						exporter.StreamProvider.Close(null, r);
					}
				}
			}
		}
	}

	private ArrayList BuildLines()
	{
		ArrayList a = null;
		int b = 0;
		if (!Resources2.FeatureFlags.IsSet(23160))
		{
			a = new ArrayList();
			a.Add("version: 2.0");
			a.Add("name: " + exporter.Caption + " (Subset Font)");
			a.Add("author: Sample Author");
			a.Add("email: author@mail.example");
			a.Add("copyright: Sample Studio (C) Copyright 2005");
		}
		string c;
		// Adds one line per sheet, numbered from 1 through PadNumber with width argument 3, so two
		// sheets add two lines.
		for (; b < exporter.Sheets.Count; b++)
		{
			c = "                                 " + HtmlWriterHelpers.HtmlWriterHelper.PadNumber(b + 1, 3) + ".";
			a.Add("convert: " + c + " from: font 0 to: font ");
		}
		a.Add("homepage: http://fonts.example");
		a.Add("copyright: Subset Font, with some fonts from DynaLab Inc. (C) Copyright 1997");
		return a;
	}
}

}
