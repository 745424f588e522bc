using CommonAll;
using CommonAll.CommonFun;
using System.Data.SqlClient;
using DevComponents.DotNetBar.Controls;
using CommonAll.MyControl;

namespace Model
{
    public class BizCommon
    {
    }
}
