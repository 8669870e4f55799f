using System.Collections;
using System.Globalization;
using System.Xml;
using Drawing.Pictures;

namespace PictureSettingsParsing
{
	/// <summary>
	/// Reads the settings of the pictures of a VML drawing of page headers and footers: for each
	/// shape, its placement (the shape id), its size style, and from its image data the
	/// relationship id of the image (kept as Title), its title and its crops.
	/// </summary>
	internal class PictureSettingsParser
	{
		internal PictureSettingsParser()
		{
		}

		/// <summary>
		/// The pictures of the drawing, in document order; a shape whose id is not a header or
		/// footer placement is left out. Null when the drawing holds none.
		/// </summary>
		internal ArrayList Parse(XmlTextReader reader)
		{
			ArrayList pictures = new ArrayList();
			PictureSettings current = null;
			while (reader.Read())
			{
				if (reader.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				if (reader.LocalName == "shape")
				{
					current = new PictureSettings();
					try
					{
						current.SetPlacement(reader.GetAttribute("id"));
					}
					catch (Aspose.Cells.CellsException)
					{
						current = null;
						continue;
					}
					current.SizeSpec = reader.GetAttribute("style");
					pictures.Add(current);
				}
				else if (reader.LocalName == "imagedata" && current != null)
				{
					current.Title = GetLocalAttribute(reader, "relid");
					current.AltText = GetLocalAttribute(reader, "title");
					current.TopCrop = ReadFraction(reader.GetAttribute("croptop"), current.TopCrop);
					current.BottomCrop = ReadFraction(reader.GetAttribute("cropbottom"), current.BottomCrop);
					current.LeftCrop = ReadFraction(reader.GetAttribute("cropleft"), current.LeftCrop);
					current.RightCrop = ReadFraction(reader.GetAttribute("cropright"), current.RightCrop);
				}
			}
			return pictures.Count == 0 ? null : pictures;
		}

		private static string GetLocalAttribute(XmlTextReader reader, string localName)
		{
			for (int i = 0; i < reader.AttributeCount; i++)
			{
				reader.MoveToAttribute(i);
				if (reader.LocalName == localName)
				{
					string value = reader.Value;
					reader.MoveToElement();
					return value;
				}
			}
			reader.MoveToElement();
			return null;
		}

		/// <summary>
		/// A VML fraction: "n f" in 1/65536 units, else a plain number.
		/// </summary>
		private static double ReadFraction(string text, double defaultValue)
		{
			if (text == null || text.Length == 0)
			{
				return defaultValue;
			}
			double value;
			if (text.EndsWith("f"))
			{
				if (double.TryParse(text.Substring(0, text.Length - 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					return value / 65536.0;
				}
				return defaultValue;
			}
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}
	}
}
