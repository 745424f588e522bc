using System;
using System.Windows.Forms;
using CommonAll.CommonFun;
using DevComponents.DotNetBar;

namespace Model.BaseInfo.CSJ
{
    /// <summary>
    /// 出水距档案
    /// </summary>
    public class FrmSet_CSJ : CommonAll.MyForm.FrmV1_Bill_Table1
    {
        private Model.BaseInfo.WH.ctWH_Main ctMain;

        public FrmSet_CSJ()
        {
            this.SuspendLayout();
            this.ctMain = new Model.BaseInfo.WH.ctWH_Main { Dock = DockStyle.Fill, Name = "ctMain" };
            this.Controls.Add(this.ctMain);
            this.Controls.SetChildIndex(this.ctMain, 0);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 280);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "出水距档案";
            UIsShowDialog = true;
            UTableName = "B_Info_CSJ";
            CtData = this.ctMain;
            this.ResumeLayout(false);
        }

        public override void InitButton(Bar bar)
        {
            BizToolBar.AddButton(bar, MyRes.刷新, "刷新").Click += (s, e) => DataLoad();
            BizToolBar.AddButton(bar, MyRes.添加, "新增").Click += (s, e) =>
            {
                BillNo = string.Empty;
                ctMain.txtCode.CtReadOnly = false;
                DataLoad();
            };
            BizToolBar.AddButton(bar, MyRes.保存, "保存").Click += (s, e) =>
            {
                if (ctMain.txtCode.CtValue.ToString() == "")
                {
                    MessageBox.Show("编号未填写!");
                    return;
                }
                if (BillNo == "")
                {
                    BillNo = ctMain.txtCode.CtValue.ToString();
                    DataSource.Tables[0].Rows[0]["c_Code"] = BillNo;
                }
                DataSave();
            };
            BizToolBar.AddButton(bar, MyRes.退出, "退出").Click += (s, e) => this.Close();
        }
    }
}
