/*
 * A panel that shows a read-only grid in which only the c_BarCode_Package column stays visible,
 * with a toolbar button captioned "生成条码". The constructor builds the layout and then hooks the
 * grid's double-click handler. InitButton adds that button and then calls the base toolbar setup.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.GridTools;
using CommonAll.MyControl;
using DevComponents.DotNetBar;
using CommonAll.DataDB;
using System.Drawing.Text;
using CommonAll.MyForm;
using Model.Common;

namespace Model.BillList.Package
{
    public class ctBar_Package_Detail : CommonAll.MyControl.CtPanel_Data_More_1
    {
        private System.ComponentModel.IContainer components = null;

        public ctBar_Package_Detail()
        {
            InitializeComponent();
            this.grdList.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(grdList_CellMouseDoubleClick);
        }

        protected override void InitButton()
        {
            ButtonItem bt = null;
            // The barcode button is added before base.InitButton is called, so it is placed on
            // barMain ahead of anything the base call adds.
            bt = BizToolBar.AddButton(this.barMain, MyRes.添加, "生成条码");
            bt.Click += new EventHandler(btnAdd_Click);
            base.InitButton();
        }




        /// <summary>
        /// Each column is made read-only. Every column except c_BarCode_Package is hidden.
        /// RefreshColumns runs only once, after the loop, when all columns are set.
        /// </summary>
        public override void DataLoad_ColumnSet()
        {
            foreach (DataGridViewColumn c in this.grdList.Columns)
            {
                c.ReadOnly = true;
                switch (c.Name)
                {
                    case "c_BarCode_Package":
                        break;
                    default:
                        c.Visible = false;
                        break;
                }
            }
            FunCommon.RefreshColumns(this.grdList);
        }

        void grdList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataRow rowCur = CommonAll.GridTools.BizCommon.GridSelectRow(this.grdList);
            // The handler returns at once when the grid has no selected row.
            if (rowCur == null)
                return;

            // A double-click in column 0 passes this check and so does nothing further.
            if (e.ColumnIndex > 0)
            {
                string ColumnName = this.grdList.Columns[e.ColumnIndex].Name;
            }
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
                 
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here, and only when called from Dispose rather
            // than a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panBt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panBt
            // 
            this.panBt.Location = new System.Drawing.Point(0, 322);
            this.panBt.Size = new System.Drawing.Size(804, 28);
            this.panBt.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panBt.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panBt.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panBt.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panBt.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panBt.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panBt.Style.GradientAngle = 90;
            // 
            // barMain
            // 
            this.barMain.Size = new System.Drawing.Size(804, 26);
            // 
            // ctBar_Package_Detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctSCJH_Detail";
            this.Size = new System.Drawing.Size(804, 350);
            this.panBt.ResumeLayout(false);
            this.panBt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
