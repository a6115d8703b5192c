using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Market
{
    /// <summary>
    ///  营业时段设置
    /// </summary>
    [Serializable]
    public class MarketData : BaseData
    {
        /// <summary>
        /// One named business period, stored with a revision and a real ID next to the base record.
        /// </summary>
        public MarketData() { }

        /// <summary>
        /// 0-早市,1-午市,2-晚市.3-档口
        /// </summary>
        public TimeType TimeType { get; set; }
        /// <summary>
        /// 营业时段名
        /// </summary>
        public string MarketName { get; set; }

        /// <summary>
        /// 时段. 中间用分号;隔开
        /// </summary>
        public string MealTimeSpan { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public long Revision { get; set; }

        /// <summary>
        /// 真实ID
        /// </summary>
        public long RealId { get; set; }
    }
}
