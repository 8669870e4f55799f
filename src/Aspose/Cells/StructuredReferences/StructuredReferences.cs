namespace Aspose.Cells.StructuredReferences
{
}
