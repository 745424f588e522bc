/*
 * Edits B_Info_YS records by code, reusing a ctWH_Main panel and its txtCode as the code field.
 */
namespace Model.BaseInfo.YS
{
    /// <summary>
    /// 颜色档案
    /// </summary>
    public class FrmSet_YS : FrmSet_Info
    {
        public FrmSet_YS() : this(new Model.BaseInfo.WH.ctWH_Main())
        {
        }

        private FrmSet_YS(Model.BaseInfo.WH.ctWH_Main ctMain) : base("B_Info_YS", "颜色档案", ctMain, ctMain.txtCode)
        {
        }
    }
}
