/*
 * Holds a column's caption, position and name; Index starts at -1, not the valid position 0.
 */
namespace EVMETOR.DataImport.Utils
{
    public class ExcelColumnMapping
    {
        public string Caption { get; set; }
        public int Index { get; set; }
        public string ColumnName { get; set; }

        public ExcelColumnMapping()
        {
            Index = -1;
        }
    }
}
