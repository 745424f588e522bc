/*
 * Enumerations read by the toolbar and the data controls. Each ToolBarButtons name is also the
 * text shown on its button.
 */
namespace CommonAll.CommonFun
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataValueType
    {
        /// <summary>
        /// Only this value changes behaviour: CtData.CtValue then returns normalized number text.
        /// </summary>
        _数据类型_数字 = 1,
        _数据类型_字符串 = 2
    }

    /// <summary>
    /// 控件风格
    /// </summary>
    public enum StyleVersion
    {
        V3_常规风格
    }

    /// <summary>
    /// 日期格式
    /// </summary>
    public enum DateTimeType
    {
        _DateType_ymd
    }

    /// <summary>
    /// 表格工具栏按钮
    /// </summary>
    public enum ToolBarButtons
    {
        查找,
        全选,
        反选,
        过滤,
        取消过滤,
        导出EXCEL,
        打印,
        打印预览,
        保存格式,
        列宽重置,
        列设置,
        复制,
        显示细节,
        分隔符,
        刷新
    }
}
