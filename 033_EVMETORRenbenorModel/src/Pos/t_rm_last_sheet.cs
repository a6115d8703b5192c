/*
 * Holds the previous sale's sheet number and four decimal totals as public fields, which start
 * empty or at zero.
 */
namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// 上笔交易
    /// </summary>
    public class t_rm_last_sheet
    {
        public string sheet_no = string.Empty;
        public decimal amt;
        public decimal qty;
        public decimal preAmt;
        public decimal chgAmt;
    }
}
