using System;
using System.ComponentModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 扫码销售设置模型
    /// </summary>
    [Serializable]
    public class ScancodeSaleSettingModel : Setting
    {
        /// <summary>
        /// Segment positions and the decimal count are kept as strings and must be parsed before
        /// use. Every default is "1", so both segments point at a single character until they are
        /// configured.
        /// </summary>
        public ScancodeSaleSettingModel()
        {
            IsOpenScancodeSale = false;
            CPCodeFrom = "1";
            CPCodeEnd = "1";
            CPCntFrom = "1";
            CPCntEnd = "1";
            // The allowed range is 0 to 4, per the Description. With 2, quantity digits "3228"
            // would mean 32.28.
            CPCntDecimalPlaces = "2";
        }

        /// <summary>
        /// 是否开启扫码销售
        /// </summary>
        [Description("是否开启扫码销售")]
        public bool IsOpenScancodeSale { get; set; }
        /*
       模板 1                        模板 2                          模板 3                        模板 4
       ======/=========       =================/=========      =========================/=========       ==============================/==========
      2200000057  00038651    || T300008666  F10060803  0900     || 850320300057  0000038651  || 3001576300D0001201002024  000000003228  500  18  
         1  12 |   13   20 |
      1: S7,S8在模板定义中的位置
      12~13： SS对应菜品编码，20:对应菜品个数            
      id ：商品码  amt ：商品数量
      CPCodeFrom ：商品码开始位置
      CPCodeEnd ：商品码结束位置
      CPCntFrom ：商品数量开始位置
      CPCntEnd ：商品数量结束位置
      CPCntDecimalPlaces：商品数量小数位                                                                          
       */
        /// <summary>
        /// 菜品编码段开始位置
        /// </summary>
        [Description("菜品编码段开始位置")]
        public string CPCodeFrom { get; set; }
        /// <summary>
        /// 菜品编码段结束位置
        /// </summary>
        [Description("菜品编码段结束位置")]
        public string CPCodeEnd { get; set; }
        /// <summary>
        /// 菜品数量段开始位置
        /// </summary>
        [Description("菜品数量段开始位置")]
        public string CPCntFrom { get; set; }
        /// <summary>
        /// 菜品数量段结束位置
        /// </summary>
        [Description("菜品数量段结束位置")]
        public string CPCntEnd { get; set; }
        /// <summary>
        /// 菜品数量小数位:0 1 2 3 4
        /// </summary>
        [Description("菜品数量小数位:范围[0, 4]")]
        public string CPCntDecimalPlaces { get; set; }
    }
}
