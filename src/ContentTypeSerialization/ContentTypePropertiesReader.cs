using System.Xml;
using SheetImportRegistry;
using Aspose.Cells.Properties;
namespace ContentTypeSerialization
{
        // The ContentTypePropertiesReader class reads the ContentTypeProperties xml part.
        internal class ContentTypePropertiesReader
        {


                // The Document.
                private WorksheetRegistry document;

                // The root element's namespace, atomized in the reader's name table.
                private string namespaceUri;
                // A further name atomized in the reader's name table.
                private string partName;
                // The collection which holds parsed content type properties.
                private ContentTypePropertyCollection properties;


                // Create an instance of ContentTypePropertiesReader to read ContentTypeProperties.xml.
                // param name = "document">The Document.
                internal ContentTypePropertiesReader(WorksheetRegistry a)
                {
			Runtime3.Bootstrap.Initialize();
                        
                        
                        document=a;
                        // Properties are appended straight into the document's own collection, so
                        // parsed items land in the workbook without a copy step.
                        properties=document.Workbook.ContentTypeProperties;
                }

                // Reads the content type properties from the reader into the document.
                // param name = "reader">XML reader for the part.
                // returns
                // False if the part is not a content type properties part or is empty; otherwise true.
                internal bool ReadProperties(XmlTextReader a, int b)
                {
                        if (Resources2.FeatureFlags.iew(5636))
                        {
                                ReadPropertyElements(a);
                        }
                        else
                        {
                                if (!MoveToRoot(a, b))
                                        return false;

                                // An empty root has no children, so reading on would step past the
                                // part; it is reported as not read.
                                if (a.IsEmptyElement) return false;

                                // Steps from the root start tag to its first child, so the loop
                                // sees the children rather than the root.
                                a.Read();
                        }

                        // Loops until the root's end tag. Non-element nodes such as comments or
                        // text are skipped so only child elements are dispatched.
                        while(a.NodeType!=XmlNodeType.EndElement)
                        {
                                a.MoveToContent();
                                if(a.NodeType==XmlNodeType.EndElement) break;
                                if(a.NodeType!=XmlNodeType.Element)
                                {
                                        a.Skip();
                                        continue;
                                }

		// With b equal to 1 every child element is read as a property container; otherwise only
		// children whose local name matches the expected container are read, and the rest are
		// skipped whole.
		switch(b)
		{
			case 1:

                                        ReadPropertyElements(a);
                                        break;
			default:
                                        if(a.LocalName==Resources2.FeatureFlags.IUuZohKNx(212250))
                                                ReadPropertyElements(a);
                                        else
                                                a.Skip();
                                        break;
                      }
                                
                        }

                        return true;
                }

                internal void ReadPropertyElements(XmlTextReader a)
                {
                        if (Resources2.FeatureFlags.iew(5640))                         return;

                        // An empty container has no end tag, so the Read and ReadEndElement below
                        // would consume the wrong nodes; Skip moves past it alone.
                        if (a.IsEmptyElement)
                        {
                                a.Skip();
                                return;
                        }

                        a.Read();
                        while(a.NodeType!=XmlNodeType.EndElement)
                        {
                                a.MoveToContent();
                                if(a.NodeType==XmlNodeType.EndElement) break;
                                if(a.NodeType!=XmlNodeType.Element)

                                        a.Skip();
                                else if(!a.IsEmptyElement)
                                {
					// Each non-empty child becomes one property: its namespace goes in NameKey,
					// its local name in Name, and its inner XML, markup included, in Value. Empty
					// children are skipped, so they add nothing.
					ContentTypeProperty p=new ContentTypeProperty(properties);
                                        p.NameKey=a.NamespaceURI;
                                        p.Name=a.LocalName;
                                        p.Value=a.ReadInnerXml();


                                        properties.AppendProperty(p);


                                }
                                else
                                        a.Skip();
                        }
                        // Consumes the container's end tag so the caller's loop resumes on the
                        // next sibling.
                        a.ReadEndElement();
                }

                // Validates parameter of the Public Method Read() and advances the XML reader
                // to beginning of the content type properties.
                private bool MoveToRoot(XmlTextReader a, int b)
                {
                        // get name table of the reader
                        a.WhitespaceHandling=WhitespaceHandling.Significant;
                        XmlNameTable nameTable=a.NameTable;
                        namespaceUri=nameTable.Add(Resources2.FeatureFlags.IUuZohKNx(212290));
                        partName=nameTable.Add(Resources2.FeatureFlags.IUuZohKNx(212414));

                        a.MoveToContent();

                        // The namespace is compared by reference, which works only because both
                        // strings were atomized in this reader's name table just above. With b
                        // equal to 1 a mismatched root is still accepted.
                        if(a.NodeType!=XmlNodeType.Element || !object.ReferenceEquals(a.NamespaceURI,namespaceUri) || !a.LocalName.Equals(Resources2.FeatureFlags.IUuZohKNx(212500)))
                                if(b!=1)
                                        return false;
                        return true;
                }

                
        }
}
