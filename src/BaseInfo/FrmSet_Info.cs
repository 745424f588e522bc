/*
 * Shared window for simple coded records. The constructor docks the given panel to fill the form
 * and points the inherited single-table load and save at the named table. The toolbar places
 * refresh, save and exit around the base class's new button. Saving refuses an empty code, and for
 * a new record it first takes the typed code as BillNo so the reload after saving finds the stored
 * row.
 */
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.MyControl;
using DevComponents.DotNetBar;

namespace Model.BaseInfo
{
    /// <summary>
    /// 编码档案（部门、颜色、出水距、供应商）：表的一行由面板编辑，工具栏同仓库档案
    /// </summary>
    public class FrmSet_Info : CommonAll.MyForm.FrmV1_Bill_Table1
    {
        private readonly CtData_Txt txtCode;

        protected FrmSet_Info(string table, string text, CtPanel_Data_One ctMain, CtData_Txt txtCode)
        {
            this.SuspendLayout();
            ctMain.Dock = DockStyle.Fill;
            ctMain.Name = "ctMain";
            this.Controls.Add(ctMain);
            // Moving the panel to the front makes it dock last, so it fills the area the toolbar
            // leaves.
            this.Controls.SetChildIndex(ctMain, 0);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 280);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = text;
            // Makes ShowForm open this window modally.
            UIsShowDialog = true;
            UTableName = table;
            CtData = ctMain;
            this.txtCode = txtCode;
            this.ResumeLayout(false);
        }

        public override void InitButton(Bar bar)
        {
            BizToolBar.AddButton(bar, MyRes.刷新, "刷新").Click += (s, e) => DataLoad();
            // Called between refresh and save so the base class's new button sits second on the
            // bar.
            base.InitButton(bar);
            BizToolBar.AddButton(bar, MyRes.保存, "保存").Click += (s, e) =>
            {
                if (txtCode.CtValue.ToString() == "")
                {
                    MessageBox.Show("编号未填写!");
                    return;
                }
                // Only a new record takes the typed code; an existing record keeps its BillNo, and
                // the reload still uses the original code.
                if (BillNo == "")
                {
                    BillNo = txtCode.CtValue.ToString();
                    DataSource.Tables[0].Rows[0]["c_Code"] = BillNo;
                }
                DataSave();
            };
            BizToolBar.AddButton(bar, MyRes.退出, "退出").Click += (s, e) => this.Close();
        }
    }
}
