// Stand-in for the report/label printer component, which can't be had here.
// Only the members this program calls are declared.
namespace grproLib
{
    /// <summary>Raised before printing; the caller fills the parameters.</summary>
    public delegate void _IGridppReportEvents_InitializeEventHandler();

    /// <summary>Raised once per print of a report with a detail grid; the caller adds the records.</summary>
    public delegate void _IGridppReportEvents_FetchRecordEventHandler();

    /// <summary>How PrintEx produces its output; this stand-in treats every style alike.</summary>
    public enum GRPrintGenerateStyle
    {
        grQuickPrint = 1
    }

    /// <summary>A report: template, parameters, detail grid and printing.</summary>
    public interface GridppReport
    {
        event _IGridppReportEvents_InitializeEventHandler Initialize;
        event _IGridppReportEvents_FetchRecordEventHandler FetchRecord;

        /// <summary>Loads a template (see GridppReportClass for the format).</summary>
        void LoadFromStr(string template);

        /// <summary>A declared parameter; throws ArgumentException for an undeclared name.</summary>
        IGRParameter ParameterByName(string name);

        /// <summary>A declared field of the detail grid; throws ArgumentException for an undeclared name.</summary>
        IGRField FieldByName(string name);

        /// <summary>The detail grid, or null when the template declares no field.</summary>
        IGRDetailGrid DetailGrid { get; }

        void Print(bool showPrintDialog);
        void PrintPreview(bool showModal);
        void PrintEx(GRPrintGenerateStyle style, bool showPrintDialog);
    }

    /// <summary>A report parameter.</summary>
    public interface IGRParameter
    {
        string Name { get; }
        string AsString { get; set; }
    }

    /// <summary>A field of the detail grid; its value is the current record's.</summary>
    public interface IGRField
    {
        string Name { get; }
        string AsString { get; set; }
    }

    /// <summary>The detail grid of a report.</summary>
    public interface IGRDetailGrid
    {
        IGRRecordset Recordset { get; }
    }

    /// <summary>The records of the detail grid.</summary>
    public interface IGRRecordset
    {
        /// <summary>Starts a new current record with empty field values.</summary>
        void Append();

        /// <summary>Keeps the current record.</summary>
        void Post();
    }
}
