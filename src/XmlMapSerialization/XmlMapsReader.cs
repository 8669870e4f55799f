/*
 * Reads an XML maps part into the workbook's XmlMaps collection with a forward-only XmlTextReader.
 * ReadXmlMaps checks the root element, copies two root attributes onto the collection, then walks
 * the children. It stores schema elements as raw outer XML and hands each map element to
 * ReadXmlMap, which builds an XmlMap and its optional data binding. ReadRootElement must run
 * first, because it records the atomized root namespace that later schema checks compare against.
 */
using System;
using Aspose.Cells;
using System.Data;
using App.CellFormatting;
using System.Text;
using SheetImportRegistry; 
namespace XmlMapSerialization
{
	internal class XmlMapsReader
	{
  /// <summary>
  /// Source of the workbook whose XmlMaps collection receives every parsed map and schema.
  /// </summary>
  WorksheetRegistry worksheetRegistry;
  /// <summary>
  /// Set by ReadRootElement from the reader's NameTable, so it can be compared by reference with
  /// NamespaceURI strings from the same reader.
  /// </summary>
  string rootNamespace;
		internal XmlMapsReader(SheetImportRegistry.WorksheetRegistry a)
		{
    Runtime3.Bootstrap.Initialize();
    worksheetRegistry = a;
		}

		internal void ReadXmlMaps(System.Xml.XmlTextReader a)
		{
    if (Resources2.FeatureFlags.IsFeatureEnabled(4212))
    {
    ReadRootElement(a);
    // An empty root element has no children, so this returns after validating it and before
    // reading any attributes.
    if (a.IsEmptyElement) return;
    if (a.HasAttributes)
    while (a.MoveToNextAttribute())
    {
    string b = a.LocalName;
    if (b == Resources2.FeatureFlags.GetString(157300))
    worksheetRegistry.Workbook.Worksheets.XmlMaps.SelectionNamespaces = a.Value;
    else if (b == Resources2.FeatureFlags.GetString(157314))
    worksheetRegistry.Workbook.Worksheets.XmlMaps.MapInfoOption = a.Value;
    }
    // Calling Read while positioned on an attribute moves past the root start tag to its first
    // child.
    a.Read();
    try
    {
    while (a.NodeType != System.Xml.XmlNodeType.EndElement)
    {
    a.MoveToContent();
    if (a.NodeType != System.Xml.XmlNodeType.Element)
    a.Skip();
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157356) && object.ReferenceEquals(a.NamespaceURI, rootNamespace))
    worksheetRegistry.Workbook.Worksheets.XmlMaps.SchemaXmls.Add(a.ReadOuterXml());
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157372))
    ReadXmlMap(a);
    else
    a.Skip();
    }
    }
    catch
    {
    }
    }
		}

		internal void ReadXmlMap(System.Xml.XmlTextReader a)
		{
    if (Resources2.FeatureFlags.IsFeatureEnabled(4216)) return;
    var b = new Aspose.Cells.XmlMap();
    // The map is added to the collection before its attributes are parsed, so a map with no
    // attributes keeps the XmlMap defaults.
    worksheetRegistry.Workbook.Worksheets.XmlMaps.AddMap(b);
    if (a.HasAttributes)
    while (a.MoveToNextAttribute())
    {
    if (a.LocalName == Resources2.FeatureFlags.GetString(157382))
    b.Id = EnumConverters.ParseInteger(a.Value);
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157390))
    b.Name = a.Value;
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157402))
    b.RootElement = a.Value;
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157428))
    b.SchemaId = a.Value;
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157448))
    b.ShowValidationErrors = EnumConverters.IsTruthyFlag(a.Value);
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157516))
    b.AutoFit = EnumConverters.IsTruthyFlag(a.Value);
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157534))
    b.Append = EnumConverters.IsTruthyFlag(a.Value);
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157550))
    b.PreserveSortLayout = EnumConverters.IsTruthyFlag(a.Value);
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157594))
    b.PreserveFormat = EnumConverters.IsTruthyFlag(a.Value);
    }
    // Returns the reader from the last attribute to the element, so IsEmptyElement and Skip act on
    // the map element itself.
    a.MoveToElement();
    if (a.IsEmptyElement)
    {
    a.Skip();
    return;
    }
    a.Read();
    while (a.NodeType != System.Xml.XmlNodeType.EndElement)
    {
    a.MoveToContent();
    if (a.NodeType != System.Xml.XmlNodeType.Element)
    a.Skip();
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157626))
    {
    var c = new Aspose.Cells.XmlDataBinding();
    b.DataBinding = c;
    ReadDataBinding(a, c);
    // ReadDataBinding leaves the reader on the binding element, so Skip moves past it and any
    // children.
    a.Skip();
    }
    else
    a.Skip();
    }
    // Consumes the map's end tag, so the caller's loop resumes at the next sibling.
    a.ReadEndElement();
		}

		private void ReadDataBinding(System.Xml.XmlTextReader a, Aspose.Cells.XmlDataBinding b)
		{
    if (Resources2.FeatureFlags.IsFeatureEnabled(4220)) return;
    if (!a.HasAttributes) return;
    while (a.MoveToNextAttribute())
    {
    if (a.LocalName == Resources2.FeatureFlags.GetString(157652))
    b.FileBinding = EnumConverters.IsTruthyFlag(a.Value);
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157678))
    b.FileBindingName = a.Value;
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157712))
    b.ConnectionId = EnumConverters.ParseInteger(a.Value);
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157740))
    b.ConnectionId = EnumConverters.ParseInteger(a.Value);
    else if (a.LocalName == Resources2.FeatureFlags.GetString(157782))
    b.DataBindingName = a.Value;
    else
    b.LoadMode = EnumConverters.ParseDisplayKind(a.Value);
    }
    // Leaves the reader on the element, so the caller's Skip consumes the whole binding element.
    a.MoveToElement();
		}

		private void ReadRootElement(System.Xml.XmlTextReader a)
		{
    // With Significant handling, whitespace-only text between elements is not reported, leaving
    // fewer nodes for the caller loops to skip.
    a.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;
    a.MoveToContent();
    var b = a.NamespaceURI;
    // The namespace is checked before the element name, so a root in an unaccepted namespace
    // raises an InvalidData CellsException with that namespace appended, even if its name would
    // match.
    if (!EnumConverters.IsNameAccepted(b))
    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(157816) + b);
    if (a.NodeType != System.Xml.XmlNodeType.Element || a.LocalName != Resources2.FeatureFlags.GetString(157860))
    throw new System.ApplicationException(Resources2.FeatureFlags.GetString(157878));
    var c = a.NameTable;
    rootNamespace = c.Add(b);
		}
	}
}
