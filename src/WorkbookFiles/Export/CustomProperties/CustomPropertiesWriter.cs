/*
 * Serializes a workbook's content type properties into one XML document through a writer the
 * caller supplies. The constructor keeps the workbook taken from the packager.
 * WriteCustomProperties then emits, in a fixed order, a root element with fixed attributes, a
 * section listing each PropertyItems entry plus one reference per property, one element per
 * PropertyItems entry nesting the properties linked to it, and a trailing block of fixed elements.
 * Element and attribute names, and most values, come from FeatureFlags.IUuZohKNx lookups; only
 * item strings, property names, values, labels, categories and children come from the workbook.
 * When PropertyItems is empty the method adds an entry to it, so it changes the collection it
 * reads.
 */
using System.Data.OleDb;
using System.Web;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

using Aspose.Cells;


using System.Xml;
using Aspose.Cells.Properties;

namespace WorkbookFiles.Export.CustomProperties
{
	/// <summary>
	/// Writes the content type properties of a workbook as an XML document.
	/// </summary>	
	class CustomPropertiesWriter
	{
		/// <summary>
		/// The workbook whose ContentTypeProperties are written; it is read from the packager once,
		/// at construction.
		/// </summary>
		Aspose.Cells.Workbook workbook;
		/// <summary>
		/// The packager this writer was built from, kept alongside the workbook taken from it.
		/// </summary>
		WorkbookPackageWriting.WorkbookPackager packager;
	
		/// <summary>
		/// Takes the workbook from the packager and keeps both; with a null packager, reading
		/// input.Workbook throws after the bootstrap call below has already run.
		/// </summary>
		internal CustomPropertiesWriter(WorkbookPackageWriting.WorkbookPackager input)
		{

            Runtime3.Bootstrap.Initialize();

			// Later calls to WriteCustomProperties use this reference, so they read the workbook
			// the packager held when this object was built.
			workbook = input.Workbook;			
			packager = input;

		}

        /// <summary>
        /// Writes the whole document in one pass and leaves it ended and flushed, while the caller
        /// keeps ownership of the writer. Elements are opened and closed by hand, so every
        /// WriteStartElement needs a matching WriteEndElement further down; adding or removing one
        /// shifts which element every later attribute and child lands in.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
		internal void WriteCustomProperties( XmlTextWriter writer)
		{
            // When this flag check returns true the method writes nothing at all, not even the XML
            // declaration, and PropertyItems is left unchanged.
            if (Resources2.FeatureFlags.iew(5632)) return; 

			// Held in a local because it is read throughout; the Add on PropertyItems below goes
			// through this same reference.
			ContentTypePropertyCollection ContentTypeProperties = workbook.ContentTypeProperties;
		

			// Passing true writes the XML declaration with standalone set to yes; it has to come
			// before any element.
			writer.WriteStartDocument(true);

			// Opens the root element; it stays open until the last close before WriteEndDocument,
			// so every later element is nested in it.
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(204512));
			// The three-argument overload takes local name, namespace and value; with a null
			// namespace these attributes carry no prefix, and some are written with empty values.
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(204556), null, ""); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(204568), null, ""); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(204580), null, Resources2.FeatureFlags.IUuZohKNx(204620)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(204640), null, Resources2.FeatureFlags.IUuZohKNx(204676)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(204760), null, Resources2.FeatureFlags.IUuZohKNx(204806)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(204812), null, Resources2.FeatureFlags.IUuZohKNx(204866)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(204914), null, ""); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(204956), null, Resources2.FeatureFlags.IUuZohKNx(204984)); 

			// The four-argument overload takes prefix, local name, namespace and value; here the
			// namespace argument is null and prefix and name both come from lookups.
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(205052), Resources2.FeatureFlags.IUuZohKNx(205066), null, Resources2.FeatureFlags.IUuZohKNx(205074)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(205200), Resources2.FeatureFlags.IUuZohKNx(205214),null, Resources2.FeatureFlags.IUuZohKNx(205222)); 

			// Opens the element that gets the attributes below, the item list and the nested
			// property block; the last of the seven closes after the property loop ends it.
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(205376), null); 
			// Two-argument attributes take only local name and value.
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(205400), Resources2.FeatureFlags.IUuZohKNx(205434)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(205558), Resources2.FeatureFlags.IUuZohKNx(205576)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(205588), Resources2.FeatureFlags.IUuZohKNx(205614)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(205682), ""); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(205696), Resources2.FeatureFlags.IUuZohKNx(205710),null, Resources2.FeatureFlags.IUuZohKNx(205720)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(205788), Resources2.FeatureFlags.IUuZohKNx(205802),null, Resources2.FeatureFlags.IUuZohKNx(205810)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(205878), Resources2.FeatureFlags.IUuZohKNx(205892),null, Resources2.FeatureFlags.IUuZohKNx(205898));

			// An empty PropertyItems gets one fixed attribute and one fixed entry added, so each
			// of the two later loops over PropertyItems runs exactly once instead of writing
			// nothing; a later call on the same collection then takes the else branch.
			if (ContentTypeProperties.PropertyItems.Count==0)
			{
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206022), Resources2.FeatureFlags.IUuZohKNx(206036), null, Resources2.FeatureFlags.IUuZohKNx(206046));
                ContentTypeProperties.PropertyItems.Add(Resources2.FeatureFlags.IUuZohKNx(206122));
			}
			else
			{
				// Each item gets a prefixed attribute whose local name is a fixed string followed
				// by its one-based position, so three items give names ending in 1, 2 and 3. The
				// cast needs each entry to be a string or null.
				for (int i=0; i < ContentTypeProperties.PropertyItems.Count; i++)
				{
					writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206198), Resources2.FeatureFlags.IUuZohKNx(206212) + (i+1), null, (string)ContentTypeProperties.PropertyItems[i]);
				}
			}

			// One element per PropertyItems entry, each carrying the entry string in a single
			// attribute and closed at once, so they are siblings inside the element opened above.
			for (int i=0; i < ContentTypeProperties.PropertyItems.Count; i++)
			{
				writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(206220), null);
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206244), (string)ContentTypeProperties.PropertyItems[i]);
				writer.WriteEndElement();
			}

			// Opens six nested elements, here and on the following lines, that wrap one reference
			// element per property; the closing run below has to end exactly these six plus the
			// enclosing element.
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(206266), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206292), Resources2.FeatureFlags.IUuZohKNx(206304)); 
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(206328), null); 
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(206362), null); 
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(206390), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206416), Resources2.FeatureFlags.IUuZohKNx(206428)); 
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(206468), null); 
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(206502), null); 
			// Loops over the properties themselves rather than PropertyItems, so every property is
			// referenced here even if its index matches no item.
			for (int i=0; i < ContentTypeProperties.Count; i++)
			{
				writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(206520), null); 
				ContentTypeProperty p = ContentTypeProperties[i];
				// The value is fixed text, then the property's IndexInCollection plus one, then
				// more fixed text, then the name. For a property named Title with index 0, that is
				// the first text, then 1, then the second text, then Title.
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206546), Resources2.FeatureFlags.IUuZohKNx(206556) + (p.IndexInCollection() + 1) + Resources2.FeatureFlags.IUuZohKNx(206564) + p.Name); 
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206570), Resources2.FeatureFlags.IUuZohKNx(206592)); 
				writer.WriteEndElement();
			}
			// Seven closes: six for the nested wrappers and a seventh for the element opened after
			// the root's attributes, leaving only the root open.
			writer.WriteEndElement();
			writer.WriteEndElement(); 
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();

		
			// Writes one element per PropertyItems entry as a direct child of the root, each
			// holding fixed attributes, two fixed children and then the properties linked to that
			// entry.
			for (int j=0; j < ContentTypeProperties.PropertyItems.Count; j++)
			{
				// The item string is the only workbook value on this element; its other attributes
				// and the two children that follow are fixed.
				writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(206598), null); 
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206622), (string)ContentTypeProperties.PropertyItems[j]); 
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206656), Resources2.FeatureFlags.IUuZohKNx(206696)); 
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206718), Resources2.FeatureFlags.IUuZohKNx(206732), null, Resources2.FeatureFlags.IUuZohKNx(206742)); 
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206810), Resources2.FeatureFlags.IUuZohKNx(206824), null, Resources2.FeatureFlags.IUuZohKNx(206832)); 
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(206900), Resources2.FeatureFlags.IUuZohKNx(206914), null, Resources2.FeatureFlags.IUuZohKNx(206924)); 
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207058), Resources2.FeatureFlags.IUuZohKNx(207072), null, Resources2.FeatureFlags.IUuZohKNx(207080)); 
				writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(207214), null);
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207238), Resources2.FeatureFlags.IUuZohKNx(207260)); 
				writer.WriteEndElement();
				writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(207394), null); 
				writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207418), Resources2.FeatureFlags.IUuZohKNx(207440)); 
				writer.WriteEndElement();

				// Scans every property for each item, so the work grows with items times
				// properties. A property is written only under the item whose zero-based position
				// equals its IndexInCollection; one whose index matches no item is left out here,
				// though it still appears in the reference list above.
				for (int i=0; i < ContentTypeProperties.Count; i++)
				{
					ContentTypeProperty p = ContentTypeProperties[i];
					if (p.IndexInCollection()==j)
					{
						// The property element carries the name in three attributes next to the
						// value, so all three change together when a name changes.
						writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(207574), null); 
						writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207600), p.Name); 
						// This is the property's zero-based position in ContentTypeProperties, not
						// its IndexInCollection, so it differs from the one-based number built
						// into the reference list.
						writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207612), i.ToString()); 
						writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207632), Resources2.FeatureFlags.IUuZohKNx(207652)); 
						writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207664), p.Name); 

						writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207696), p.Value); 
						writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207720), p.Name); 

						// A non-null Category is written with WriteRaw, which emits the text
						// without escaping, so it must already be well-formed markup for the
						// document to stay valid.
						if (p.Category!=null)
						{
							writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(207754), null); 
							writer.WriteRaw(p.Category);
							writer.WriteEndElement(); 
						}
						else
						{
							// Without a Category, two nested elements are written instead: the
							// inner one gets the Label or, when Label is null, a fixed fallback
							// attribute, then one child per entry in Children.
							writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(207788), null); 
							writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(207820), null); 
							if (p.Label != null)
								writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207854), p.Label); 
							else
								writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207866), Resources2.FeatureFlags.IUuZohKNx(207878)); 
							// Each child is cast to string, so Children entries must be strings or
							// null.
							for (int k=0; k < p.Children.Count; k++)
							{
								writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(207898), null); 
								writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207934), (string)p.Children[k]); 
								writer.WriteEndElement();
							}
							// These two closes end the inner and outer elements of the no-Category
							// branch; the close after the branch ends the property element in both
							// cases.
							writer.WriteEndElement();
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}
				}
			
				// Ends the per-item element, so the next item's element is again a direct child of
				// the root.
				writer.WriteEndElement();
			}
			// Opens the trailing block, a second kind of direct child of the root built entirely
			// from fixed lookups; nothing from the workbook appears from here to the end.
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(207948), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(207972), Resources2.FeatureFlags.IUuZohKNx(208006)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(208152), Resources2.FeatureFlags.IUuZohKNx(208192)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(208214), Resources2.FeatureFlags.IUuZohKNx(208258)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(208284), Resources2.FeatureFlags.IUuZohKNx(208312)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(208324), null, Resources2.FeatureFlags.IUuZohKNx(208338)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(208484), Resources2.FeatureFlags.IUuZohKNx(208498), null, Resources2.FeatureFlags.IUuZohKNx(208508)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(208576), Resources2.FeatureFlags.IUuZohKNx(208590), null, Resources2.FeatureFlags.IUuZohKNx(208600)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(208686), Resources2.FeatureFlags.IUuZohKNx(208700), null, Resources2.FeatureFlags.IUuZohKNx(208708)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(208776), Resources2.FeatureFlags.IUuZohKNx(208790),null, Resources2.FeatureFlags.IUuZohKNx(208808)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(208862), Resources2.FeatureFlags.IUuZohKNx(208876), null, Resources2.FeatureFlags.IUuZohKNx(208888)); 
			// Three fixed leaf elements follow, each opened, given two attributes and closed.
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(208974), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(208998), Resources2.FeatureFlags.IUuZohKNx(209020)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209088), Resources2.FeatureFlags.IUuZohKNx(209120)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(209236), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209260), Resources2.FeatureFlags.IUuZohKNx(209282)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209336), Resources2.FeatureFlags.IUuZohKNx(209368)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(209494), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209520), Resources2.FeatureFlags.IUuZohKNx(209532)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209564), Resources2.FeatureFlags.IUuZohKNx(209576)); 
			writer.WriteEndElement();
			// Opens two nested elements; the fixed children below all sit inside the inner one
			// until the closing run at the end.
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(209614), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209650), Resources2.FeatureFlags.IUuZohKNx(209662)); 
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(209700), null); 
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(209720), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209746), Resources2.FeatureFlags.IUuZohKNx(209756)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209780), Resources2.FeatureFlags.IUuZohKNx(209802)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209808), Resources2.FeatureFlags.IUuZohKNx(209830)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(209836), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209862), Resources2.FeatureFlags.IUuZohKNx(209872)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209906), Resources2.FeatureFlags.IUuZohKNx(209928)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209934), Resources2.FeatureFlags.IUuZohKNx(209956)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(209962), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(209988), Resources2.FeatureFlags.IUuZohKNx(209998)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210028), Resources2.FeatureFlags.IUuZohKNx(210050)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210056), Resources2.FeatureFlags.IUuZohKNx(210078)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(210084), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210110), Resources2.FeatureFlags.IUuZohKNx(210122)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210148), Resources2.FeatureFlags.IUuZohKNx(210170)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210176), Resources2.FeatureFlags.IUuZohKNx(210198)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210204), Resources2.FeatureFlags.IUuZohKNx(210216)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210240), Resources2.FeatureFlags.IUuZohKNx(210260)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210266), Resources2.FeatureFlags.IUuZohKNx(210298)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(210326), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210352), Resources2.FeatureFlags.IUuZohKNx(210362)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210382), Resources2.FeatureFlags.IUuZohKNx(210404)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210410), Resources2.FeatureFlags.IUuZohKNx(210432)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210438), Resources2.FeatureFlags.IUuZohKNx(210458)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210464), Resources2.FeatureFlags.IUuZohKNx(210496)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(210510), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210536), Resources2.FeatureFlags.IUuZohKNx(210546)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210570), Resources2.FeatureFlags.IUuZohKNx(210592)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210598), Resources2.FeatureFlags.IUuZohKNx(210620)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(210626), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210652), Resources2.FeatureFlags.IUuZohKNx(210662)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210694), Resources2.FeatureFlags.IUuZohKNx(210716)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210722), Resources2.FeatureFlags.IUuZohKNx(210744)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(210750), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210776), Resources2.FeatureFlags.IUuZohKNx(210788)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210808), Resources2.FeatureFlags.IUuZohKNx(210830)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210836), Resources2.FeatureFlags.IUuZohKNx(210858)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210864), Resources2.FeatureFlags.IUuZohKNx(210876)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(210900), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210926), Resources2.FeatureFlags.IUuZohKNx(210936)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210962), Resources2.FeatureFlags.IUuZohKNx(210984)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(210990), Resources2.FeatureFlags.IUuZohKNx(211012)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(211018), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211044), Resources2.FeatureFlags.IUuZohKNx(211056)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211076), Resources2.FeatureFlags.IUuZohKNx(211098)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211104), Resources2.FeatureFlags.IUuZohKNx(211126)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211132), Resources2.FeatureFlags.IUuZohKNx(211144)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(211168), null); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211194), Resources2.FeatureFlags.IUuZohKNx(211206)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211224), Resources2.FeatureFlags.IUuZohKNx(211246)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211252), Resources2.FeatureFlags.IUuZohKNx(211274)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211280), Resources2.FeatureFlags.IUuZohKNx(211292)); 
			writer.WriteEndElement();
			// Unlike its siblings, this child holds a nested element containing one text element
			// before it closes, so it takes two closes.
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(211316), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211342), Resources2.FeatureFlags.IUuZohKNx(211354)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211374), Resources2.FeatureFlags.IUuZohKNx(211396)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211402), Resources2.FeatureFlags.IUuZohKNx(211424)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211430), Resources2.FeatureFlags.IUuZohKNx(211442)); 
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(211466), null); 
			// WriteElementString writes a complete element with escaped text content, so it needs
			// no matching WriteEndElement.
			writer.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(211498), Resources2.FeatureFlags.IUuZohKNx(211536));
			writer.WriteEndElement();
			writer.WriteEndElement(); 
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(211800), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211826), Resources2.FeatureFlags.IUuZohKNx(211838)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211870), Resources2.FeatureFlags.IUuZohKNx(211892)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211898), Resources2.FeatureFlags.IUuZohKNx(211920)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211926), Resources2.FeatureFlags.IUuZohKNx(211938)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(211962), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(211988), Resources2.FeatureFlags.IUuZohKNx(211998)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(212034), Resources2.FeatureFlags.IUuZohKNx(212056)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(212062), Resources2.FeatureFlags.IUuZohKNx(212084)); 
			writer.WriteEndElement();
			writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(212090), null);
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(212116), Resources2.FeatureFlags.IUuZohKNx(212128)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(212158), Resources2.FeatureFlags.IUuZohKNx(212180)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(212186), Resources2.FeatureFlags.IUuZohKNx(212208)); 
			writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(212214), Resources2.FeatureFlags.IUuZohKNx(212226)); 
			writer.WriteEndElement();
			// Four closes end, in order, the inner and outer elements opened before the fixed
			// children, the trailing block and finally the root.
			writer.WriteEndElement(); 
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();

			// WriteEndDocument would close anything still open and ends the document; Flush then
			// pushes buffered output to the underlying stream without closing it, so the caller
			// still has to close the writer.
			writer.WriteEndDocument();
			writer.Flush();
		}
	}
}
