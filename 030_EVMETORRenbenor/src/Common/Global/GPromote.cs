/*
 * Keeps process-wide promotion switches and an error message in static fields behind plain get/set
 * properties. No setter validates or links the values, so every caller shares the same state, and
 * all three flags read false until something sets them.
 */
namespace EVMETOR.Renbenor.Common.Global
{
    /// <summary>
    /// 全局促销控制
    /// </summary>
    public static class GPromote
    {
        private static bool _isPromotionBySource = false;

        /// <summary>
        /// 是否按照商品促销
        /// </summary>
        public static bool IsPromotionBySource
        {
            get { return GPromote._isPromotionBySource; }
            set { GPromote._isPromotionBySource = value; }
        }

        private static bool _isSpePriceJoinFull = false;
        /// <summary>
        /// 特价是否计次
        /// </summary>
        public static bool IsSpePriceJoinFull
        {
            get { return GPromote._isSpePriceJoinFull; }
            set { GPromote._isSpePriceJoinFull = value; }
        }
        private static bool _isPromotionSourceCx = false;
        /// <summary>
        /// 是否启用商品促销
        /// </summary>
        public static bool IsPromotionSourceCx
        {
            get { return _isPromotionSourceCx; }
            set { _isPromotionSourceCx = value; }
        }

        /// <summary>
        /// Null until assigned; no default message is set.
        /// </summary>
        static string _errMsg;
        public static string ErrMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }
    }
    
}
