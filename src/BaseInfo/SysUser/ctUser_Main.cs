/*
 * Binds one user record to the panel; c_Pwd passes through BizEncoder.GetCode on load and
 * BizEncoder.SetCode on save.
 */
using CommonAll.CommonFun;
using CommonAll.MyControl;
using System.Windows.Forms;

namespace Model.BaseInfo.SysUser{
    public partial class ctUser_Main : CtPanel_Data_One{
        public ctUser_Main(){
            InitializeComponent();
        }

        public override void DataLoad(){
            base.DataLoad();

            txtPwd.CtValue = BizEncoder.GetCode(BizDataConvert.ToString(base.DataSource["c_Pwd"]));
            txtCode.CtValue = BizDataConvert.ToString(base.DataSource["c_Code"]);

            // A non-empty c_Code makes the account field read-only, so a loaded record keeps its
            // code.
            if (base.DataSource["c_Code"].ToString() != ""){
                txtCode.CtReadOnly = true;
            }
        }

        public override void DataSave(){
            base.DataSave();
            // Runs after base.DataSave, so this is the last write to c_Pwd.
            base.DataSource["c_Pwd"] = BizEncoder.SetCode(txtPwd.CtValue.ToString());
        }
    }
}
