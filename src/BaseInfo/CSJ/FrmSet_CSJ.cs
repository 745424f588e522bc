/*
 * Edits B_Info_CSJ records by code through a new ctWH_Main panel, whose txtCode serves as the code
 * field.
 */
namespace Model.BaseInfo.CSJ
{
    /// <summary>
    /// 出水距档案
    /// </summary>
    public class FrmSet_CSJ : FrmSet_Info
    {
        public FrmSet_CSJ() : this(new Model.BaseInfo.WH.ctWH_Main())
        {
        }

        private FrmSet_CSJ(Model.BaseInfo.WH.ctWH_Main ctMain) : base("B_Info_CSJ", "出水距档案", ctMain, ctMain.txtCode)
        {
        }
    }
}
