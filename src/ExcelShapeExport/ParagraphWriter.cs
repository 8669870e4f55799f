using System.Collections;
using System.Xml;
using App.CellFormatting;
using Aspose.Cells;
using ChartText;
using Resources2;

namespace ExcelShapeExport
{
	/// <summary>
	/// Writes the text of a shape as paragraphs of runs: a paragraph for each line, a run for each
	/// part of a line that keeps one font.
	/// </summary>
	internal static class ParagraphWriter
	{
		/// <summary>
		/// The text with its runs; parts that no run covers take the label's font.
		/// </summary>
		internal static void WriteParagraphs(XmlTextWriter writer, TextLabelSnapshot snapshot)
		{
			string text = snapshot.Text == null ? "" : snapshot.Text;
			ArrayList parts = new ArrayList();
			int position = 0;
			if (snapshot.Items != null)
			{
				foreach (object item in snapshot.Items)
				{
					FontSetting run = item as FontSetting;
					if (run == null || run.StartIndex < position || run.StartIndex >= text.Length)
					{
						continue;
					}
					if (run.StartIndex > position)
					{
						parts.Add(new object[] { text.Substring(position, run.StartIndex - position), snapshot.Font });
					}
					int length = System.Math.Min(run.Length, text.Length - run.StartIndex);
					parts.Add(new object[] { text.Substring(run.StartIndex, length), run.Font });
					position = run.StartIndex + length;
				}
			}
			if (position < text.Length || parts.Count == 0)
			{
				parts.Add(new object[] { text.Substring(position), snapshot.Font });
			}
			WriteParts(writer, parts);
		}

		/// <summary>
		/// The text in the label's font alone.
		/// </summary>
		internal static void WritePlainParagraphs(XmlTextWriter writer, TextLabelSnapshot snapshot)
		{
			ArrayList parts = new ArrayList();
			parts.Add(new object[] { snapshot.Text == null ? "" : snapshot.Text, snapshot.Font });
			WriteParts(writer, parts);
		}

		// Each line break closes the paragraph and opens the next one.
		private static void WriteParts(XmlTextWriter writer, ArrayList parts)
		{
			writer.WriteStartElement(FeatureFlags.GetString(560464));
			foreach (object[] part in parts)
			{
				string[] lines = ((string)part[0]).Replace("\r", "").Split('\n');
				for (int i = 0; i < lines.Length; i++)
				{
					if (i > 0)
					{
						writer.WriteEndElement();
						writer.WriteStartElement(FeatureFlags.GetString(560464));
					}
					if (lines[i].Length > 0)
					{
						WriteRun(writer, lines[i], (Font)part[1]);
					}
				}
			}
			writer.WriteEndElement();
		}

		private static void WriteRun(XmlTextWriter writer, string text, Font font)
		{
			writer.WriteStartElement(FeatureFlags.GetString(560500));
			writer.WriteStartElement(FeatureFlags.GetString(560510));
			if (font != null)
			{
				writer.WriteAttributeString(FeatureFlags.GetString(560524), EnumConverters.IntToString((int)(font.DoubleSize * 100)));
				if (font.IsItalic)
				{
					writer.WriteAttributeString(FeatureFlags.GetString(560532), FeatureFlags.GetString(560538));
				}
				if (font.IsBold)
				{
					writer.WriteAttributeString(FeatureFlags.GetString(560544), FeatureFlags.GetString(560550));
				}
				if (font.Name != null)
				{
					writer.WriteStartElement(FeatureFlags.GetString(560874));
					writer.WriteAttributeString(FeatureFlags.GetString(560892), font.Name);
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
			writer.WriteElementString(FeatureFlags.GetString(560944), text);
			writer.WriteEndElement();
		}
	}
}
