/*
 * Shared helpers for grid display and save checks. RefreshColumns reads marker characters from
 * each column's Tag to set read-only state, colours, alignment and display formats, then fills in
 * headers for known column names. Check_Save asks the database whether a record's status still
 * allows editing, and shows the returned message when it does not.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using CommonAll.CommonFun;
using CommonAll.DataDB;
using CommonAll.MyControl;

namespace Model
{
    public class FunCommon
    {
        /// <summary>
        /// DataGridView的字段显示模式：
        //ReadOnly: !
        //背景浅蓝：~
        //------格式化类：
        //定点小数   :FN2
        //浮点小数 :FF2
        //单精度小数 :FS2
        //双精度小数 :FD2
        //日期 :D
        //时间 :M  
        /// 对齐方式：#
        /// </summary>
        public static void RefreshColumns(DataGridView dg)
        {
            // Each marker is tested on its own, so one Tag can combine them; for example, "N2~!"
            // makes the column read-only, light blue and right-aligned, and formatted as N2.
            foreach (DataGridViewColumn column in dg.Columns)
            {
                //添加通用样式处理
                if (BizDataConvert.ToString(column.Tag).Contains("!"))
                {
                    column.ReadOnly = true;
                }
                if (BizDataConvert.ToString(column.Tag).Contains("~"))
                {
                    // A column whose Tag contains "~" gets a light-blue background.
                    column.DefaultCellStyle.BackColor = Color.LightBlue;
                }
                if (BizDataConvert.ToString(column.Tag).Contains("#"))
                {
                    column.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                }
                if (BizDataConvert.ToString(column.Tag).Contains("&"))
                {
                    // A column whose Tag contains "&" gets blue text.
                    column.DefaultCellStyle.ForeColor = Color.Blue;
                }

                //格式化数字，日期，时间
                if (BizDataConvert.ToString(column.Tag).StartsWith("N"))
                {
                    // A format letter only counts when it comes first in the Tag: "N2~" gives
                    // Format "N2" once "~" and "!" are stripped, while "~N2" matches none of these
                    // branches and gets no format.
                    column.DefaultCellStyle.Format = BizDataConvert.ToString(column.Tag).Replace("~", "").Replace("!", "");
                    column.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                }
                else if (BizDataConvert.ToString(column.Tag).StartsWith("F"))
                {
                    // The same rule applies to "F" tags: a Tag of "F3!" gives Format "F3" and
                    // right alignment.
                    column.DefaultCellStyle.Format = BizDataConvert.ToString(column.Tag).Replace("~", "").Replace("!", "");
                    column.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                }
                else if (BizDataConvert.ToString(column.Tag).StartsWith("D"))
                {
                    // Any Tag that starts with "D" gets a date-only format, whatever characters
                    // follow the D.
                    column.DefaultCellStyle.Format = "yyyy-MM-dd";
                }
                else if (BizDataConvert.ToString(column.Tag).StartsWith("M"))
                {
                    // A Tag that starts with "M" shows the date plus hours and minutes, in 24-hour
                    // time.
                    column.DefaultCellStyle.Format = "yyyy-MM-dd HH:mm";
                }

                //设置默认列名
                if (column.HeaderText == column.Name && column.Visible)
                {
                    // Headers are only replaced while they still equal the column name, so headers
                    // set elsewhere are kept, and hidden columns are skipped. Names not listed
                    // here keep their raw header.
                    switch (column.Name)
                    {
                        case "c_CreateMan":
                            column.HeaderText = "制单人"; break;
                        case "CreateDate":
                            column.HeaderText = "制单时间"; break;
                        case "c_Code":
                            column.HeaderText = "单据编号"; break;
                        case "BillStatus":
                            column.HeaderText = "单据状态"; break;

                        case "c_GoodsName":
                            column.HeaderText = "存货名称"; break;
                        case "c_GoodsCode":
                            column.HeaderText = "存货编码"; break;
                        case "c_GoodsType":
                            column.HeaderText = "性质"; break;
                        case "c_MemoFB":
                            column.HeaderText = "非标说明"; break;
                        case "i_Qty":
                            column.HeaderText = "数量"; break;
                        case "c_Memo":
                            column.HeaderText = "备注"; break;

                        case "c_YS":
                            column.HeaderText = "颜色"; break;
                        case "c_CSJ":
                            column.HeaderText = "出水距"; break;
                        case "c_ZYQ":
                            column.HeaderText = "左右裙"; break;
                        case "c_BarCode_Goods":
                            column.HeaderText = "存货条码"; break;
                        case "c_BarCode_Package":
                            column.HeaderText = "包装条码"; break;
                    }
                }
            }
            
        }


        public static bool Check_Save(string code,string table)
        {
            // An empty code skips the query and always allows the save.
            if (code == "")
                return true;
            else
            {
                // The query yields one value: the message text if a row in the given table has
                // this code and a status other than 新建, otherwise 'Y'.
                string sql = @"IF EXISTS(SELECT * FROM {0} WHERE c_Code = '{1}'AND BillStatus  NOT IN ('新建') )
                            BEGIN 
                                SELECT '不能修改:单据已提交(审核)!'
                            END
                           
                            ELSE
                            BEGIN
                                SELECT 'Y'
                            END
                    ";
                sql = BizString.SQLFormat(sql, table,code);
                string msg = BizCommon.SQLSearchObj(sql);
                // Anything other than exactly "Y", including an unexpected result, blocks the
                // save.
                if (msg == "Y")
                   return true;
                else
                {
                    // The query's message is shown to the user before the method returns false.
                    MessageBox.Show(msg);
                    return false;
                }
            }
         

        }

    }
}
