/*
 * Edits B_Info_Dep records by code through a new ctWH_Main panel, whose txtCode is the required
 * code field.
 */
namespace Model.BaseInfo.Dep
{
    /// <summary>
    /// 部门档案
    /// </summary>
    public class FrmSet_Dep : FrmSet_Info
    {
        public FrmSet_Dep() : this(new Model.BaseInfo.WH.ctWH_Main())
        {
        }

        private FrmSet_Dep(Model.BaseInfo.WH.ctWH_Main ctMain) : base("B_Info_Dep", "部门档案", ctMain, ctMain.txtCode)
        {
        }
    }
}
