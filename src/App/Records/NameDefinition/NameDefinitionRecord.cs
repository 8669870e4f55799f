using Kvt7D05LfOiETBonIxH;
using LinkModel;
using NameModels;

namespace App.Records.NameDefinition
{
    /// <summary>
    /// The record of the definition of a name of an external link in a binary workbook part.
    /// </summary>
    internal class NameDefinitionRecord : RecordBase
    {
        internal NameDefinitionRecord(LinkTarget target, Cell2 name)
        {
        }
    }
}
