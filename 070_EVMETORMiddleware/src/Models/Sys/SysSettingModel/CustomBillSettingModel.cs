/*
 * Custom bill printing settings. They say whether the check, total (ZD), WS and mobile-shop bills
 * use a custom format, which format number each uses, and which items and totals appear. Three
 * setters carry side effects: turning on CustomBill_FoodAdd turns off CustomBill_PrintClassNoSum
 * and vice versa, and setting CustomBill_SuitFoodFormat to 1 turns on
 * CustomBill_PrintZeroPriceFood. Assignment order therefore matters when the object is filled. For
 * example, setting PrintClassNoSum true and then FoodAdd true ends with FoodAdd true and
 * PrintClassNoSum false.
 */
using System;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 自定义打印
    /// </summary>
    [Serializable]
    public class CustomBillSettingModel : Setting
    {
        /// <summary>
        /// Backing fields for the four explicit properties. The constructor never sets them, so all
        /// four start false.
        /// </summary>
        private bool _CustomBill_foodAdd;
        private bool _CustomBill_foodClass;
        private bool _CustomBill_printZeroPriceFood;
        private bool _CustomBill_printClassNoSum;

        /// <summary>
        /// The mobile-shop switches and format numbers, DiscountFlag, DispHung, HangNo, LastCount
        /// and the remaining flags are not set here, so they keep the default false, null or 0.
        /// </summary>
        public CustomBillSettingModel()
        {
            EnableCheckBillCustom = false;
            EnableZDBillCustom = false;
            EnableWSBillCustom = false;
            CheckBillFtNo = "";
            ZDBillFtNo = "";
            WSBillFtNo = "";
            // Assigning 0 goes through the setter but does not trigger the zero-price rule, which
            // fires only for 1.
            CustomBill_SuitFoodFormat = 0;

            CustomBill_PresentFlag = true;
            CustomBill_ReturmFoodFlag = true;
            CustomBill_SepPriceFlag = true;
            CustomBill_LinShiDishFlag = false;
            CustomBill_CouponFlag = true;
            CustomBill_SuitFoodFlag = true;
            CustomBill_DishFlag = true;
            CustomBill_DisAllowanceFlag = true;
            CustomBill_ExchangeFlag = true;
            CustomBill_VipPrintSet = false;
            CustomBill_VipPayRealAmount = false;
            // VIP print range defaults to 1 through 3. The class does not check that start stays
            // at or below end.
            CustomBill_VipPrintStart = 1;
            CustomBill_VipPrintEnd = 3;
            //存在同一个餐台，发生反结算，还结过的账单的时候打印总单，需要打印冲红单
            CustomBill_PrintBackDish = true;
            CustomBill_PrintOldInformation = true;
            CustomBill_hideBalance = false;
        }

        public bool EnableCheckBillCustom { get; set; }

        public bool EnableZDBillCustom { get; set; }

        public bool EnableWSBillCustom { get; set; }

        public bool EnableMobileShopCheckBillCustom { get; set; }

        public bool EnableMobileShopZDBillCustom { get; set; }

        public string CheckBillFtNo { get; set; }

        public string ZDBillFtNo { get; set; }

        public string WSBillFtNo { get; set; }

        /// <summary>
        /// Unlike CheckBillFtNo, ZDBillFtNo and WSBillFtNo, which the constructor sets to an empty
        /// string, the mobile-shop format numbers start as null.
        /// </summary>
        public string MobileShopCheckBillFtNo { get; set; }

        public string MobileShopZDBillFtNo { get; set; }

        public bool CustomBill_PrintBackDish { get; set; }

        public bool CustomBill_VipPrintSet { get; set; }

        public bool CustomBill_VipPayRealAmount { get; set; }

        public int CustomBill_VipPrintStart { get; set; }

        public int CustomBill_VipPrintEnd { get; set; }

        public bool CustomBill_FoodAdd
        {
            get
            {
                return _CustomBill_foodAdd;
            }
            set
            {
                _CustomBill_foodAdd = value;

                // The chain stops after one step. The other setter resets only when it is given
                // true, and here it is given false, so it does not call back into this setter.
                if (value)
                {
                    CustomBill_PrintClassNoSum = false;
                }
            }
        }

        public bool CustomBill_FoodClass
        {
            get
            {
                return _CustomBill_foodClass;
            }
            set
            {
                _CustomBill_foodClass = value;
            }
        }

        public bool CustomBill_PrintZeroPriceFood
        {
            get
            {
                return _CustomBill_printZeroPriceFood;
            }
            set
            {
                _CustomBill_printZeroPriceFood = value;
            }
        }

        public bool CustomBill_PrintClassNoSum
        {
            get
            {
                return _CustomBill_printClassNoSum;
            }
            set
            {
                _CustomBill_printClassNoSum = value;
                // The mirror rule of CustomBill_FoodAdd: both can be false, but they are never
                // left true together by these setters.
                if (value)
                {
                    CustomBill_FoodAdd = false;
                }
            }
        }

        /// <summary>
        /// A private auto-property that acts as the backing store for CustomBill_SuitFoodFormat.
        /// </summary>
        private int _CustomBill_suitFoodFormat { get; set; }

        public int CustomBill_SuitFoodFormat
        {
            get
            {
                return _CustomBill_suitFoodFormat;
            }
            set
            {
                _CustomBill_suitFoodFormat = value;
                // Only the value 1 forces zero-price items on. Setting the format back to 0 leaves
                // CustomBill_PrintZeroPriceFood at whatever it already held.
                if (value == 1)
                {
                    CustomBill_PrintZeroPriceFood = true;
                }
            }
        }

        public bool CustomBill_PresentFlag { get; set; }

        public bool CustomBill_ReturmFoodFlag { get; set; }

        public bool CustomBill_SepPriceFlag { get; set; }

        public bool CustomBill_CouponFlag { get; set; }

        /// <summary>
        /// Not set by the constructor, so this flag starts false, while most sibling content flags
        /// start true.
        /// </summary>
        public bool CustomBill_DiscountFlag { get; set; }

        public bool CustomBill_SuitFoodFlag { get; set; }

        public bool CustomBill_DishFlag { get; set; }

        public bool CustomBill_DisAllowanceFlag { get; set; }

        public bool CustomBill_ExchangeFlag { get; set; }

        public bool CustomBill_LinShiDishFlag { get; set; }

        public bool CustomBill_DispHung { get; set; }

        public bool CustomBill_HangNo { get; set; }

        public bool CustomBill_PrintOldInformation { get; set; }

        public int CustomBill_LastCount { get; set; }

        public bool CustomBill_ShowMemberYH { get; set; }

        public bool CustomBill_CheckDetailSum { get; set; }

        public bool CustomBill_hideBalance { get; set; }

        public bool CustomBill_ShowCheckoutChange { get; set; }

    }
}
