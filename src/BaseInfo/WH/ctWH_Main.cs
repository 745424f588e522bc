/*
 * Panel of bound fields for one row. After the base load, it locks the code box once the row has a
 * code, and it never unlocks it.
 */
namespace Model.BaseInfo.WH {
    /// <summary>
    /// 仓库档案明细面板
    /// </summary>
    public partial class ctWH_Main : CommonAll.MyControl.CtPanel_Data_One {
        /// <summary>
        /// 构造面板
        /// </summary>
        public ctWH_Main() {
            InitializeComponent();
        }

        /// <summary>
        /// 数据加载，已有编码时编码只读
        /// </summary>
        public override void DataLoad() {
            base.DataLoad();
            if (DataSource["c_Code"].ToString() != "") {
                txtCode.CtReadOnly = true;
            }
        }
    }
}
