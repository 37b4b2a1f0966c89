// Stand-in for the Excel interop (Microsoft.Office.Interop.Excel): Excel is a host program, not served
// here. Only the interfaces CajaMensualResumenFrm compiles against; nothing implements them. Mono has
// no COM, so creating Excel by its class id throws and the export reaches its own catch.
namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool Visible { get; set; }
        bool UserControl { get; set; }
        Workbooks Workbooks { get; }
    }

    public interface Workbooks
    {
        _Workbook Open(string Filename);
    }

    public interface _Workbook
    {
        object ActiveSheet { get; }
    }

    public interface _Worksheet
    {
        Range Cells { get; }
    }

    public interface Range
    {
        // A cell, late bound as with the embedded interop types: read through .Value, assigned a value.
        dynamic this[object RowIndex, object ColumnIndex] { get; set; }
    }
}
