// Stand-in for the report/label printer component, which can't be had here.
// It prints nothing: each printed page or record becomes one text line of name=value pairs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace grproLib
{
    /// <summary>
    /// The report. Template format (plain text, one declaration per line):
    /// "Parameter=Name" declares a parameter, "Field=Name" a field of the detail grid
    /// (a template with at least one field has a detail grid); other lines (such as "Title=text")
    /// are ignored.
    /// Output goes to the file named by environment variable GRPRO_PRINT_LOG (appended, UTF-8),
    /// else to stdout.
    /// </summary>
    public class GridppReportClass : GridppReport
    {
        public const string LogVariable = "GRPRO_PRINT_LOG";

        private readonly List<GRParameter> m_Parameters = new List<GRParameter>();
        private readonly List<GRField> m_Fields = new List<GRField>();
        private GRDetailGrid m_DetailGrid;

        public event _IGridppReportEvents_InitializeEventHandler Initialize;
        public event _IGridppReportEvents_FetchRecordEventHandler FetchRecord;

        public IGRDetailGrid DetailGrid
        {
            get { return m_DetailGrid; }
        }

        /// <summary>
        /// Reads only this stub's line format ("Parameter=Name", "Field=Name"), unlike the real
        /// component, which loads its own report template format. Blank, unknown and duplicate
        /// declarations are skipped without error.
        /// </summary>
        public void LoadFromStr(string template)
        {
            m_Parameters.Clear();
            m_Fields.Clear();
            m_DetailGrid = null;

            GRRecordset recordset = new GRRecordset();
            foreach (string raw in (template ?? "").Split('\n'))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                string key = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                if (key == "Parameter" && value.Length > 0 && FindParameter(value) == null)
                {
                    m_Parameters.Add(new GRParameter(value));
                }
                else if (key == "Field" && value.Length > 0 && FindField(value) == null)
                {
                    m_Fields.Add(new GRField(value, recordset));
                }
            }
            if (m_Fields.Count > 0)
            {
                m_DetailGrid = new GRDetailGrid(recordset);
            }
        }

        public IGRParameter ParameterByName(string name)
        {
            GRParameter parameter = FindParameter(name);
            if (parameter == null)
            {
                throw new ArgumentException("The template declares no parameter " + name, "name");
            }
            return parameter;
        }

        public IGRField FieldByName(string name)
        {
            GRField field = FindField(name);
            if (field == null)
            {
                throw new ArgumentException("The template declares no field " + name, "name");
            }
            return field;
        }

        /// <summary>
        /// showPrintDialog is ignored: no dialog appears and nothing reaches a printer. The labels
        /// are written as text lines instead.
        /// </summary>
        public void Print(bool showPrintDialog)
        {
            Generate("");
        }

        /// <summary>
        /// No preview window opens, modal or not; the same lines are written with a "preview" tab
        /// prefix.
        /// </summary>
        public void PrintPreview(bool showModal)
        {
            Generate("preview\t");
        }

        /// <summary>
        /// Both style and showPrintDialog are ignored; this behaves exactly like Print.
        /// </summary>
        public void PrintEx(GRPrintGenerateStyle style, bool showPrintDialog)
        {
            Generate("");
        }

        private GRParameter FindParameter(string name)
        {
            return m_Parameters.Find(p => p.Name == name);
        }

        private GRField FindField(string name)
        {
            return m_Fields.Find(f => f.Name == name);
        }

        /// <summary>Raises the events, then writes one line per page (label) or per record.</summary>
        private void Generate(string prefix)
        {
            Initialize?.Invoke();

            List<string> lines = new List<string>();
            if (m_DetailGrid == null)
            {
                lines.Add(prefix + ParameterPairs());
            }
            else
            {
                m_DetailGrid.Records.Clear();
                FetchRecord?.Invoke();
                foreach (Dictionary<string, string> record in m_DetailGrid.Records.Posted)
                {
                    List<string> pairs = new List<string>();
                    if (m_Parameters.Count > 0)
                    {
                        pairs.Add(ParameterPairs());
                    }
                    foreach (GRField field in m_Fields)
                    {
                        string value;
                        record.TryGetValue(field.Name, out value);
                        pairs.Add(Pair(field.Name, value));
                    }
                    lines.Add(prefix + string.Join("\t", pairs));
                }
            }
            WriteLines(lines);
        }

        private string ParameterPairs()
        {
            List<string> pairs = new List<string>();
            foreach (GRParameter parameter in m_Parameters)
            {
                pairs.Add(Pair(parameter.Name, parameter.AsString));
            }
            return string.Join("\t", pairs);
        }

        /// <summary>name=value with tabs and line breaks in the value turned into spaces.</summary>
        private static string Pair(string name, string value)
        {
            string clean = (value ?? "").Replace("\r\n", " ").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
            return name + "=" + clean;
        }

        private static void WriteLines(List<string> lines)
        {
            if (lines.Count == 0)
            {
                return;
            }
            StringBuilder text = new StringBuilder();
            foreach (string line in lines)
            {
                text.Append(line).Append('\n');
            }
            byte[] bytes = new UTF8Encoding(false).GetBytes(text.ToString());

            string path = Environment.GetEnvironmentVariable(LogVariable);
            if (!string.IsNullOrEmpty(path))
            {
                using (FileStream file = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    file.Write(bytes, 0, bytes.Length);
                }
            }
            else
            {
                Console.Out.Flush();
                using (Stream stdout = Console.OpenStandardOutput())
                {
                    stdout.Write(bytes, 0, bytes.Length);
                    stdout.Flush();
                }
            }
        }
    }
}
