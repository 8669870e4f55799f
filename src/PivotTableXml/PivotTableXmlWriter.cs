/*
 * Serializes one PivotTableData into an XML document through an XmlTextWriter, taking every
 * element and attribute name and most literal values from FeatureFlags.GetString by number.
 * WriteDocument opens a root element and then, in a fixed order, puts definition attributes on
 * that root, writes the cache source, the cache fields with their shared items and groups, and the
 * pivot table list, and finally appends the raw Key text. Each Write method closes every element
 * it opens before returning, so the nesting of the output follows the call tree. Several methods
 * are gated on FeatureFlags.IsEnabled, some writing only when a flag is on and others only when it
 * is off. Writing also changes state: WriteCacheField sets pivotData.CurrentField and may update
 * the integer and decimal flags of a numeric cache field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using App.CellFormatting;
using App.ShapeLinks;
using Aspose.Cells.Pivot;
using Attributes;
using Caches;
using FormulaCollections;
using PivotCacheItems;
using Formulas;
using PivotAreaReferences;
using PivotCacheFields;
using Pivot.Cache;
using Resources2;
using PivotAxisItems;

namespace PivotTableXml
{
	/// <summary>
	/// Holds one PivotTableData for its lifetime; WriteDocument is the only non-private entry
	/// point, and every other method is reached from it.
	/// </summary>
	internal class PivotTableXmlWriter
	{
		/// <summary>
		/// Read throughout the write; WriteCacheField also assigns its CurrentField.
		/// </summary>
		private PivotTableData pivotData;

		internal PivotTableXmlWriter(PivotTableData pivotData)
		{
			this.pivotData = pivotData;
		}

		internal void WriteDocument(XmlTextWriter xmlWriter)
		{
			// The true argument makes the XML declaration carry standalone="yes".
			xmlWriter.WriteStartDocument(true);
			xmlWriter.WriteStartElement(FeatureFlags.GetString(666326));
			xmlWriter.WriteAttributeString(FeatureFlags.GetString(666370), EnumConverters.PlaceholderText1);

			// Must run before any child element is started, because XmlTextWriter accepts
			// attributes only while the root start tag is still open; moving this call after
			// WriteCacheSource would throw InvalidOperationException.
			this.WriteDefinitionAttributes(xmlWriter);
			this.WriteCacheSource(xmlWriter);
			this.WriteFields(xmlWriter);
			this.WritePivotTables(xmlWriter);
			// Key is emitted unescaped with WriteRaw as the root's last content, so it must
			// already be well-formed XML.
			if (this.pivotData.Key != null)
				xmlWriter.WriteRaw(this.pivotData.Key);

			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndDocument();
			// Flushes buffered output but does not close the writer; the caller keeps ownership of
			// it and its stream.
			xmlWriter.Flush();
		}

		[Marker(true)]
		private void WritePivotTables(XmlTextWriter xmlWriter)
		{
			// A null or empty list writes nothing at all, not even the wrapper element.
			if (this.pivotData.PivotTables == null)
				return;
			int count = this.pivotData.PivotTables.Count;
			if (count == 0)
				return;

			xmlWriter.WriteStartElement(FeatureFlags.GetString(666384));
			// The count attribute is the list size taken before writing; an entry that
			// WritePivotTable skips is still counted here.
			xmlWriter.WriteAttributeString(FeatureFlags.GetString(666418), EnumConverters.IntToString(count));

			FormulaList pivotTables = this.pivotData.PivotTables;
			for (int i = 0; i < pivotTables.Count; i++)
			{
				CalculatedItemFormula formula = pivotTables.GetItem(i);
				this.WritePivotTable(xmlWriter, formula);
			}

			xmlWriter.WriteEndElement();
		}

		[Marker(true)]
		private void WritePivotTable(XmlTextWriter xmlWriter, CalculatedItemFormula formula)
		{
            // The whole body runs only when flag 24244 is enabled; otherwise this formula
            // contributes no output.
            if (FeatureFlags.IsEnabled(24244))
            {
				CellFormatOptions options = formula.Pipeline;
				ArrayList items = options.Items;
				int itemCount = items.Count;
				// An entry with no items returns before any element is opened, so no empty element
				// is written for it.
				if (itemCount == 0)
					return;

				xmlWriter.WriteStartElement(FeatureFlags.GetString(666432));
				string name = formula.GetEvaluatedText();
				// When the evaluated text starts with the prefix string, Substring(1) removes
				// exactly one leading character, whatever the prefix's length.
				if (name.StartsWith(FeatureFlags.GetString(666464)))
					name = name.Substring(1);
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666470), name);

				xmlWriter.WriteStartElement(FeatureFlags.GetString(666488));
				// Both flags are written as 0 or 1.
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666510), EnumConverters.IntToString(options.HasFirstFlag() ? 1 : 0));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666534), EnumConverters.IntToString(options.HasSecondFlag() ? 1 : 0));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666552), EnumConverters.ValueToString(options.SharedValue));

				// Three elements are now open (outer, options, item list), and the three
				// WriteEndElement calls below close them in reverse order.
				xmlWriter.WriteStartElement(FeatureFlags.GetString(666582));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666606), EnumConverters.IntToString(itemCount));

				for (int index = 0; index < itemCount; ++index)
				{
					// Every entry in Items must be a PivotFieldItem, or the cast throws
					// InvalidCastException.
					PivotFieldItem pivotItem = (PivotFieldItem)items[index];
					this.WriteFieldItem(xmlWriter, pivotItem);
				}
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();
			}
        }

		[Marker(true)]
		private void WriteFieldItem(XmlTextWriter xmlWriter, PivotFieldItem fieldItem)
		{
            // Writes only when flag 24248 is enabled.
            if (FeatureFlags.IsEnabled(24248))
            {
				ArrayList arrayList = fieldItem.Indexes;
				int count = arrayList.Count;
				// An item with no indexes writes nothing.
				if (count == 0)
					return;
				xmlWriter.WriteStartElement(FeatureFlags.GetString(666620));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666642), EnumConverters.IntToString(fieldItem.GetIndex()));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666656), EnumConverters.IntToString(count));
				for (int i = 0; i < count; i++)
				{
					xmlWriter.WriteStartElement(FeatureFlags.GetString(666670));
					// Unboxing with (int) requires each stored value to be a boxed int exactly; a
					// boxed long or short throws InvalidCastException.
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(666676), EnumConverters.IntToString((int)fieldItem.Indexes[i]));
					xmlWriter.WriteEndElement();
				}

				xmlWriter.WriteEndElement();
            }
        }

		[Marker(true)]
		private void WriteFields(XmlTextWriter xmlWriter)
		{
			// The wrapper element is always written; when Fields is null it has neither a count
			// attribute nor children.
			xmlWriter.WriteStartElement(FeatureFlags.GetString(666682));
			if (this.pivotData.Fields != null)
			{
				// Counts every field, including any that WriteCacheField later skips because its
				// flag is off.
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666708), EnumConverters.IntToString(this.pivotData.Fields.Count));
				ArrayList arrayList = this.pivotData.Fields;
				for (int i = 0; i < arrayList.Count; ++i)
				{
					PivotCacheField cacheField = (PivotCacheField)arrayList[i];
					this.WriteCacheField(xmlWriter, cacheField);
				}
			}
			xmlWriter.WriteEndElement();
		}

		[Marker(true)]
		private void WriteSharedItem(XmlTextWriter xmlWriter, object obj)
		{
            // The polarity is the reverse of WritePivotTable's check: this writer does nothing
            // while flag 24252 is enabled.
            if (FeatureFlags.IsEnabled(24252))
			    return;
			if (obj == null)
				return;
			CacheItem cacheItem = (CacheItem)obj;
			object oj = cacheItem.SharedValue;
			bool xs = cacheItem.IsMarked;
			// A null value writes one empty element and then falls through; no type test below
			// matches null, so nothing more is written.
			if (oj == null)
				xmlWriter.WriteElementString(FeatureFlags.GetString(666722), null);
			if (oj is string)
			{
				string text = (string)oj;
				// The encoded text is used both as the lookup key and as the written attribute
				// value.
				string text2 = EnumConverters.EncodeElementName(text);
				string elementName;
				if ((elementName = text2) != null)
				{
					// The seven-entry table is built once, on first use, and kept in the static
					// LookupCache.ElementNames; Dictionary.Add throws on a duplicate key, so the
					// seven looked-up strings must be distinct.
					if (LookupCache.ElementNames == null)
					{
						Dictionary<string, int> dictionary = new Dictionary<string, int>(7);
						dictionary.Add(FeatureFlags.GetString(666728), 0);
						dictionary.Add(FeatureFlags.GetString(666746), 1);
						dictionary.Add(FeatureFlags.GetString(666758), 2);
						dictionary.Add(FeatureFlags.GetString(666774), 3);
						dictionary.Add(FeatureFlags.GetString(666790), 4);
						dictionary.Add(FeatureFlags.GetString(666804), 5);
						dictionary.Add(FeatureFlags.GetString(666818), 6);
						LookupCache.ElementNames = dictionary;
					}
					int index;
					// Every index from 0 to 6 reaches the same branch, so a match on any key
					// writes the 666836 element; for example, text equal to the key at index 1
					// takes that branch and returns.
					if (LookupCache.ElementNames.TryGetValue(elementName, out index))
					{
						switch (index)
						{
						case 0:
						case 1:
						case 2:
						case 3:
						case 4:
						case 5:
						case 6:
							xmlWriter.WriteStartElement(FeatureFlags.GetString(666836));
							xmlWriter.WriteAttributeString(FeatureFlags.GetString(666842), text2);
							if (xs)
								xmlWriter.WriteAttributeString(FeatureFlags.GetString(666848), FeatureFlags.GetString(666854));
							xmlWriter.WriteEndElement();
							return;
						}
					}
				}
				// Reached by strings that match none of the seven keys or whose encoded text is
				// null.
				xmlWriter.WriteStartElement(FeatureFlags.GetString(666860));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666866), text2);
				if (xs)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(666872), FeatureFlags.GetString(666878));
				xmlWriter.WriteEndElement();
				return;
			}
			// The type tests run in order, and a value of any untested type, such as long, short
			// or float, writes nothing.
			if (oj is double)
			{
				string value = EnumConverters.DoubleToString((double)oj);
				xmlWriter.WriteStartElement(FeatureFlags.GetString(666884));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666890), value);
				if (xs)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(666896), FeatureFlags.GetString(666902));
				xmlWriter.WriteEndElement();
				return;
			}
			if (oj is decimal)
			{
				decimal num = (decimal)oj;
				// The invariant culture keeps '.' as the decimal separator regardless of the
				// thread culture.
				string value2 = num.ToString(System.Globalization.CultureInfo.InvariantCulture);
				xmlWriter.WriteStartElement(FeatureFlags.GetString(666908));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666914), value2);
				if (xs)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(666920), FeatureFlags.GetString(666926));
				xmlWriter.WriteEndElement();
			}
			else if (oj is int)
			{
				string value3 = EnumConverters.IntToString((int)oj);
				xmlWriter.WriteStartElement(FeatureFlags.GetString(666932));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(666938), value3);
				if (xs)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(666944), FeatureFlags.GetString(666950));
				xmlWriter.WriteEndElement();
			}
			else if (oj is DateTime)
			{
				DateTime value4 = (DateTime)oj;
				// The format string comes from GetString and the invariant culture fixes the
				// calendar and separators.
				string value5 = value4.ToString(FeatureFlags.GetString(666956), System.Globalization.CultureInfo.InvariantCulture);
				xmlWriter.WriteStartElement(FeatureFlags.GetString(667008));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(667014), value5);
				if (xs)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667020), FeatureFlags.GetString(667026));
				xmlWriter.WriteEndElement();
			}
			else if (oj is bool)
			{
				// true selects the 667038 string and false selects 667032.
				string value6 = ((bool)oj) ? FeatureFlags.GetString(667038) : FeatureFlags.GetString(667032);
				xmlWriter.WriteStartElement(FeatureFlags.GetString(667044));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(667050), value6);
				if (xs)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667056), FeatureFlags.GetString(667062));
				xmlWriter.WriteEndElement();
			}
		}

		[Marker(true)]
		private void WriteGroupItem(XmlTextWriter xmlWriter, object obj)
		{
            // Like WriteSharedItem, this returns while its flag (24256) is enabled.
            if (FeatureFlags.IsEnabled(24256))
			    return;
			if (obj == null)
				return;
			CacheItem cacheItem = (CacheItem)obj;
			object oj = cacheItem.SharedValue;
			bool xs = cacheItem.IsMarked;
			// A null value writes an empty element and then matches none of the type tests below.
			if (oj == null)
				xmlWriter.WriteElementString(FeatureFlags.GetString(667068), null);
			if (oj is string)
			{
				// Write string tag
				xmlWriter.WriteStartElement(FeatureFlags.GetString(667074));
				// Unlike WriteSharedItem, strings here go out as stored, without EncodeElementName
				// or the name lookup.
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(667080), (string)oj);
				if (xs)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667086), FeatureFlags.GetString(667092));
				xmlWriter.WriteEndElement();
				return;
			}
			if (oj is double)
			{
				// Write double tag
				string value = EnumConverters.DoubleToString((double)oj);
				xmlWriter.WriteStartElement(FeatureFlags.GetString(667098));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(667104), value);
				if (xs)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667110), FeatureFlags.GetString(667116));
				xmlWriter.WriteEndElement();
				return;
			}
			if (oj is int)
			{
				// Write integer tag
				string value2 = EnumConverters.IntToString((int)oj);
				xmlWriter.WriteStartElement(FeatureFlags.GetString(667122));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(667128), value2);
				if (xs)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667134), FeatureFlags.GetString(667140));
				xmlWriter.WriteEndElement();
				return;
			}
			// short is handled here but not in WriteSharedItem, while decimal is handled only
			// there; any other type writes nothing.
			if (oj is short)
			{
				// Write shortint tag
				string value3 = EnumConverters.ShortToString((short)oj);
				xmlWriter.WriteStartElement(FeatureFlags.GetString(667146));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(667152), value3);
				if (xs)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667158), FeatureFlags.GetString(667164));
				xmlWriter.WriteEndElement();
			}
			else
			{
				if (oj is DateTime)
				{
					// Write DateTime tag
					DateTime value4 = (DateTime)oj;
					String value5 = value4.ToString(FeatureFlags.GetString(667170), System.Globalization.CultureInfo.InvariantCulture);
					xmlWriter.WriteStartElement(FeatureFlags.GetString(667222));
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667228), value5);
					if (xs)
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667234), FeatureFlags.GetString(667240));
					xmlWriter.WriteEndElement();
					return;
				}
				if (oj is bool)
				{
					// Write boolean tag
					String value6 = ((bool)oj) ? FeatureFlags.GetString(667252) : FeatureFlags.GetString(667246);
					xmlWriter.WriteStartElement(FeatureFlags.GetString(667258));
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667264), value6);
					if (xs)
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667270), FeatureFlags.GetString(667276));
					xmlWriter.WriteEndElement();
				}
			}
		}

		[Marker(true)]
		private void WriteCacheField(XmlTextWriter xmlWriter, PivotCacheField cacheField)
		{
			// Writes only when flag 24260 is enabled; a skipped field was still included in the
			// count written by WriteFields.
			if (!FeatureFlags.IsEnabled(24260))
                return;
			
			xmlWriter.WriteStartElement(FeatureFlags.GetString(667282));
			xmlWriter.WriteAttributeString(FeatureFlags.GetString(667306),
				cacheField.FieldName);
			
			// Formula fields get the formula attributes and no shared-items element or database
			// attribute; GetFormula is called twice, once for the test and once for the value.
			if (cacheField.GetFormula() != null)
			{
				// Stays assigned after the call, so once WriteFields finishes CurrentField holds
				// the last formula field written.
				this.pivotData.CurrentField = cacheField;
				
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(667318),
					EnumConverters.NormalizeFormula(cacheField.GetFormula()));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(667336), FeatureFlags.GetString(667366));
			}
			else
			{
				if (cacheField.IsDatabaseField)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667372), FeatureFlags.GetString(667402));
				
				// This child element is opened before the type attributes so that all attributes
				// from here to its WriteEndElement belong to it.
				xmlWriter.WriteStartElement(FeatureFlags.GetString(667408));
				if (cacheField.IsGrouped())
				{
					// For grouped fields only the number attributes and two fixed attributes are
					// written, none of the date, string or blank checks below.
					if (cacheField.ContainsNumbers())
					{
						if (!cacheField.ContainsIntegersOnly())
							xmlWriter.WriteAttributeString(FeatureFlags.GetString(667434), FeatureFlags.GetString(667468));
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667474), FeatureFlags.GetString(667502));
					}
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667508), FeatureFlags.GetString(667540));
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667546), FeatureFlags.GetString(667576));
				}
				else
				{
					// Each type check adds one attribute; the string check always writes exactly
					// one of its two attribute pairs.
					if (!cacheField.ContainsSemiMixedTypes())
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667582), FeatureFlags.GetString(667630));
					if (cacheField.ContainsNumbers())
					{
						if (!cacheField.ContainsIntegersOnly())
							xmlWriter.WriteAttributeString(FeatureFlags.GetString(667636), FeatureFlags.GetString(667670));
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667676), FeatureFlags.GetString(667704));
					}
					if (!cacheField.ContainsNonDates())
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667710), FeatureFlags.GetString(667742));
					if (cacheField.ContainsDates())
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667748), FeatureFlags.GetString(667778));
					if (!cacheField.ContainsStrings())
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667784), FeatureFlags.GetString(667824));
					else
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667830), FeatureFlags.GetString(667870));

					// The scan below runs after ContainsIntegersOnly was consulted above, so the
					// flags it sets affect only later reads, not attributes already written for
					// this field.
					if (cacheField.IsNumericField())
					{
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667876),
							FeatureFlags.GetString(667908));
						
						if (cacheField.SharedItems != null)
						{
							// The integer flag is reset to true and then cleared at the first int
							// or double whose text contains '.'; for values 3 and 4.5, "4.5" sets
							// integers-only false and has-decimals true and stops the loop. If no
							// decimal is found, HasDecimals is left as it was.
							cacheField.SetIntegersOnly(true);
							foreach (CacheItem item in cacheField.SharedItems)
							{
								// Only int and double values are examined; decimal and other types
								// never clear the integer flag.
								if (item.SharedValue is int || item.SharedValue is double)
								{
									string str = "";
									if (item.SharedValue is int)
										str = EnumConverters.IntToString((int)item.SharedValue);
									else str = EnumConverters.DoubleToString((double)item.SharedValue);
									
									if (str.IndexOf('.') != -1)
									{
										cacheField.SetIntegersOnly(false);
										cacheField.SetHasDecimals(true);
										break;
									}
								}
							}							
						}
					}

					if (cacheField.ContainsBlanks())
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667914), FeatureFlags.GetString(667948));
					if (cacheField.HasLongText)
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(667954),
							FeatureFlags.GetString(667974));
				}

				if (cacheField.SharedItems != null)
				{
					// The count covers every entry, including null entries and those
					// WriteSharedItem writes nothing for while its flag is enabled.
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(667980), EnumConverters.IntToString(cacheField.SharedItems.Count));

					foreach (object item in cacheField.SharedItems)
						this.WriteSharedItem(xmlWriter, item);
				}

				xmlWriter.WriteEndElement();
			}

			// The group is written inside the cache field element after the shared-items element
			// closes, for formula and non-formula fields alike.
			if (cacheField.FieldGroup != null)
				this.WriteFieldGroup(xmlWriter, cacheField);
		
			xmlWriter.WriteEndElement();
		}

		[Marker(true)]
		private void WriteFieldGroup(XmlTextWriter xmlWriter, PivotCacheField cacheField)
		{
			// Returns while flag 24264 is enabled, leaving the field with no group element.
			if (FeatureFlags.IsEnabled(24264))
                return;
			
			PivotGroupRange fieldGroup = cacheField.FieldGroup;
			xmlWriter.WriteStartElement(FeatureFlags.GetString(667994));

			// -1 marks an absent index, so the attribute is omitted.
			if (fieldGroup.GroupIndex != -1)
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(668018),
					EnumConverters.IntToString(fieldGroup.GroupIndex));

			if (fieldGroup.FieldIndex != -1)
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(668028),
					EnumConverters.IntToString(fieldGroup.FieldIndex));

			// Without Children, a range element is written only when Items exists; with Children,
			// a list of discrete child names is written instead.
			if (fieldGroup.Children == null)
			{
				if (fieldGroup.Items != null)
				{
					xmlWriter.WriteStartElement(FeatureFlags.GetString(668040));
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(668058),
						EnumConverters.GetPivotGroupByTypeName(fieldGroup.GroupByType));
					// Both the end and start flags always produce an attribute, with one of two
					// values each.
					if (fieldGroup.AutoEndFlag)
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668076), FeatureFlags.GetString(668094));
					else
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668100), FeatureFlags.GetString(668118));

					if (fieldGroup.AutoStartFlag)
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668124), FeatureFlags.GetString(668146));
					else
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668152), FeatureFlags.GetString(668174));

					// RangeOfValues writes the numeric bounds; every other group-by type writes
					// StartDate and EndDate with the invariant culture.
					if (fieldGroup.GroupByType == PivotGroupByType.RangeOfValues)
					{
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668180), EnumConverters.DoubleToString(fieldGroup.StartNumber));
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668200), EnumConverters.DoubleToString(fieldGroup.EndNumber));
					}
					else
					{
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668216), fieldGroup.StartDate.ToString(FeatureFlags.GetString(668238), System.Globalization.CultureInfo.InvariantCulture));
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668290), fieldGroup.EndDate.ToString(FeatureFlags.GetString(668308), System.Globalization.CultureInfo.InvariantCulture));
                    }

					// The default step of 1.0 is omitted; a step of 5.0 would be written.
					if (fieldGroup.StepValue != 1.0)
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668360), EnumConverters.DoubleToString(fieldGroup.StepValue));
					xmlWriter.WriteEndElement();
				}
			}
			else
			{
				xmlWriter.WriteStartElement(FeatureFlags.GetString(668390));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(668414), EnumConverters.IntToString(fieldGroup.Children.Count));
				for (int i = 0; i < fieldGroup.Children.Count; i++)
				{
					xmlWriter.WriteStartElement(FeatureFlags.GetString(668428));
					// Each child must be a string, or the cast throws.
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(668434), (string)fieldGroup.Children[i]);
					xmlWriter.WriteEndElement();
				}

				xmlWriter.WriteEndElement();
			}

			// Group items follow the range or discrete element inside the group element.
			if (fieldGroup.Items != null)
				this.WriteGroupItems(xmlWriter, fieldGroup);

			xmlWriter.WriteEndElement();
		}

		[Marker(true)]
		private void WriteGroupItems(XmlTextWriter xmlWriter, PivotGroupRange fieldGroup)
		{
			xmlWriter.WriteStartElement(FeatureFlags.GetString(668440));
			// The count includes null entries, for which WriteGroupItem writes nothing.
			xmlWriter.WriteAttributeString(FeatureFlags.GetString(668464), EnumConverters.IntToString(fieldGroup.Items.Count));
			foreach (object item in fieldGroup.Items)
				this.WriteGroupItem(xmlWriter, item);
			xmlWriter.WriteEndElement();
		}

		private void WriteCacheSource(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteStartElement(FeatureFlags.GetString(668478));
			// The source type attribute is always written.
			xmlWriter.WriteAttributeString(FeatureFlags.GetString(668504),
				EnumConverters.GetSourceTypeName(this.pivotData.SourceType));

			// Only ListDatabase and Consilidation add a child element; any other source type
			// leaves this element with just its attribute.
			if (this.pivotData.SourceType == PivotTableSourceType.ListDatabase)
				this.WriteWorksheetSource(xmlWriter);
			else if (this.pivotData.SourceType == PivotTableSourceType.Consilidation)
				this.WriteConsolidation(xmlWriter);

			xmlWriter.WriteEndElement();
		}

		private void WriteConsolidation(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteStartElement(FeatureFlags.GetString(668516));
			// The attribute is written only when AutoPageFlag is false.
			if (!this.pivotData.AutoPageFlag)
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(668546),
					FeatureFlags.GetString(668566));
			if (this.pivotData.ItemNames != null)
				this.WriteItemNames(xmlWriter);
			if (this.pivotData.PageFields != null)
				this.WritePages(xmlWriter);
			xmlWriter.WriteEndElement();
		}

		[Marker(true)]
		private void WriteItemNames(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteStartElement(FeatureFlags.GetString(668572));
			// One element is written for each inner array of the jagged ItemNames array.
			xmlWriter.WriteAttributeString(FeatureFlags.GetString(668586), EnumConverters.IntToString(this.pivotData.ItemNames.Length));
			for (int i = 0; i < this.pivotData.ItemNames.Length; i++)
			{
				string[] array = this.pivotData.ItemNames[i];
				this.WriteItemNameSet(xmlWriter, array);
			}
			xmlWriter.WriteEndElement();
		}

		[Marker(true)]
		private void WriteItemNameSet(XmlTextWriter xmlWriter, string[] stringArray)
		{
			// Write Item tags
			xmlWriter.WriteStartElement(FeatureFlags.GetString(668600));
			xmlWriter.WriteAttributeString(FeatureFlags.GetString(668612), EnumConverters.IntToString(stringArray.Length));
			for (int i = 0; i < stringArray.Length; i++)
			{
				string str = stringArray[i];
				xmlWriter.WriteStartElement(FeatureFlags.GetString(668626));
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(668646), str);
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteEndElement();
		}

		[Marker(true)]
		private void WritePages(XmlTextWriter xmlWriter)
		{

			// Write Page tags
			xmlWriter.WriteStartElement(FeatureFlags.GetString(668658));
			xmlWriter.WriteAttributeString(FeatureFlags.GetString(668680), EnumConverters.IntToString(this.pivotData.PageFields.Length));
			for (int i = 0; i < this.pivotData.PageFields.Length; i++)
			{
				int[] fieldArray = this.pivotData.PageFields[i];
				// SourceAreas is indexed in step with PageFields, so it must be non-null and hold
				// at least as many entries, or this throws.
				WritePage(xmlWriter, fieldArray, this.pivotData.SourceAreas[i]);
			}
			xmlWriter.WriteEndElement();
		}

		[Marker(true)]
		private void WritePage(XmlTextWriter xmlWriter, int[] fieldArray, SheetRangeRecord pageItem)
		{
            // Writes only when flag 24268 is enabled.
            if (!FeatureFlags.IsEnabled(24268))
                return;

            xmlWriter.WriteStartElement(FeatureFlags.GetString(668694));
			// Attributes are written from the highest index down; for {2, -1, 0}, index 3 is
			// absent, index 2 writes 0, index 1 is skipped because it is -1, and index 0 writes 2.
			if (fieldArray.Length >= 4)
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(668714), EnumConverters.IntToString (fieldArray[3]));
			if (fieldArray.Length >= 3)
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(668722), EnumConverters.IntToString (fieldArray[2]));
			if (fieldArray.Length >= 2 && fieldArray[1] != -1)
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(668730), EnumConverters.IntToString (fieldArray[1]));
			if (fieldArray.Length >= 1)
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(668738), EnumConverters.IntToString (fieldArray[0]));

            // Specify range name, such as $G$1:$H$2
            if (pageItem.Area != null)
			{
				// A non-empty area name is preferred over the area's address.
				if (pageItem.Area.Name != null && pageItem.Area.Name.Length > 0)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(668746), pageItem.Area.Name);
				else
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(668758), pageItem.Area.GetAddress());
			}
			if (pageItem.Sheet != null)
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(668768), pageItem.Sheet.Name);
			xmlWriter.WriteEndElement();
        }

        [Marker(true)]
		private void WriteWorksheetSource(XmlTextWriter xmlWriter)
		{
            // Writes only when flag 24272 is enabled.
            if (FeatureFlags.IsEnabled(24272))
            {
				// Without source areas, an element carrying only the sheet name is written if one
				// exists, and the method returns.
				if (this.pivotData.SourceAreas == null)
				{
					if (this.pivotData.SheetName != null)
					{
						xmlWriter.WriteStartElement(FeatureFlags.GetString(668782));
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668816),
							this.pivotData.SheetName);
						xmlWriter.WriteEndElement();
					}

					return;
				}

				// Only the first source area is written, even if more exist.
				SheetRangeRecord sourceArea = this.pivotData.SourceAreas[0];

				xmlWriter.WriteStartElement(FeatureFlags.GetString(668828));
				// Specify the range name, such as $A$1:$D$4
				if (sourceArea.Area != null)
				{
					// The reference is taken from the area name, else the area address, else a
					// non-empty named range name; with none of these no reference attribute is
					// written.
					if (sourceArea.Area.Name != null && sourceArea.Area.Name.Length > 0)
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668862), sourceArea.Area.Name);
					else
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668874), sourceArea.Area.GetAddress());
				}
				else if (sourceArea.NamedRange != null)
				{
					if (sourceArea.NamedRange.Name != null && sourceArea.NamedRange.Name.Length > 0)
						xmlWriter.WriteAttributeString(FeatureFlags.GetString(668884), sourceArea.NamedRange.Name);
				}

				// Specify the worksheet name, such as Sheet1
				if (sourceArea.Sheet != null && sourceArea.IsExternal == false)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(668896), sourceArea.Sheet.Name);

				if (sourceArea.Text != null)
					xmlWriter.WriteAttributeString(FeatureFlags.GetString(668910),
						 sourceArea.Text);
				xmlWriter.WriteEndElement();
            }
        }

        [Marker(true)]
		private void WriteDefinitionAttributes(XmlTextWriter xmlWriter)
		{
			// Returns while flag 24276 is enabled, leaving the root with only the attribute
			// written by WriteDocument.
			if (FeatureFlags.IsEnabled(24276))
                return;

            // Uses the prefix, local name, namespace and value overload with a null namespace
            // argument.
            xmlWriter.WriteAttributeString(FeatureFlags.GetString(668922), FeatureFlags.GetString(668936), null, FeatureFlags.GetString(668942));
			
			if (this.pivotData.RecordCache != null)
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(669080),FeatureFlags.GetString(669092));
			
			// -1 means no index, so the attribute is omitted.
			if (this.pivotData.SelectedIndex != -1)
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(669104),EnumConverters.IntToString(this.pivotData.SelectedIndex));
			
			xmlWriter.WriteAttributeString(FeatureFlags.GetString(669142),this.pivotData.Description);

			if (this.pivotData.HasTextFlag())
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(669174),
					FeatureFlags.GetString(669204));
			
			// Written when flag 1 is absent or there is no record cache; it is skipped only when
			// both are present.
			if ((!this.pivotData.HasFlag(1)) || (this.pivotData.RecordCache == null))
				xmlWriter.WriteAttributeString(FeatureFlags.GetString(669210),
					FeatureFlags.GetString(669230));
			
			// ReservedCode is always written, as the root's last attribute.
			xmlWriter.WriteAttributeString(FeatureFlags.GetString(669236), EnumConverters.IntToString(this.pivotData.ReservedCode));
		}
	}
}
