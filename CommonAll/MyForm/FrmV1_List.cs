/*
 * Base list window that lays out a toolbar, a query strip, a grid and a hidden paging strip, and
 * leaves button setup and loading to subclasses. InitButton runs once on the first Load. ShowForm
 * shows and activates the window, then calls DataLoad when UAutoDataLoad is true, so the first
 * load happens after the form is on screen.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace CommonAll.MyForm
{
    /// <summary>
    /// 列表窗口：工具栏、查询条件区、表格、分页栏
    /// </summary>
    [DesignerCategory("Code")]
    public class FrmV1_List : Form
    {
        protected Bar barMain = new Bar();
        protected PanelEx panTop = new PanelEx { Dock = DockStyle.Top, Height = 40 };
        protected PanelEx panBt = new PanelEx { Dock = DockStyle.Bottom, Height = 29, Visible = false };
        protected DataGridView grdList = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };
        /// <summary>
        /// Page number and page size are limited to 1 through 99999, and the page size starts at
        /// 100.
        /// </summary>
        protected NumericUpDown nPageNum = new NumericUpDown { Minimum = 1, Maximum = 99999, Left = 8, Top = 4, Width = 60 };
        protected NumericUpDown numPageCount = new NumericUpDown { Minimum = 1, Maximum = 99999, Value = 100, Left = 76, Top = 4, Width = 60 };
        private bool buttonsReady;

        public FrmV1_List()
        {
            panBt.Controls.Add(nPageNum);
            panBt.Controls.Add(numPageCount);
            // The grid is added first, so it stays in front and is docked last, filling the space
            // the other strips leave.
            Controls.Add(grdList);
            Controls.Add(panBt);
            Controls.Add(panTop);
            Controls.Add(barMain);
        }

        public DataTable DataSource { get; set; }

        /// <summary>
        /// 打开时自动加载
        /// </summary>
        public bool UAutoDataLoad { get; set; } = true;

        /// <summary>
        /// 显示分页栏
        /// </summary>
        public bool UIsPage
        {
            // Paging is shown or hidden by toggling the bottom strip, which starts hidden.
            get { return panBt.Visible; }
            set { panBt.Visible = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (buttonsReady) return;
            buttonsReady = true;
            InitButton();
        }

        protected virtual void InitButton()
        {
        }

        protected virtual void DataLoad()
        {
        }

        public virtual void ShowForm()
        {
            Show();
            Activate();
            if (UAutoDataLoad) DataLoad();
        }
    }
}
