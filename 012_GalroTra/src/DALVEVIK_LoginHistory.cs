/*
 * Keeps a list of recent user names in an XML file in the working directory. To remove a name it
 * reads every text node, drops the first case-insensitive match and rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace GalroTra
{
    internal class DALVEVIK_LoginHistory : ILoginHistory
    {
        public const string RECENTLOGINFILE = "RecentLogins.xml";

        private readonly List<string> m_items;
        public DALVEVIK_LoginHistory()
        {
            m_items = new List<string>();
        }
        
        #region ILoginHistory Members

        /// <summary>
        /// Matching ignores case, so removing "admin" deletes a stored "Admin". Only the first
        /// match is removed, and nothing is rewritten when no name matches.
        /// </summary>
        public void Remove(string userName)
        {
            List<string> items = null;
            bool readComplete = false;

            using (XmlTextReader reader = new XmlTextReader(RECENTLOGINFILE))
            {
                reader.XmlResolver = null;
                items = ReadData(reader);
                // ReadData swallows parse errors, so EOF is the only sign that the whole file was
                // read; rewriting after a partial read would drop the names that were never read.
                readComplete = reader.EOF;
            }

            string item = string.Empty;
            foreach (string str in items)
            {
                if (str.ToUpper() == userName.ToUpper())
                {
                    item = str;
                    break;
                }
            }

            if (!string.IsNullOrEmpty(item) && readComplete)
            {
                items.Remove(item);
                using (XmlTextWriter writer = new XmlTextWriter(RECENTLOGINFILE, Encoding.UTF8))
                {
                    WriteData(writer, items);
                }
            }
        }

        #endregion
        
        #region Private Methods

        private void WriteData(XmlTextWriter writer, List<string> items)
        {
            writer.WriteStartDocument();
            writer.WriteWhitespace("\n");

            // Elements are renumbered Item0, Item1 and so on from the list order, so after the
            // second of three names is removed the two survivors become Item0 and Item1.
            writer.WriteStartElement("Items");
            writer.WriteWhitespace("\n");

            for(int index = 0; index < items.Count; index++)
            {
                writer.WriteElementString(GetItemName(index), string.Format("{0}", items[index]));
                writer.WriteWhitespace("\n");
            }

            writer.WriteEndElement();

            writer.WriteEndDocument();
            writer.Close();
        }

        private string GetItemName(int i)
        {
            return string.Format("Item{0}", i );
        }
        private List<string> ReadData(XmlTextReader reader)
        {
            List<string> items = new List<string>();
            try
            {
                // Every text node counts as a name whatever its element, and reading stops quietly
                // at the first error, returning whatever was collected so far.
                while (reader.Read())
                {
                    reader.MoveToContent();

                    if (reader.NodeType == XmlNodeType.Text)
                    {
                        items.Add(reader.Value);
                    }
                }
            }
            catch
            {
            }
            return items;
        }
        
        #endregion
    }

}
