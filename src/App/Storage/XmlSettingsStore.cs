/*
 * Keeps a list of entries and a counter in an XML file laid out as root/LIST/ITEM elements plus
 * root/COUNT. Each method loads the file fresh, works on it and saves it back when it changes
 * anything. There is no cached state, so every call sees the file as it currently is. The file
 * must already hold root with LIST and COUNT children. Entries are keyed by their TEL attribute,
 * and AddEntry refuses a name that already exists.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
namespace App.Storage
{
    /// <summary>
    /// XmlDb 的摘要说明
    /// </summary>
    class XmlSettingsStore
    {
        /// <summary>
        /// Set once by the constructor; every call reads and writes this file.
        /// </summary>
        string XmlDbPath;
        /// <summary>
        /// 构造函数
        /// </summary>
        public XmlSettingsStore(string path)
        {
            XmlDbPath = "";
            XmlDbPath = path;
        }

        /// <summary>
        /// 添加账号
        /// </summary>
        public bool AddEntry(string name, string pattern, bool bindData, string note)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities the file refers to.
            xmldoc.XmlResolver = null;
            xmldoc.Load(XmlDbPath);
            XmlNodeList nodelist = xmldoc.SelectSingleNode("root").SelectSingleNode("LIST").ChildNodes;
            foreach (XmlNode xn in nodelist)
            {
                // Every child of LIST is cast to XmlElement, so a comment or text node there
                // throws InvalidCastException.
                XmlElement xe = (XmlElement)xn;
                // The match is exact and case-sensitive; a duplicate returns false before anything
                // is saved.
                if (xe.GetAttribute("TEL") == name) return false;
            }
            XmlNode nodes = xmldoc.SelectSingleNode("root").SelectSingleNode("LIST");
            XmlElement xmlelem = xmldoc.CreateElement("ITEM");
            xmlelem.SetAttribute("TEL", name);
            xmlelem.SetAttribute("TYPE", pattern);
            xmlelem.SetAttribute("ISDATA", bindData ? "true" : "false");
            xmlelem.SetAttribute("DATELINE", note);
            nodes.AppendChild(xmlelem);
            xmldoc.Save(XmlDbPath);
            return true;
        }
        /// <summary>
        /// Builds a table with one string row per ITEM, in file order; ISDATA comes back as the
        /// text "true" or "false".
        /// </summary>
        public DataTable GetEntries()
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(XmlDbPath);
            XmlNodeList nodelist = xmldoc.SelectSingleNode("root").SelectSingleNode("LIST").ChildNodes;
            int count = nodelist.Count;
            DataTable dt = new DataTable();
            // Columns match the attribute order read below: TEL, TYPE, ISDATA, DATELINE.
            dt.Columns.AddRange(new DataColumn[] { new DataColumn("TNSNAME"), new DataColumn("Type"), new DataColumn("Type_id"), new DataColumn("DATELINE") });
            foreach (XmlNode xn in nodelist)
            {
                XmlElement xe = (XmlElement)xn;
                dt.Rows.Add(new string[] { xe.GetAttribute("TEL"), xe.GetAttribute("TYPE"), xe.GetAttribute("ISDATA"), xe.GetAttribute("DATELINE") });
            }
            return dt;
        }
        public int GetCount()
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(XmlDbPath);
            XmlNode xnode = xmldoc.SelectSingleNode("root").SelectSingleNode("COUNT");
            // Non-numeric or empty COUNT text makes Convert.ToInt32 throw FormatException.
            return Convert.ToInt32(xnode.InnerText);
        }
        public void SetCount(int count)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(XmlDbPath);
            XmlNode xnode = xmldoc.SelectSingleNode("root").SelectSingleNode("COUNT");
            xnode.InnerText = count.ToString();
            xmldoc.Save(XmlDbPath);
        }
        public void RemoveEntry(string name)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(XmlDbPath);
            XmlNode xnode = xmldoc.SelectSingleNode("root").SelectSingleNode("LIST");
            XmlNodeList nodelist = xmldoc.SelectSingleNode("root").SelectSingleNode("LIST").ChildNodes;
            foreach (XmlNode xn in nodelist)
            {
                XmlElement xe = (XmlElement)xn;
                if (xe.GetAttribute("TEL") == name)
                {
                    xnode.RemoveChild(xe);
                    Debug.WriteLine("删除词条");
                }
            }
            // Saves even when no entry matched, rewriting the file unchanged.
            xmldoc.Save(XmlDbPath);
        }
        /// <summary>
        /// Takes a snapshot of the names first, then removes them one at a time. Each removal
        /// reloads and saves the file, so n entries cost n load/save cycles; COUNT is left
        /// untouched.
        /// </summary>
        public void ClearEntries()
        {
            DataTable dt = GetEntries();
            int count = dt.Rows.Count;
            for (int i = 0; i < count; i++)
                RemoveEntry(dt.Rows[i][0].ToString());
        }
    }
}
