/*
 * Edits one goods barcode bill, held as a DataSet with one main row and detail rows of barcodes.
 * DataLoad reads both by BillNo, adds a blank main row for a new bill and hands the row and detail
 * table to ctMain and ctDetail. DataSave checks goods and supplier, brings the detail rows in line
 * with the entered quantity by requesting barcodes, and verifies the count. It then numbers a new
 * bill, stamps the detail rows, saves the set and reloads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using CommonAll.CommonFun;
using Model.BillList.Stock;
using CommonAll.MyForm;

namespace Model.BillList.BarCode.Goods
{

    public partial class FrmSet_BarCode_Goods : FrmV1_Bill
    {

        public FrmSet_BarCode_Goods()
        {
            InitializeComponent();      
        }

        public override void InitButton(Bar bar)
        {
            ButtonItem item = BizToolBar.AddButton(bar, MyRes.刷新, "刷新");
            item.Click += new System.EventHandler(btnRef_Click);

            item = BizToolBar.AddButton(bar, MyRes.添加, "新增");
            item.Click += new System.EventHandler(btnNew_Click);

            item = BizToolBar.AddButton(bar, MyRes.保存, "保存");
            item.Click += new System.EventHandler(btnSave_Click);

            item = BizToolBar.AddButton(bar, MyRes.弃审, "作废");
            item.Click += new System.EventHandler(btnCancel_Click);

            item = BizToolBar.AddButton(bar, MyRes.退出, "退出");
            item.Click += new System.EventHandler(btnExit_Click);
        }

        protected override void DataLoad()
        {
            try
            {
                string sql = @"
SELECT TOP 1 * FROM T_BarCode_Goods_Main WHERE c_Code = '{0}'
SELECT * FROM T_BarCode_Goods_Detail WHERE c_PCode = '{0}' 
                          ";
                // One batch returns two tables, main then detail. A null BillNo queries with an
                // empty code and finds no main row; since null is not string.Empty, it is then
                // reported as not found rather than opened as new.
                sql = string.Format(sql, (base.BillNo ?? string.Empty).Replace("'", "''"));
                this.DataSource = CommonAll.DataDB.BizCommon.SQLSearch(sql);
                // The tables take their database names; this DataSet is what DataSave later passes
                // to the shared save.
                base.DataSource.Tables[0].TableName = "T_BarCode_Goods_Main";
                base.DataSource.Tables[1].TableName = "T_BarCode_Goods_Detail";

                if (base.BillNo != string.Empty && base.DataSource.Tables[0].Rows.Count == 0)
                {
                    BizMessage.ShowInfoMessage("单据未找到!");
                    return;
                }

                if (base.BillNo == string.Empty)
                {
                    // ID 0 marks the main row as unsaved, which DataSave's failure branch checks;
                    // supplier fields default from the logged-in user.
                    DataRow row = base.DataSource.Tables[0].NewRow();
                    row["ID"] = 0;
                    row["c_CreateMan"] = CommonAll.UserSys.UserInfo.UserName;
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
                if(this.ctMain.ctGoods.CtValue.ToString()=="")
                {
                    System.Windows.Forms.MessageBox.Show("请选择存货!");
                    return;
                }
                if(this.ctMain.ctSup.CtValue.ToString()=="")
                {
                    System.Windows.Forms.MessageBox.Show("请选择供应商!");
                    return;
                }

                string sCode = this.ctMain.ctSup.CtValue.ToString() + "-" + this.ctMain.ctGoods.CtValue.ToString() + "-";
                // This is txtQty minus the detail rows held: quantity 10 with 6 rows gives 4, 6
                // with 6 gives 0 and requests nothing, 3 with 6 gives -3.
                int iCount = BizDataConvert.ToInt(this.ctMain.txtQty.CtValue)-base.DataSource.Tables[1].Rows.Count;

                DataTable dt;
                if (iCount < 0)
                {
                    // When the quantity shrinks, existing IDs are negated (15 becomes -15) so the
                    // ID>=0 count skips them, and barcodes for the whole quantity are requested
                    // instead of the difference.
                    foreach (DataRow r in base.DataSource.Tables[1].Rows)
                    {
                        r["ID"] =  "-"+r["ID"].ToString();
                    }


                    // The barcode prefix is supplier code, goods code, each followed by a hyphen;
                    // a null table stops the save before anything is written.
                    dt = BizCommon.Get_BarCode_Goods(sCode, BizDataConvert.ToInt(this.ctMain.txtQty.CtValue));
                    if (dt == null)
                    {
                        MessageBox.Show("获取条码失败!");
                        return;
                    }
                }
                else if (iCount == 0)
                {
                    dt = null;
                }
                else
                {
                    
                    dt = BizCommon.Get_BarCode_Goods(sCode, iCount);

                    if (dt == null)
                    {
                        MessageBox.Show("获取条码失败!");
                        return;
                    }   
                }

                if(dt!=null && dt.Rows.Count>0)
                {
                    foreach(DataRow r in dt.Rows)
                    {
                        DataRow rNew = base.DataSource.Tables[1].NewRow();
                        rNew["ID"] = 0;
                        rNew["c_BarCode_Goods"] =  r["c_BarCode_Goods"];
                        base.DataSource.Tables[1].Rows.Add(rNew);
                    }
                }



                this.ctMain.DataSave();
                this.ctDetail.DataSave();


                // After both controls save, the rows with ID>=0 must number exactly the main row's
                // i_Qty. With quantity 3 after a shrink, the three new rows count and the negated
                // ones do not.
                if(base.DataSource.Tables[1].Select("ID>=0").Length!=BizDataConvert.ToInt(base.DataSource.Tables[0].Rows[0]["i_Qty"]))
                {
                    MessageBox.Show("条码生成错误,请重新生成!");
                    return;
                }

                if (base.BillNo == "")
                {
                    // The number is A, the current date as yyyyMMdd, then the string BizBillNo
                    // returns for that prefix with argument 6. It is assigned only after the count
                    // check passes.
                    string sDateNo = "A" + DateTime.Now.ToString("yyyyMMdd");
                    base.BillNo = sDateNo + BizBillNo.GetNumString_ByType(sDateNo, 6);
                    base.DataSource.Tables[0].Rows[0]["c_Code"] = base.BillNo;
                }


                // Every detail row, negated ones included, gets the bill number.
                foreach(DataRow r in base.DataSource.Tables[1].Rows)
                {
                    r["c_PCode"] = base.BillNo;
                }

                if (CommonAll.DataDB.BizCommon.DataSave(base.DataSource))
                {
                }
                else
                {   
                    BizMessage.ShowInfoMessage("保存失败");
                    // A new bill that was not stored stays new and unnumbered, keeping its barcodes.
                    if (BizDataConvert.ToInt(base.DataSource.Tables[0].Rows[0]["ID"]) == 0) { base.BillNo = string.Empty; return; }
                }
                // Reloads after a save and after a failed save of a stored bill, whose unsaved
                // edits are discarded.
                DataLoad();
            }
            catch
            {
                // Any exception shows a message and closes the form.
                BizMessage.ShowInfoMessage("数据异常，请重新打开");
                this.Close();
            }
        }

        #region--按钮事件--
        private void btnRef_Click(object sender, EventArgs e)
        {
            DataLoad();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Clearing BillNo makes DataLoad build a blank new bill.
            base.BillNo = string.Empty;
            DataLoad();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            DataSave();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A bill without a number has nothing stored to void; after a void the bill is
            // reloaded.
            if (base.BillNo == string.Empty) return;
            BizCommon.Cancel(base.BillNo);
            DataLoad();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

    }
}
