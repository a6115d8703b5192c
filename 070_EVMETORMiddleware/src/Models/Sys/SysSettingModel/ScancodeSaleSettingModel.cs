/*
 * Settings for barcode-scan sales: an on/off switch, the start and end positions of the dish code
 * and the quantity inside a barcode, the number of quantity decimals, the total length and a
 * prefix. All of these are strings, so a consumer must parse and range-check them.
 */
using System;
using System.ComponentModel;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 扫码销售设置
    /// </summary>
    [Serializable]
    public class ScancodeSaleSettingModel : Setting
    {
        public ScancodeSaleSettingModel()
        {
            IsOpenScancodeSale = false;

            // All four positions default to "1". CPCodeLen and CPCodePrefix are left null.
            CPCodeFrom = "1";
            CPCodeEnd = "1";
            CPCntFrom = "1";
            CPCntEnd = "1";
            CPCntDecimalPlaces = "2";
        }

        [Description("是否开启扫码销售")]
        public bool IsOpenScancodeSale { get; set; }

        [Description("菜品编码位开始位置")]
        public string CPCodeFrom { get; set; }

        [Description("菜品编码位结束位置")]
        public string CPCodeEnd { get; set; }

        [Description("菜品数量位开始位置")]
        public string CPCntFrom { get; set; }

        [Description("菜品数量位结束位置")]
        public string CPCntEnd { get; set; }

        /// <summary>
        /// The [0, 4] range comes only from the description. The property itself stores any string,
        /// and the default is "2".
        /// </summary>
        [Description("菜品数量小数位:范围[0, 4]")]
        public string CPCntDecimalPlaces { get; set; }

        [Description("条码总长度")]
        public string CPCodeLen { get; set; }

        [Description("条码前缀")]
        public string CPCodePrefix { get; set; }
    }
}
