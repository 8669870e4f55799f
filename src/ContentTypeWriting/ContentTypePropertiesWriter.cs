/*
 * Writes the workbook's content type property collection as one XML document. It emits a root
 * element with two prefixed attributes, then a wrapper element holding one child per property, in
 * collection order. The constructor takes the workbook from the packager. WriteProperties builds
 * the document and calls WriteProperty for each entry.
 */
using System.Xml;
using WorkbookPackageWriting;
using Aspose.Cells;

using Aspose.Cells.Properties;

namespace ContentTypeWriting
{
        // The ContentTypePropertiesWriter class is used to write the ContentTypeProperties.xml part.
        internal class ContentTypePropertiesWriter
        {
                
                
                // The document.
                private Workbook workbook;
                private WorkbookPackager packager;


                // Constructor.
                internal ContentTypePropertiesWriter(WorkbookPackager a)
                {
			Runtime3.Bootstrap.Initialize();
                        
                        workbook=a.Workbook;
                        packager=a;
                }

                // Writes the document's content type properties to the provided XML writer.
                // param name = "writer">XmlTextWriter for the part.
                [Attributes.Marker(true)] internal void WriteProperties(XmlTextWriter a)
                {
                        // When this flag check returns true, nothing is written, not even the XML
                        // declaration.
                        if (Resources2.FeatureFlags.iew(5644))
                             return; 


                        // Passing true adds standalone="yes" to the XML declaration.
                        a.WriteStartDocument(true);                    
                        a.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(212524));
                        a.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(212552),Resources2.FeatureFlags.IUuZohKNx(212566),null,Resources2.FeatureFlags.IUuZohKNx(212572));
                        a.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(212696),Resources2.FeatureFlags.IUuZohKNx(212710),null,Resources2.FeatureFlags.IUuZohKNx(212720));
                        a.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(212806));

                        Aspose.Cells.Properties.ContentTypePropertyCollection vt=workbook.ContentTypeProperties;

                        // Properties are indexed in collection order, so output order follows it.
                        // An empty collection yields an empty wrapper element.
                        for (int i=0;i<vt.Count;i++)
                        {
                            Aspose.Cells.Properties.ContentTypeProperty property = vt[i];

                            WriteProperty(a, property);
                        }

                        // This closes the wrapper element first and then the root, matching the
                        // two WriteStartElement calls above.
                        a.WriteEndElement();
                        a.WriteEndElement();
                        a.WriteEndDocument();

                        // Flush pushes buffered output through but leaves the writer open for its
                        // caller.
                        a.Flush();
                }

                // Writes one content type property into the part.
              //  param name = "writer">XmlTextWriter for the part.
              //  param name = "property">Content type property object.
                [Attributes.Marker(true)] private void WriteProperty(XmlTextWriter a, Aspose.Cells.Properties.ContentTypeProperty b)
                {
					string name=b.Name;
					string val=b.Value;
					

                    // The property's Name becomes the element's unprefixed local name. Its NameKey
                    // is written as an attribute on the next line.
                    a.WriteStartElement(name);
					a.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(212846),null,b.NameKey);
					
					// WriteRaw does no escaping, so whatever EncodeElementName returns goes into
					// the part verbatim as markup.
					a.WriteRaw(App.CellFormatting.EnumConverters.EncodeElementName(val));

					a.WriteEndElement();
                }
        }
}
