/*
 * Holds shared promotion settings and a small grouping record. GroupModel carries a group number
 * with a quantity total and an amount total. GPromote exposes process-wide static values, an error
 * message and two switches, that any caller can read or set.
 */
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Promote
{
    /// <summary>
    /// 促销小组分组模型
    /// </summary>
    public class GroupModel
    {
        /// <summary>
        /// Defaults to an empty string, so GroupNo is never null unless a caller assigns null.
        /// </summary>
        private string _groupNo = string.Empty;

        public string GroupNo
        {
            get { return _groupNo; }
            set { _groupNo = value; }
        }
        private decimal _qty = 0;

        public decimal Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
        private decimal _amt = 0;

        public decimal Amt
        {
            get { return _amt; }
            set { _amt = value; }
        }
    }
    public static class GPromote
    {
        private static string _errMsg;

        public static string ErrMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }
        /// <summary>
        /// Both switches start false and keep whatever value was last set, for the whole process.
        /// </summary>
        private static bool _isPromotionBySource = false;

        public static bool IsPromotionBySource
        {
            get { return _isPromotionBySource; }
            set { _isPromotionBySource = value; }
        }
        private static bool _isSpePriceJoinFull = false;

        public static bool IsSpePriceJoinFull
        {
            get { return _isSpePriceJoinFull; }
            set { _isSpePriceJoinFull = value; }
        }
    }
}
