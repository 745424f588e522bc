// Stand-in for the ERP's EAI interface, which can't be had here.
// It checks the posted ufinterface document and answers with a new voucher number.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Stubs.U8Eai
{
    /// <summary>
    /// HTTP server: each POST carries a ufinterface document (UTF-8 XML). A document whose bill
    /// element (the root's first child element) has a header and at least one body/entry is
    /// accepted with a new 10-digit voucher number; any other is refused with a reason.
    /// </summary>
    public class EaiServer
    {
        private HttpListener m_Listener;
        private Thread m_Thread;
        private int m_Counter;

        /// <summary>The text of the last document posted.</summary>
        public string LastDocument { get; private set; }

        /// <summary>Number of documents accepted so far.</summary>
        public int AcceptedCount
        {
            get { return m_Counter; }
        }

        /// <summary>Starts listening on the prefix (must end with '/') and serves requests on a background thread.</summary>
        public void Start(string prefix)
        {
            m_Listener = new HttpListener();
            m_Listener.Prefixes.Add(prefix);
            m_Listener.Start();
            m_Thread = new Thread(Serve);
            m_Thread.IsBackground = true;
            m_Thread.Start();
        }

        public void Stop()
        {
            if (m_Listener != null)
            {
                m_Listener.Close();
                m_Listener = null;
            }
        }

        private void Serve()
        {
            HttpListener listener = m_Listener;
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // Stop() closed the listener.
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("U8Eai: " + ex.Message);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            if (context.Request.HttpMethod != "POST")
            {
                response.StatusCode = 405;
                response.Close();
                return;
            }

            byte[] body;
            using (MemoryStream buffer = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }

            LastDocument = new UTF8Encoding(false).GetString(body);
            string reply = Answer(body);
            byte[] bytes = new UTF8Encoding(false).GetBytes(reply);
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>The reply document for one posted body.</summary>
        public string Answer(byte[] body)
        {
            string reason = Check(body);
            if (reason != null)
            {
                return Reply("1", reason, null);
            }
            int number = Interlocked.Increment(ref m_Counter);
            return Reply("0", "", number.ToString("D10"));
        }

        /// <summary>Null when the document is acceptable, else the reason it is refused.</summary>
        private static string Check(byte[] body)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                using (XmlReader reader = XmlReader.Create(new MemoryStream(body), settings))
                {
                    doc.Load(reader);
                }
            }
            catch (XmlException)
            {
                return "XML格式错误，无法读取";
            }

            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != "ufinterface")
            {
                return "根元素不是ufinterface";
            }
            XmlElement bill = null;
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node is XmlElement)
                {
                    bill = (XmlElement)node;
                    break;
                }
            }
            if (bill == null)
            {
                return "缺少单据";
            }
            if (bill.SelectSingleNode("header") == null)
            {
                return "单据缺少表头";
            }
            if (bill.SelectSingleNode("body/entry") == null)
            {
                return "单据缺少表体行";
            }
            return null;
        }

        private static string Reply(string succeed, string dsc, string key)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            using (MemoryStream buffer = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(buffer, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("ufinterface");
                    writer.WriteStartElement("item");
                    writer.WriteAttributeString("succeed", succeed);
                    writer.WriteAttributeString("dsc", dsc);
                    if (key != null)
                    {
                        writer.WriteAttributeString("key", key);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                return new UTF8Encoding(false).GetString(buffer.ToArray());
            }
        }
    }
}
