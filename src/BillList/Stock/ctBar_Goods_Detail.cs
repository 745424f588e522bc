/*
 * A detail panel that shows only the c_BarCode_Goods column of its grid. It adds a "生成条码" toolbar
 * button ahead of the base panel's buttons and listens for double-clicks on grid cells. The base
 * panel CtPanel_Data_More_1 supplies grdList, barMain and the loading cycle that calls these
 * overrides.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Resources;
using CommonAll.MyControl;
using CommonAll.GridTools;

namespace Model.BillList.Stock
{
    /// <summary>
    /// 商品条码打印
    /// </summary>
    public class ctBar_Goods_Detail : CommonAll.MyControl.CtPanel_Data_More_1
    {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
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
            // ctSCJH_Detail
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

        #endregion

        private System.ComponentModel.IContainer components = null;
        public ctBar_Goods_Detail()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Attached after InitializeComponent, once grdList exists.
            grdList.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(grdList_CellMouseDoubleClick);
        }

        protected override void InitButton()
        {
            ButtonItem btn = null;

            // This button is added before base.InitButton runs, so it is on the bar before any
            // base buttons.
            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.添加, "生成条码");
            btn.Click += new EventHandler(btnAdd_Click);
            
            base.InitButton();
        }

        /// <summary>
        /// Every column is made read-only, and every column except c_BarCode_Goods is hidden. The
        /// visible column is then sized by RefreshColumns.
        /// </summary>
        public override void DataLoad_ColumnSet()
        {
            //显示数据列
            foreach (DataGridViewColumn dataColumn in grdList.Columns)
            {
                dataColumn.ReadOnly = true;

                switch (dataColumn.Name)
                {
                    case "c_BarCode_Goods":
                        break;
                    default:
                        dataColumn.Visible = false;
                        break;
                }
            }
            //控件宽度自动适应
            FunCommon.RefreshColumns(grdList);
        }

        void grdList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataRow dr = CommonAll.GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;

            // This skips column 0 and the row-header area (index -1), so only clicks in later
            // columns reach the name lookup.
            if (e.ColumnIndex <= 0) return;

            string name = grdList.Columns[e.ColumnIndex].Name;
        }

        #region 公共
        void btnAdd_Click(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
