// The ERP's EAI client: fills an XML template from a DataSet and posts it to the EAI endpoint.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace CommonUF.EAI
{
    public static class BizCommon
    {
        private static string m_Url = "";
        private static string m_Sender = "";

        /// <summary>The ufinterface document that BuildDocument fills.</summary>
        public static string UXMLTemplate { get; set; }

        /// <summary>Keeps the endpoint URL and the sender written into the root's sender attribute.</summary>
        public static void Init(string url, string sender)
        {
            m_Url = url ?? "";
            m_Sender = sender ?? "";
        }

        /// <summary>
        /// Builds the document from UXMLTemplate, posts it and reads the reply. On success message is
        /// the reply's attribute named by key (the new voucher number); on refusal message is the
        /// reason, which is also shown to the user. A first table with a dsc column is refused by the
        /// data itself: dsc is the reason and nothing is posted. Network errors are thrown.
        /// </summary>
        public static bool Incept_Add(string billType, DataSet ds, string key, ref string message)
        {
            if (string.IsNullOrEmpty(m_Url))
            {
                throw new InvalidOperationException("CommonUF.EAI.BizCommon.Init has not set the EAI URL.");
            }
            if (ds.Tables[0].Columns.Contains("dsc") && ds.Tables[0].Rows.Count > 0)
            {
                message = Format(ds.Tables[0].Rows[0]["dsc"]);
                CommonAll.CommonFun.BizMessage.ShowErrorMessage(billType + ": " + message);
                return false;
            }
            XmlDocument doc = BuildDocument(ds);
            string reply = Post(m_Url, doc);

            XmlElement item = null;
            try
            {
                XmlDocument answer = new XmlDocument();
                answer.LoadXml(reply);
                item = answer.SelectSingleNode("ufinterface/item") as XmlElement;
            }
            catch (XmlException)
            {
                item = null;
            }

            if (item == null)
            {
                message = "EAI回执无法识别: " + reply;
            }
            else if (item.GetAttribute("succeed") == "0")
            {
                message = item.GetAttribute(key);
                return true;
            }
            else
            {
                message = item.GetAttribute("dsc");
            }
            CommonAll.CommonFun.BizMessage.ShowErrorMessage(billType + ": " + message);
            return false;
        }

        /// <summary>
        /// Fills a copy of UXMLTemplate from the tables of ds, in order. A TableName is either a path
        /// from the root ("ufinterface/storein"): the element there gets the first row's columns as
        /// attributes; or "path,index,keyColumn,parentKeyColumn": the index-th element at path is a
        /// pattern, replaced by one copy per row whose keyColumn equals the first table's first row's
        /// parentKeyColumn, each copy holding one child element per column.
        /// </summary>
        public static XmlDocument BuildDocument(DataSet ds)
        {
            if (string.IsNullOrEmpty(UXMLTemplate))
            {
                throw new InvalidOperationException("CommonUF.EAI.BizCommon.UXMLTemplate is not set.");
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(UXMLTemplate);
            if (!string.IsNullOrEmpty(m_Sender))
            {
                doc.DocumentElement.SetAttribute("sender", m_Sender);
            }

            DataTable first = ds.Tables.Count > 0 ? ds.Tables[0] : null;
            foreach (DataTable table in ds.Tables)
            {
                string[] parts = table.TableName.Split(',');
                string path = parts[0].Trim();
                if (parts.Length == 1)
                {
                    FillAttributes(doc, path, table);
                }
                else if (parts.Length == 4)
                {
                    int index = int.Parse(parts[1].Trim(), CultureInfo.InvariantCulture);
                    FillRows(doc, path, index, table, parts[2].Trim(), first, parts[3].Trim());
                }
                else
                {
                    throw new ArgumentException("Table name must be 'path' or 'path,index,keyColumn,parentKeyColumn': " + table.TableName);
                }
            }
            return doc;
        }

        /// <summary>The first row's columns become attributes of the element at path.</summary>
        private static void FillAttributes(XmlDocument doc, string path, DataTable table)
        {
            XmlElement element = doc.SelectSingleNode(path) as XmlElement;
            if (element == null)
            {
                throw new ArgumentException("The template has no element " + path);
            }
            if (table.Rows.Count == 0)
            {
                return;
            }
            DataRow row = table.Rows[0];
            foreach (DataColumn column in table.Columns)
            {
                element.SetAttribute(XmlConvert.EncodeLocalName(column.ColumnName), Format(row[column]));
            }
        }

        /// <summary>Replaces the pattern element by one filled copy per row of this document.</summary>
        private static void FillRows(XmlDocument doc, string path, int index, DataTable table,
            string keyColumn, DataTable first, string parentKeyColumn)
        {
            XmlNodeList nodes = doc.SelectNodes(path);
            if (index < 0 || index >= nodes.Count)
            {
                throw new ArgumentException("The template has no element " + path + " number " + index);
            }
            if (!table.Columns.Contains(keyColumn))
            {
                throw new ArgumentException("Table " + table.TableName + " has no column " + keyColumn);
            }
            if (first == null || !first.Columns.Contains(parentKeyColumn))
            {
                throw new ArgumentException("The first table has no column " + parentKeyColumn);
            }
            // With no first row there is no document to send, so no row matches.
            string parentKey = first.Rows.Count > 0 ? Format(first.Rows[0][parentKeyColumn]) : null;

            XmlNode pattern = nodes[index];
            XmlNode parent = pattern.ParentNode;
            foreach (DataRow row in table.Rows)
            {
                if (Format(row[keyColumn]) != parentKey)
                {
                    continue;
                }
                XmlNode copy = pattern.CloneNode(true);
                foreach (DataColumn column in table.Columns)
                {
                    string name = XmlConvert.EncodeLocalName(column.ColumnName);
                    // A child the template already holds under this name is reused.
                    XmlNode child = copy.SelectSingleNode(name);
                    if (child == null)
                    {
                        child = copy.AppendChild(doc.CreateElement(name));
                    }
                    child.InnerText = Format(row[column]);
                }
                parent.InsertBefore(copy, pattern);
            }
            parent.RemoveChild(pattern);
        }

        /// <summary>Text of a cell: "" for null, yyyy-MM-dd for a date, invariant culture otherwise.</summary>
        private static string Format(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "";
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>POSTs the document as UTF-8 text/xml and returns the reply text.</summary>
        private static string Post(string url, XmlDocument doc)
        {
            byte[] body;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            using (MemoryStream buffer = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(buffer, settings))
                {
                    doc.Save(writer);
                }
                body = buffer.ToArray();
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
