/*
 * Edits B_Info_Sup through a ctSup_Main panel; chaining to the private constructor lets one new
 * panel supply both the panel and its txtCode.
 */
namespace Model.BaseInfo.Sup
{
    /// <summary>
    /// 供应商档案
    /// </summary>
    public class FrmSet_Sup : FrmSet_Info
    {
        public FrmSet_Sup() : this(new ctSup_Main())
        {
        }

        private FrmSet_Sup(ctSup_Main ctMain) : base("B_Info_Sup", "供应商档案", ctMain, ctMain.txtCode)
        {
        }
    }
}
