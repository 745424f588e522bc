/*
 * Shared static helpers for message boxes, reading a returned result, SQL text formatting, value
 * conversion, a reversible XOR-plus-Base64 encoding, running numbers kept in a table, and MDI
 * parenting. BizDataConvert.ToString is the common path: ShowReturn, SQLFormat and ToInt all go
 * through it, so null and DBNull always become empty text.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CommonAll.CommonFun
{
    /// <summary>
    /// 消息提示
    /// </summary>
    public static class BizMessage
    {
        public static void ShowInfoMessage(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrorMessage(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool ShowQuestion(string msg)
        {
            return MessageBox.Show(msg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// 存储过程返回：首格为 Y 即成功，否则 msg 为首格的文字
        /// </summary>
        public static bool ShowReturn(DataSet ds, ref string msg)
        {
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                msg = "没有返回结果!";
                return false;
            }
            // msg gets the first cell's text whether or not it is "Y", so after a success the
            // caller's msg holds "Y". The comparison is case-sensitive.
            msg = BizDataConvert.ToString(ds.Tables[0].Rows[0][0]);
            return msg == "Y";
        }
    }

    public static class BizString
    {
        /// <summary>
        /// 格式化 SQL，参数中的单引号加倍
        /// </summary>
        public static string SQLFormat(string format, params object[] args)
        {
            // Each argument is turned into text before its quotes are doubled, so numbers and
            // dates go in as strings, dates as yyyy-MM-dd HH:mm:ss. Only the arguments are
            // escaped, never the format. For example, "c_Name = '{0}'" with a'b gives c_Name =
            // 'a''b'.
            return string.Format(format, args.Select(a => (object)BizDataConvert.ToString(a).Replace("'", "''")).ToArray());
        }
    }

    public static class BizDataConvert
    {
        public static string ToString(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            return value.ToString();
        }

        public static int ToInt(object value)
        {
            decimal d;
            // The text is parsed as a decimal and then cast, so "12.7" gives 12 (the fraction is
            // truncated). Text that does not parse, null and DBNull all give 0. A value outside
            // the int range throws OverflowException on the cast.
            return decimal.TryParse(ToString(value), out d) ? (int)d : 0;
        }
    }

    /// <summary>
    /// 密码的可逆编码
    /// </summary>
    public static class BizEncoder
    {
        private const byte Key = 0x5A;

        public static string SetCode(string text)
        {
            // Null text encodes like the empty string. Every byte is XORed with Key, so applying
            // the same XOR in GetCode restores the original bytes.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? "").Select(b => (byte)(b ^ Key)).ToArray());
        }

        public static string GetCode(string code)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(code ?? "").Select(b => (byte)(b ^ Key)).ToArray());
            }
            catch (FormatException)
            {
                // Only malformed Base64 is caught, and it yields "".
                return "";
            }
        }
    }

    public static class BizBillNo
    {
        /// <summary>
        /// 取该类型的下一个流水号，按位数补零；号码保存在数据库 B_BillNo
        /// </summary>
        public static string GetNumString_ByType(string type, int width)
        {
            // The three statements run as one batch. The first adds 1 to the counter. The second
            // inserts 1 only when the type has no row yet, because HAVING COUNT(*) = 0 produces a
            // row only then. The third reads the number back from Tables[0], since the first two
            // return no result set. The first call for a new type returns 1, so width 4 gives
            // "0001". A number longer than width is not cut.
            DataSet ds = DataDB.BizCommon.SQLSearch(@"
UPDATE B_BillNo SET i_No = i_No + 1 WHERE c_Type = @p0;
INSERT INTO B_BillNo (c_Type, i_No) SELECT @p0, 1 FROM B_BillNo WHERE c_Type = @p0 HAVING COUNT(*) = 0;
SELECT i_No FROM B_BillNo WHERE c_Type = @p0;", type);
            return BizDataConvert.ToInt(ds.Tables[0].Rows[0][0]).ToString().PadLeft(width, '0');
        }
    }

    public static class BizForm
    {
        /// <summary>
        /// 窗口作为主窗口的子窗口打开
        /// </summary>
        public static void FormOpenSet(Form form)
        {
            Form main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsMdiContainer);
            // The check against the form itself keeps the container from becoming its own child.
            // With no MDI container open, the form stays a top-level window.
            if (main != null && main != form) form.MdiParent = main;
        }
    }
}
