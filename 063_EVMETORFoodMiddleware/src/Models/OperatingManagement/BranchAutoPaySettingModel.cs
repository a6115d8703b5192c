/*
 * Holds one branch's automatic payment layout: four sale slots and four checkout slots, each
 * pairing a payment mode code with a picture file name, plus a takeout entry and a list of custom
 * payment modes. The constructor gives every property a starting value, so a new instance carries
 * defaults rather than nulls until real settings are assigned over them.
 */
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Utils;
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// 分店自动支付配置
    /// </summary>
    [Serializable]
    public class BranchAutoPaySettingModel : Setting
    {
        /// <summary>
        /// Each code default is paired with the picture default on the next line; changing one
        /// without the other leaves a slot whose picture no longer matches its code.
        /// </summary>
        public BranchAutoPaySettingModel()
        {
            BranchNo = "";
            // The enable flag is kept as a string, defaulting to "0", not as a bool.
            EnableZBSetting = "0";
            SaleTakeout = string.Empty;
            SaleTakeoutPic = "default_xtakeout.png";
            SalePayMode1 = "01";
            SalePayMode1Pic = "default_xgz.png";
            SalePayMode2 = "DY";
            SalePayMode2Pic = "default_xdy.png";
            SalePayMode3 = "02";
            SalePayMode3Pic = "default_xczk.png";
            SalePayMode4 = "ZU";
            SalePayMode4Pic = "default_xsixunpay.png";

            // Checkout slots reuse sale slot codes in a different order: checkout slot 1 gets sale
            // slot 4's code and picture, checkout slot 3 gets sale slot 2's, and checkout slot 4
            // gets sale slot 1's.
            CheckOutPayMode1 = "ZU";
            CheckOutPayMode1Pic = "default_xsixunpay.png";
            CheckOutPayMode2 = "MC";
            CheckOutPayMode2Pic = "default_xmeituan.png";
            CheckOutPayMode3 = "DY";
            CheckOutPayMode3Pic = "default_xdy.png";
            CheckOutPayMode4 = "01";
            CheckOutPayMode4Pic = "default_xgz.png";

            // Starts empty rather than null, so callers can add payment modes or iterate without a
            // null check.
            ListPayMode = new List<PayModeModel>();
        }

        /// <summary>
        /// 分店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 启用抓包设置
        /// </summary>
        public string EnableZBSetting { get; set; }

        /// <summary>
        /// 外卖
        /// </summary>
        public string SaleTakeout { get; set; }

        /// <summary>
        /// 外卖图片文件名
        /// </summary>
        public string SaleTakeoutPic { get; set; }


        //销售支付1
        public string SalePayMode1 { get; set; }
        public string SalePayMode1Pic { get; set; }
        //销售支付2
        public string SalePayMode2 { get; set; }
        public string SalePayMode2Pic { get; set; }
        //销售支付3
        public string SalePayMode3 { get; set; }
        public string SalePayMode3Pic { get; set; }
        //销售支付4
        public string SalePayMode4 { get; set; }
        public string SalePayMode4Pic { get; set; }

        //结账支付1
        public string CheckOutPayMode1 { get; set; }
        public string CheckOutPayMode1Pic { get; set; }
        //结账支付2
        public string CheckOutPayMode2 { get; set; }
        public string CheckOutPayMode2Pic { get; set; }
        //结账支付3
        public string CheckOutPayMode3 { get; set; }
        public string CheckOutPayMode3Pic { get; set; }
        //结账支付4
        public string CheckOutPayMode4 { get; set; }
        public string CheckOutPayMode4Pic { get; set; }

        [ColumnName("自定义付款方式集合")]
        public List<PayModeModel> ListPayMode { get; set; }
    }
}
