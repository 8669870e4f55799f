using System;
using System.Drawing;
using System.Collections;

namespace FontFaces
{
internal class FontFamily2
{
	private readonly string familyName;
	private readonly Hashtable faces;

	internal FontFamily2(string a)
	{
		Runtime3.Bootstrap.Initialize();
		familyName = a;
		faces = new Hashtable();
	}

	internal void AddFace(FontMetrics2.TextMeasurer a)
	{
		if (a == null) throw new NullReferenceException("AddFontFace: fontFace can't be null");
		faces[a.Style()] = a;
	}

	internal FontMetrics2.TextMeasurer GetFace(FontStyle a, bool b)
	{
		FontMetrics2.TextMeasurer c = null;
		FontStyle e;
		if (!Resources2.FeatureFlags.IsSet(23152))
		{
			c = (FontMetrics2.TextMeasurer)faces[a];
			if (c != null) return c;
			if (b) return null;
			e = a & ~FontStyle.Underline;
			c = (FontMetrics2.TextMeasurer)faces[e];
			if (c != null) return c;
			e = a & ~FontStyle.Strikeout;
			c = (FontMetrics2.TextMeasurer)faces[e];
			if (c != null) return c;
			e = a & ~FontStyle.Italic;
			c = (FontMetrics2.TextMeasurer)faces[e];
		}
		if (c != null) return c;
		e = a & ~FontStyle.Bold;
		c = (FontMetrics2.TextMeasurer)faces[e];
		if (c != null) return c;
		e = FontStyle.Bold;
		c = (FontMetrics2.TextMeasurer)faces[FontStyle.Bold];
		if (c != null) return c;
		e = FontStyle.Italic;
		c = (FontMetrics2.TextMeasurer)faces[FontStyle.Italic];
		if (c != null) return c;
		return (FontMetrics2.TextMeasurer)faces[FontStyle.Regular];
	}
}

}
