/*
 * Creates package-label barcode bills. DataLoad fetches one main row and its detail rows by
 * BillNo, or adds a new main row filled with the signed-in user's supplier, and binds both to the
 * header and detail panels. DataSave reconciles the detail rows with the label quantity, fetches
 * new barcodes from BizCommon.Get_BarCode_Package and checks that the count matches. It then
 * numbers a new bill, stamps every detail row with that number and saves both tables together.
 * Every button that changes data ends with a reload.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using CommonAll.CommonFun;
using Model.BillList.Package;
using CommonAll.MyForm;

namespace Model.BillList.BarCode.Package
{
    /// <summary>
    /// Bill form that generates one barcode per package label and saves them as a main record
    /// with detail rows.
    /// </summary>
    public class FrmSet_BarCode_Package : FrmV1_Bill
    {
        private ctBar_Package_Main ctMain;
        private ctBar_Package_Detail ctDetail;

        public FrmSet_BarCode_Package()
        {
            this.ctMain = new ctBar_Package_Main { Dock = DockStyle.Top, Name = "ctMain" };
            this.ctDetail = new ctBar_Package_Detail { Dock = DockStyle.Fill, Name = "ctDetail", IsShowCellSum = true };
            this.ClientSize = new System.Drawing.Size(1080, 591);
            this.Controls.Add(this.ctDetail);
            this.Controls.Add(this.ctMain);
            // After these calls ctDetail is frontmost, then ctMain, then barMain; controls further
            // back are docked first, so the header strip is placed before the detail panel fills
            // the rest.
            this.Controls.SetChildIndex(this.barMain, 0);
            this.Controls.SetChildIndex(this.ctMain, 0);
            this.Controls.SetChildIndex(this.ctDetail, 0);
            this.Text = "包装条码生成";
        }

        public override void InitButton(Bar bar)
        {
            BizToolBar.AddButton(bar, MyRes.刷新, "刷新").Click += (s, e) => DataLoad();
            BizToolBar.AddButton(bar, MyRes.添加, "新增").Click += (s, e) =>
            {
                base.BillNo = string.Empty;
                DataLoad();
            };
            BizToolBar.AddButton(bar, MyRes.保存, "保存").Click += (s, e) => DataSave();
            BizToolBar.AddButton(bar, MyRes.弃审, "作废").Click += (s, e) =>
            {
                // A new, unsaved bill has nothing to void.
                if (base.BillNo == string.Empty) return;
                BizCommon.Cancel(base.BillNo);
                DataLoad();
            };
            BizToolBar.AddButton(bar, MyRes.退出, "退出").Click += (s, e) => this.Close();
        }

        protected override void DataLoad()
        {
            try
            {
                // One batch returns two result sets: Tables[0] holds at most one main row, and
                // Tables[1] holds the details whose c_PCode is the bill number.
                string sql = @"
SELECT TOP 1 * FROM T_BarCode_Package_Main WHERE c_Code = @p0
SELECT * FROM T_BarCode_Package_Detail WHERE c_PCode = @p0
";
                this.DataSource = CommonAll.DataDB.BizCommon.SQLSearch(sql, base.BillNo);
                // Both tables are named here because the same DataSet is later passed to DataSave.
                base.DataSource.Tables[0].TableName = "T_BarCode_Package_Main";
                base.DataSource.Tables[1].TableName = "T_BarCode_Package_Detail";

                if (base.BillNo != string.Empty && base.DataSource.Tables[0].Rows.Count == 0)
                {
                    BizMessage.ShowInfoMessage("单据未找到!");
                    return;
                }

                if (base.BillNo == string.Empty)
                {
                    DataRow row = base.DataSource.Tables[0].NewRow();
                    row["ID"] = 0;
                    row["c_CreateMan"] = CommonAll.UserSys.UserInfo.UserName;
                    // A new bill takes its supplier code and name from the signed-in user's row,
                    // which must contain c_SupCode and c_SupName; ctSup itself is read-only.
                    row["c_SupCode"] = CommonAll.UserSys.UserInfo.UserData["c_SupCode"].ToString();
                    row["c_SupName"] = CommonAll.UserSys.UserInfo.UserData["c_SupName"].ToString();
                    row["d_Date"] = DateTime.Now;
                    row["CreateDate"] = DateTime.Now;
                    base.DataSource.Tables[0].Rows.Add(row);
                }

                this.ctMain.DataSource = base.DataSource.Tables[0].Rows[0];
                this.ctMain.DataLoad();

                this.ctDetail.DataSource = base.DataSource.Tables[1];
                this.ctDetail.DataLoad();
            }
            catch (Exception)
            {
                BizMessage.ShowErrorMessage("数据读取错误！");
            }
        }

        protected override void DataSave()
        {
            try
            {
                // A missing supplier stops the save before any barcode is requested.
                if (this.ctMain.ctSup.CtValue.ToString() == "")
                {
                    MessageBox.Show("请选择供应商!");
                    return;
                }

                // The supplier code plus a hyphen is the prefix handed to the barcode source, so
                // supplier S01 gives S01-.
                string sCode = this.ctMain.ctSup.CtValue.ToString() + "-";
                int iQty = BizDataConvert.ToInt(this.ctMain.txtQty.CtValue);
                // Raising the quantity adds barcodes for the difference; lowering it marks every
                // existing row for deletion (negative ID) and generates a full new set.
                int iCount = iQty - base.DataSource.Tables[1].Rows.Count;
                // Example: with 4 detail rows, a quantity of 10 gives iCount 6 and six new
                // barcodes. A quantity of 3 gives -1, so all 4 rows are marked and 3 fresh
                // barcodes are requested. A quantity equal to the row count requests none.
                if (iCount < 0)
                {
                    foreach (DataRow r in base.DataSource.Tables[1].Rows)
                    {
                        // Prefixing a minus sign turns ID 15 into -15, which drops the row from
                        // the ID>=0 count below.
                        r["ID"] = "-" + r["ID"].ToString();
                    }
                    iCount = iQty;
                }

                // No request is made when nothing needs adding, so a null table means failure only
                // when iCount is nonzero.
                DataTable dt = iCount == 0 ? null : BizCommon.Get_BarCode_Package(sCode, iCount);
                if (iCount != 0 && dt == null)
                {
                    MessageBox.Show("获取条码失败!");
                    return;
                }
                if (dt != null)
                {
                    foreach (DataRow r in dt.Rows)
                    {
                        DataRow rNew = base.DataSource.Tables[1].NewRow();
                        // ID 0 marks each added detail row as new.
                        rNew["ID"] = 0;
                        rNew["c_BarCode_Package"] = r["c_BarCode_Package"];
                        base.DataSource.Tables[1].Rows.Add(rNew);
                    }
                }

                // Both panels write back before the check, so i_Qty below already holds the
                // quantity typed in txtQty.
                this.ctMain.DataSave();
                this.ctDetail.DataSave();

                // Only rows with an ID of 0 or above count, and marked rows are excluded; in the
                // example with quantity 3, the three new rows must match an i_Qty of 3.
                if (base.DataSource.Tables[1].Select("ID>=0").Length != BizDataConvert.ToInt(base.DataSource.Tables[0].Rows[0]["i_Qty"]))
                {
                    MessageBox.Show("条码生成错误,请重新生成!");
                    return;
                }

                // The bill is numbered once, on its first save: "P", the date and six digits.
                if (base.BillNo == "")
                {
                    // The same prefix is the key handed to BizBillNo.GetNumString_ByType, so each
                    // day's prefix is its own numbering key.
                    string sDateNo = "P" + DateTime.Now.ToString("yyyyMMdd");
                    base.BillNo = sDateNo + BizBillNo.GetNumString_ByType(sDateNo, 6);
                    base.DataSource.Tables[0].Rows[0]["c_Code"] = base.BillNo;
                }

                // Every detail row, old or new, is stamped with the bill number so the rows reload
                // under this bill.
                foreach (DataRow r in base.DataSource.Tables[1].Rows)
                {
                    r["c_PCode"] = base.BillNo;
                }

                // For a failed new bill, the detail rows stay in memory, so the next save compares
                // the quantity with them and does not request the same barcodes again; that save
                // also numbers the bill anew. A failed existing bill falls through to the reload
                // and loses its unsaved edits.
                if (!CommonAll.DataDB.BizCommon.DataSave(base.DataSource))
                {
                    BizMessage.ShowInfoMessage("保存失败");
                    // A new bill that was not stored stays new and unnumbered, keeping its barcodes.
                    if (BizDataConvert.ToInt(base.DataSource.Tables[0].Rows[0]["ID"]) == 0) { base.BillNo = string.Empty; return; }
                }
                DataLoad();
            }
            catch
            {
                // Any exception in the save path, such as in reading the quantity or the barcode
                // table, closes the window after this message.
                BizMessage.ShowInfoMessage("数据异常，请重新打开");
                this.Close();
            }
        }
    }
}
