using System.Collections;
using System.Xml;
using Descriptors;

namespace RelationshipParsing
{
    /// <summary>
    /// Parses relationship mappings of package parts.
    /// </summary>
    /// <remarks>
    /// A relationship becomes a ReferenceInfo: its Id in Reference, its Type in Scope, its Target
    /// in Path and its TargetMode in Alias. A type is matched whole or by its last segment
    /// ("officeDocument" matches ".../relationships/officeDocument").
    /// </remarks>
    internal static class MappingParser
    {
        /// <summary>
        /// The relationships of a relationship part, in document order.
        /// </summary>
        internal static ArrayList ParseRelationshipList(XmlTextReader reader)
        {
            ArrayList list = new ArrayList();
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element || reader.LocalName != "Relationship")
                {
                    continue;
                }
                ReferenceInfo reference = new ReferenceInfo();
                reference.Reference = reader.GetAttribute("Id");
                reference.Scope = reader.GetAttribute("Type");
                reference.Path = reader.GetAttribute("Target");
                reference.Alias = reader.GetAttribute("TargetMode");
                list.Add(reference);
            }
            return list;
        }

        internal static ArrayList emv(XmlTextReader reader)
        {
            return ParseRelationshipList(reader);
        }

        internal static ArrayList ParseItems(XmlTextReader reader)
        {
            return ParseRelationshipList(reader);
        }

        /// <summary>
        /// The relationships of a relationship part by id.
        /// </summary>
        internal static Hashtable ParseRelationships(XmlTextReader reader)
        {
            Hashtable table = new Hashtable();
            foreach (ReferenceInfo reference in ParseRelationshipList(reader))
            {
                if (reference.Reference != null)
                {
                    table[reference.Reference] = reference;
                }
            }
            return table;
        }

        internal static Hashtable emw(XmlTextReader reader)
        {
            return ParseRelationships(reader);
        }

        /// <summary>
        /// The relationship of that id; null when there is none.
        /// </summary>
        internal static ReferenceInfo GetReference(Hashtable table, string id)
        {
            if (table == null || id == null)
            {
                return null;
            }
            return (ReferenceInfo)table[id];
        }

        internal static ReferenceInfo XMjKJ1ysn(Hashtable table, string id)
        {
            return GetReference(table, id);
        }

        internal static ReferenceInfo emx(Hashtable table, string id)
        {
            return GetReference(table, id);
        }

        internal static ReferenceInfo aMBPAMQwZ(Hashtable table, string id)
        {
            return GetReference(table, id);
        }

        private static bool IsOfType(ReferenceInfo reference, string type)
        {
            string scope = reference.Scope;
            if (scope == null || type == null)
            {
                return false;
            }
            return scope == type || scope.EndsWith("/" + type);
        }

        /// <summary>
        /// Every relationship of the type, in the order of their ids.
        /// </summary>
        internal static ArrayList FindAllByType(Hashtable table, string type)
        {
            ArrayList list = new ArrayList();
            if (table == null)
            {
                return list;
            }
            foreach (ReferenceInfo reference in table.Values)
            {
                if (IsOfType(reference, type))
                {
                    list.Add(reference);
                }
            }
            list.Sort(new ReferenceOrder());
            return list;
        }

        /// <summary>
        /// The first relationship of the type (in the order of ids); null when there is none.
        /// </summary>
        internal static ReferenceInfo FindByType(Hashtable table, string type)
        {
            ArrayList list = FindAllByType(table, type);
            return list.Count == 0 ? null : (ReferenceInfo)list[0];
        }

        /// <summary>
        /// Takes the relationships of the list that are of the type out of the table.
        /// </summary>
        internal static void Remove(Hashtable table, ArrayList list, string type)
        {
            if (table == null || list == null)
            {
                return;
            }
            foreach (ReferenceInfo reference in list)
            {
                if (IsOfType(reference, type) && reference.Reference != null && table[reference.Reference] == reference)
                {
                    table.Remove(reference.Reference);
                }
            }
        }

        /// <summary>
        /// Adds the relationships of the table that are of the type to the list, each once.
        /// </summary>
        internal static void AddMapping(Hashtable table, ArrayList list, string type)
        {
            foreach (ReferenceInfo reference in FindAllByType(table, type))
            {
                if (!list.Contains(reference))
                {
                    list.Add(reference);
                }
            }
        }

        /// <summary>
        /// Orders relationships by id, the number of "rId12" counted as a number.
        /// </summary>
        private class ReferenceOrder : IComparer
        {
            public int Compare(object x, object y)
            {
                string a = ((ReferenceInfo)x).Reference ?? "";
                string b = ((ReferenceInfo)y).Reference ?? "";
                int result = a.Length.CompareTo(b.Length);
                return result != 0 ? result : string.CompareOrdinal(a, b);
            }
        }
    }
}
