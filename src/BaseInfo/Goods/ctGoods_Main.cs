/*
 * Goods panel whose DataLoad makes the code field read-only once the loaded record has a non-empty
 * c_Code.
 */
using System.Windows.Forms;

namespace Model.BaseInfo.Goods
{
    public partial class ctGoods_Main : CommonAll.MyControl.CtPanel_Data_One
    {
        public ctGoods_Main()
        {
            InitializeComponent();
        }
        

        public override void DataLoad()
        {
            base.DataLoad();
            // An empty c_Code leaves txtCode editable, as the designer set it.
            if (DataSource["c_Code"].ToString()!="")
            {
                txtCode.CtReadOnly = true;
    
            }
        }
    }
}
