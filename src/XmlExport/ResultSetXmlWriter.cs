/*
 * Serializes the pivot record cache into an XML document: a root element carrying a record count,
 * one element per record, and one child element per field value. Element and attribute names come
 * from GetString lookups. Nothing is written unless the feature flag checked by IsEnabled is on.
 * Each field is handled by its runtime type: strings, doubles, ints, shorts, DateTimes and bools
 * become an element with one attribute of text, null becomes an empty element, and other types are
 * skipped.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using Pivot.Cache;
using static Resources2.FeatureFlags;
using static App.CellFormatting.EnumConverters;

namespace XmlExport
{
	internal class ResultSetXmlWriter
	{
		/// <summary>
		/// Set only by the constructor; each WriteXml call reads its RecordCache.Records afresh.
		/// </summary>
		private PivotTableData pivotData;

		internal ResultSetXmlWriter(PivotTableData data)
		{
			pivotData = data;
		}

		internal void WriteXml(XmlTextWriter writer)
		{
			if (!IsEnabled(24280))
			{
				return;
			}
			try
			{
				writer.WriteStartDocument(standalone: true);
				writer.WriteStartElement(GetString(669262));
				writer.WriteAttributeString(GetString(669300), PlaceholderText1);
				writer.WriteAttributeString(GetString(669314), GetString(669328), null, GetString(669334));
				ArrayList records = pivotData.RecordCache.Records;
				int count = records.Count;
				// The count attribute goes on the root before any child element, because
				// attributes can only be written while the start tag is still open.
				writer.WriteAttributeString(GetString(669472), FormatInt32(count));
				for (int i = 0; i < count; i++)
				{
					writer.WriteStartElement(GetString(669486));
					object[] array = (object[])records[i];
					int num = array.Length;
					for (int j = 0; j < num; j++)
					{
						object obj = array[j];
						// Null matches none of the type tests below, so it yields only this empty
						// element.
						if (obj == null)
						{
							writer.WriteElementString(GetString(669492), null);
						}
						if (obj is string str)
						{
							writer.WriteStartElement(GetString(669498));
							writer.WriteAttributeString(GetString(669504), str);
							writer.WriteEndElement();
							continue;
						}
						if (obj is double)
						{
							string str2 = FormatDouble((double)obj);
							writer.WriteStartElement(GetString(669510));
							writer.WriteAttributeString(GetString(669516), str2);
							writer.WriteEndElement();
							continue;
						}
						if (obj is int)
						{
							string str3 = FormatInt32((int)obj);
							writer.WriteStartElement(GetString(669522));
							writer.WriteAttributeString(GetString(669528), str3);
							writer.WriteEndElement();
							continue;
						}
						if (obj is short)
						{
							// The short is widened to int so it can share FormatInt32.
							string str4 = FormatInt32((short)obj);
							writer.WriteStartElement(GetString(669534));
							writer.WriteAttributeString(GetString(669540), str4);
							writer.WriteEndElement();
							continue;
						}
						if (obj is DateTime)
						{
							DateTime dateTime = (DateTime)obj;
							// The invariant culture keeps the date text the same on every machine
							// locale.
							string value = dateTime.ToString(GetString(669546), CultureInfo.InvariantCulture);
							writer.WriteStartElement(GetString(669598));
							writer.WriteAttributeString(GetString(669604), value);
							writer.WriteEndElement();
							continue;
						}
						if (obj is bool)
						{
							string value2 = (((bool)obj) ? GetString(669616) : GetString(669610));
							writer.WriteStartElement(GetString(669622));
							writer.WriteAttributeString(GetString(669628), value2);
							writer.WriteEndElement();
						}
					}
					// Closes the record element opened for this row.
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
				// Pushes any buffered output through to the underlying stream.
				writer.Flush();
			}
			catch (Exception)
			{
			}
		}
	}
}
