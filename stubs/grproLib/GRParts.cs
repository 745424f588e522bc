// Stand-in for the report/label printer component, which can't be had here.
// The parameter, field, detail grid and record set behind the report's interfaces.
using System;
using System.Collections.Generic;

namespace grproLib
{
    internal class GRParameter : IGRParameter
    {
        private string m_Value = "";

        public GRParameter(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string AsString
        {
            get { return m_Value; }
            set { m_Value = value ?? ""; }
        }
    }

    /// <summary>A field reads and writes the value of the record set's current record.</summary>
    internal class GRField : IGRField
    {
        private readonly GRRecordset m_Recordset;

        public GRField(string name, GRRecordset recordset)
        {
            Name = name;
            m_Recordset = recordset;
        }

        public string Name { get; private set; }

        public string AsString
        {
            get
            {
                string value;
                m_Recordset.CurrentRecord.TryGetValue(Name, out value);
                return value ?? "";
            }
            set { m_Recordset.CurrentRecord[Name] = value ?? ""; }
        }
    }

    internal class GRDetailGrid : IGRDetailGrid
    {
        public GRDetailGrid(GRRecordset recordset)
        {
            Records = recordset;
        }

        public GRRecordset Records { get; private set; }

        public IGRRecordset Recordset
        {
            get { return Records; }
        }
    }

    internal class GRRecordset : IGRRecordset
    {
        private Dictionary<string, string> m_Current;

        public List<Dictionary<string, string>> Posted { get; } = new List<Dictionary<string, string>>();

        /// <summary>The record being filled; only between Append and Post.</summary>
        public Dictionary<string, string> CurrentRecord
        {
            get
            {
                if (m_Current == null)
                {
                    throw new InvalidOperationException("No current record: call Recordset.Append first.");
                }
                return m_Current;
            }
        }

        public void Append()
        {
            m_Current = new Dictionary<string, string>();
        }

        public void Post()
        {
            Posted.Add(CurrentRecord);
            m_Current = null;
        }

        public void Clear()
        {
            Posted.Clear();
            m_Current = null;
        }
    }
}
