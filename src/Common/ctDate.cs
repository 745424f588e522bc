/*
 * A date-range input: a caption label, a begin picker, a fixed 至 label and an end picker, placed
 * left to right at fixed pixel offsets. Each picker shows only year-month-day. m_dtBegin and
 * m_dtEnd pass straight through to the pickers' Value, so a time of day set from code is kept even
 * though it is not shown.
 */
using System;
using System.Windows.Forms;

namespace Model.Common
{
    /// <summary>
    /// 日期范围：m_Text 为标题，m_dtBegin 至 m_dtEnd
    /// </summary>
    public class ctDate : UserControl
    {
        private readonly Label lblText = new Label { Left = 0, Top = 6, Width = 60 };
        private readonly DateTimePicker dtpBegin = new DateTimePicker { Left = 62, Top = 3, Width = 115, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd" };
        private readonly Label lblTo = new Label { Left = 180, Top = 6, Width = 14, Text = "至" };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Left = 196, Top = 3, Width = 115, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd" };

        public ctDate()
        {
            Controls.AddRange(new Control[] { lblText, dtpBegin, lblTo, dtpEnd });
        }

        public DateTime m_dtBegin
        {
            get { return dtpBegin.Value; }
            set { dtpBegin.Value = value; }
        }

        public DateTime m_dtEnd
        {
            get { return dtpEnd.Value; }
            set { dtpEnd.Value = value; }
        }

        public string m_Text
        {
            get { return lblText.Text; }
            set { lblText.Text = value; }
        }

        public bool IsEnable
        {
            // Reports only the begin picker's state. The setter changes both pickers together, so
            // they agree unless a picker is changed directly.
            get { return dtpBegin.Enabled; }
            set { dtpBegin.Enabled = dtpEnd.Enabled = value; }
        }
    }
}
