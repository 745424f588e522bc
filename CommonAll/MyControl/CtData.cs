/*
 * A family of labelled input controls. CtData docks a title label on the left and an input control
 * in the remaining space, and subclasses swap the input through the virtual InputControl (text
 * box, label, date picker, combo box, check-box panel or picker panel). CtValue is the value each
 * kind exposes, and Enter on the input control raises u_InputFinsh. Title width, fonts, colour and
 * enabled state forward to the child controls, while many other Ct/U properties only store a
 * setting for other code to read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonAll.CommonFun;

namespace CommonAll.MyControl
{
    /// <summary>
    /// 控件状态（只作样式）
    /// </summary>
    public enum CtDataStatus
    {
        Normal
    }

    /// <summary>
    /// 数据控件：标题 + 输入；CtColumnCode/CtColumnName 为绑定的列
    /// </summary>
    [DesignerCategory("Code")]
    public class CtData : UserControl
    {
        public delegate void U_InputFinsh(CtData obj);

        /// <summary>
        /// 回车完成输入
        /// </summary>
        public event U_InputFinsh u_InputFinsh;

        /// <summary>
        /// Both controls exist in every instance. A subclass that overrides InputControl leaves
        /// txtInput off the form unless it places it itself, as CtData_Select_Table does.
        /// </summary>
        protected readonly Label lblTitle = new Label { Dock = DockStyle.Left, Width = 60, TextAlign = ContentAlignment.MiddleLeft };
        protected readonly TextBox txtInput = new TextBox { Dock = DockStyle.Fill };

        public CtData()
        {
            // Calling the virtual InputControl here works because C# runs a subclass's field
            // initializers before this constructor, so the override already returns its own
            // control.
            Controls.Add(InputControl);
            // The label is added after the Fill control. WinForms docks the last-added control
            // first, so the label takes its left strip and the input fills the rest.
            Controls.Add(lblTitle);
            InputControl.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) InputFinish(); };
        }

        protected virtual Control InputControl
        {
            get { return txtInput; }
        }

        protected void InputFinish()
        {
            if (u_InputFinsh != null) u_InputFinsh(this);
        }

        public string CtColumnCode { get; set; } = "";
        public string CtColumnName { get; set; } = "";
        public int CtOrderIndex { get; set; }
        public DataValueType CtValueType { get; set; } = DataValueType._数据类型_字符串;
        public bool UStyle { get; set; }
        public CtDataStatus UStyleStatus { get; set; }
        public StyleVersion UStyleVersion { get; set; }
        public string UTableColumn { get; set; }
        public string UTableName { get; set; }
        public string UWhereFormat { get; set; }

        public string CtTitle
        {
            get { return lblTitle.Text; }
            // An empty title hides the label, and the input then fills the full width.
            set { lblTitle.Text = value; lblTitle.Visible = !string.IsNullOrEmpty(value); }
        }

        public int UStyle_1_Width
        {
            get { return lblTitle.Width; }
            set { lblTitle.Width = value; }
        }

        public Font UStyle_1_Font
        {
            get { return lblTitle.Font; }
            set { lblTitle.Font = value; }
        }

        public Font UStyle_2_Font
        {
            get { return InputControl.Font; }
            set { InputControl.Font = value; }
        }

        public Color CtTextColor
        {
            get { return InputControl.ForeColor; }
            set { InputControl.ForeColor = value; }
        }

        public bool CtEnable
        {
            get { return InputControl.Enabled; }
            set { InputControl.Enabled = value; }
        }

        /// <summary>
        /// 只读：不能键入
        /// </summary>
        public virtual bool CtReadOnly
        {
            // The base version acts only on txtInput, so subclasses with another input override
            // it.
            get { return txtInput.ReadOnly; }
            set { txtInput.ReadOnly = value; }
        }

        /// <summary>
        /// 值（绑定 CtColumnCode）
        /// </summary>
        public virtual object CtValue
        {
            // In number mode, the text is normalized through decimal parsing in the current
            // culture: " 12.50 " gives "12.50" and "abc" gives "". The result is a string in both
            // modes.
            get { return CtValueType == DataValueType._数据类型_数字 ? NumberText(txtInput.Text) : txtInput.Text; }
            // Goes through BizDataConvert, so null and DBNull clear the box and a DateTime shows
            // date and time.
            set { txtInput.Text = BizDataConvert.ToString(value); }
        }

        /// <summary>
        /// 显示文字（绑定 CtColumnName）
        /// </summary>
        public virtual string CtText { get; set; } = "";

        private static string NumberText(string text)
        {
            decimal d;
            return decimal.TryParse(text.Trim(), out d) ? d.ToString() : "";
        }
    }

    public class CtData_Txt : CtData
    {
    }

    public class CtData_Txt_Long : CtData
    {
        public CtData_Txt_Long()
        {
            txtInput.Multiline = true;
            txtInput.ScrollBars = ScrollBars.Vertical;
            // The title is aligned to the top so it stays beside the first line of the multi-line
            // box.
            lblTitle.TextAlign = ContentAlignment.TopLeft;
        }
    }

    /// <summary>
    /// 只显示值
    /// </summary>
    public class CtData_Label : CtData
    {
        private readonly Label lblValue = new ValueLabel { Dock = DockStyle.Fill };

        /// <summary>
        /// 值居中绘制；字体比控件高时也显示（Mono 的 Label 不画放不下的行）
        /// </summary>
        private class ValueLabel : Label
        {
            protected override void OnPaint(PaintEventArgs e)
            {
                // Draws the text centred over the whole client area, ignoring TextAlign and
                // AutoEllipsis.
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override Control InputControl
        {
            get { return lblValue; }
        }

        public override object CtValue
        {
            get { return lblValue.Text; }
            set { lblValue.Text = BizDataConvert.ToString(value); }
        }

        public Font UFont
        {
            get { return lblValue.Font; }
            set { lblValue.Font = value; }
        }

        public Color UForeColor
        {
            get { return lblValue.ForeColor; }
            set { lblValue.ForeColor = value; }
        }
    }

    /// <summary>
    /// 日期，值为 yyyy-MM-dd
    /// </summary>
    public class CtData_Date : CtData
    {
        private readonly DateTimePicker dtpInput = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd" };

        protected override Control InputControl
        {
            get { return dtpInput; }
        }

        public DateTimeType CtDateType { get; set; }

        /// <summary>
        /// Only stores the flag; the picker itself is not touched.
        /// </summary>
        public override bool CtReadOnly { get; set; }

        public override object CtValue
        {
            // Always returns a date; the picker never holds an empty value.
            get { return dtpInput.Value.ToString("yyyy-MM-dd"); }
            set
            {
                DateTime d;
                // Text that does not parse, including null and DBNull, and dates before the picker
                // minimum leave the previous date in place, so the value cannot be cleared this
                // way.
                if (DateTime.TryParse(BizDataConvert.ToString(value), out d) && d >= DateTimePicker.MinimumDateTime) dtpInput.Value = d;
            }
        }
    }

    /// <summary>
    /// 下拉选择，UItems 为选项；只读时只能选不能键入
    /// </summary>
    public class CtData_Drp : CtData
    {
        private readonly ComboBox cboInput = new ComboBox { Dock = DockStyle.Fill };

        protected override Control InputControl
        {
            get { return cboInput; }
        }

        public string[] UItems
        {
            get { return cboInput.Items.Cast<object>().Select(o => o.ToString()).ToArray(); }
            set
            {
                cboInput.Items.Clear();
                cboInput.Items.AddRange(value);
            }
        }

        public override bool CtReadOnly
        {
            get { return cboInput.DropDownStyle == ComboBoxStyle.DropDownList; }
            // DropDownList allows only a choice from the items, and DropDown allows typing.
            set { cboInput.DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public override object CtValue
        {
            get { return cboInput.Text; }
            set
            {
                string text = BizDataConvert.ToString(value);
                // IndexOf gives -1 for text that is not an item, which clears the selection. In
                // editable mode the text is then written anyway, so free text survives. In list
                // mode an unknown value shows empty.
                cboInput.SelectedIndex = cboInput.Items.IndexOf(text);
                if (cboInput.DropDownStyle != ComboBoxStyle.DropDownList) cboInput.Text = text;
            }
        }
    }

    /// <summary>
    /// 状态勾选：UStatusList 如 "新建~,作废"，每项一个勾选框，带 ~ 的初始勾选
    /// </summary>
    public class CtData_Status : CtData
    {
        private readonly FlowLayoutPanel panItems = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        /// <summary>
        /// Keeps the raw string with its ~ marks, so the getter returns what was set, not the
        /// current ticks.
        /// </summary>
        private string statusList = "";

        protected override Control InputControl
        {
            get { return panItems; }
        }

        public bool IsScroll { get; set; }

        public Color UColorTitle
        {
            get { return lblTitle.ForeColor; }
            set { lblTitle.ForeColor = value; }
        }

        public string UStatusList
        {
            get { return statusList; }
            set
            {
                statusList = value ?? "";
                panItems.Controls.Clear();
                foreach (string item in statusList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // "新建~,作废" gives 新建 ticked and 作废 unticked. TrimEnd removes every trailing ~,
                    // and empty entries are skipped.
                    panItems.Controls.Add(new CheckBox { Text = item.TrimEnd('~'), Checked = item.EndsWith("~"), AutoSize = true });
                }
            }
        }

        /// <summary>
        /// 勾选项，作 SQL 的 IN 列表；无勾选时为 ''
        /// </summary>
        public string USQLIn
        {
            get
            {
                // Ticked texts are quoted with their quotes doubled and joined with commas, for
                // example '新建','作废'. With nothing ticked the result is '', so IN ('') stays valid
                // SQL that matches only empty strings.
                string[] items = panItems.Controls.OfType<CheckBox>().Where(c => c.Checked).Select(c => "'" + c.Text.Replace("'", "''") + "'").ToArray();
                return items.Length == 0 ? "''" : string.Join(",", items);
            }
        }
    }
}
