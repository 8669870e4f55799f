/*
 * Keeps one loaded face per FontStyle for a family and picks the closest stored face for a
 * requested style.
 */
using System;
using System.Drawing;
using System.Collections;

namespace FontFaces
{
internal class FontFaceFamily
{
	private readonly string familyName;
	private readonly Hashtable faces;

	internal FontFaceFamily(string a)
	{
		Runtime3.Bootstrap.Initialize();
		familyName = a;
		faces = new Hashtable();
	}

	internal void AddFace(FontFaceMetrics.LoadedFont a)
	{
		if (a == null) throw new NullReferenceException("AddFontFace: fontFace can't be null");
		// A face whose style is already stored replaces the earlier one.
		faces[a.Style()] = a;
	}

	/// <summary>
	/// Tries the exact style first, and returns null at that point if b is set. Otherwise it drops
	/// Underline, Strikeout, Italic, then Bold one at a time, then tries Bold, Italic and Regular
	/// alone. For example, Bold|Italic|Underline with only Bold|Italic stored matches on the second
	/// try. With flag 23152 set, it starts at the Bold-less try.
	/// </summary>
	internal FontFaceMetrics.LoadedFont GetFace(FontStyle a, bool b)
	{
		FontFaceMetrics.LoadedFont c = null;
		FontStyle e;
		if (!Resources2.FeatureFlags.IsSet(23152))
		{
			c = (FontFaceMetrics.LoadedFont)faces[a];
			if (c != null) return c;
			if (b) return null;
			e = a & ~FontStyle.Underline;
			c = (FontFaceMetrics.LoadedFont)faces[e];
			if (c != null) return c;
			e = a & ~FontStyle.Strikeout;
			c = (FontFaceMetrics.LoadedFont)faces[e];
			if (c != null) return c;
			e = a & ~FontStyle.Italic;
			c = (FontFaceMetrics.LoadedFont)faces[e];
		}
		if (c != null) return c;
		e = a & ~FontStyle.Bold;
		c = (FontFaceMetrics.LoadedFont)faces[e];
		if (c != null) return c;
		e = FontStyle.Bold;
		c = (FontFaceMetrics.LoadedFont)faces[FontStyle.Bold];
		if (c != null) return c;
		e = FontStyle.Italic;
		c = (FontFaceMetrics.LoadedFont)faces[FontStyle.Italic];
		if (c != null) return c;
		return (FontFaceMetrics.LoadedFont)faces[FontStyle.Regular];
	}
}

}
