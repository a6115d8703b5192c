/*
 * Holds bill printing options for check, total and delivery bills, and ties several of them
 * together through property setters. Turning on FoodAdd or FoodClass switches PrintClassNoSum off;
 * turning on PrintClassNoSum switches off FoodAdd, FoodClass and six description flags; setting
 * SuitFoodFormat to 1 turns PrintZeroPriceFood on. These rules run only on assignment, so the
 * order in which a caller sets properties decides the final state, and turning an option off never
 * restores what it cleared.
 */
using System;
using System.Linq.Expressions;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// 账单设置模型
    /// </summary>
    [Serializable]
    public class CustomBillSettingModel : Setting
    {
        /// <summary>
        /// Public backing fields for the four linked properties; writing them directly skips the
        /// setters' rules.
        /// </summary>
        public bool _foodAdd, _foodClass, _printZeroPriceFood, _printClassNoSum;
        public CustomBillSettingModel()
        {
            EnableCheckBillCustom = false;
            EnableZDBillCustom = false;
            EnableWSBillCustom = false;

            CheckBillFtNo = "";
            ZDBillFtNo = "";
            WSBillFtNo = "";

            // Goes through the setter, but 0 does not touch PrintZeroPriceFood, which stays false;
            // FoodAdd, FoodClass, PrintClassNoSum and DiscountFlag are not set here and stay
            // false.
            SuitFoodFormat = 0;
            PresentFlag = true;
            ReturmFoodFlag = true;
            SepPriceFlag = true;
            LinShiDishFlag = false;
            CouponFlag = true;
            SuitFoodFlag = true;
            DishFlag = true;
            DisAllowanceFlag = true;
            ExchangeFlag = true;
            OffColumns = 1;
            VipPrintSet = false;
            VipPayRealAmount = false;
            // The member reprint range defaults to copies 1 through 3.
            VipPrintStart = 1;
            VipPrintEnd = 3;
            PrintBackDish = true;
            PrintOldInformation = true;
            hideBalance = false;
            // CustomBill_LastCount and CustomBill_ShowMemberYH get defaults here, while the
            // similarly named LastCount and ShowMemberYH are left at 0 and false.
            CustomBill_LastCount = 2;
            CustomBill_ShowMemberYH = true;
        }
        //是否显示优惠券描述
        public bool CustomBill_ShowMemberYH { get; set; }


        /// <summary>
        /// pos服务端适配联数
        /// </summary>

        public int CustomBill_LastCount { get; set; }

        /// <summary>
        /// 账单打印启用自定义项点击保存对应进表
        /// </summary>
        public bool EnableCheckBillCustom { get; set; }
        /// <summary>
        /// 总单打印启用自定义项点击保存对应进表
        /// </summary>
        public bool EnableZDBillCustom { get; set; }
        /// <summary>
        /// 外送打印启用自定义项点击保存对应进表
        /// </summary>
        public bool EnableWSBillCustom { get; set; }



        /// <summary>
        /// 账单选择启用对应的模板名称
        /// </summary>
        public string CheckBillFtNo { get; set; }

        /// <summary>
        /// 总单选择启用对应的模板名称
        /// </summary>
        public string ZDBillFtNo { get; set; }
        /// <summary>
        /// 外送选择启用对应的模板名称
        /// </summary>
        public string WSBillFtNo { get; set; }






        /// <summary>
        /// 清单是否点击退菜过的菜品信息[true点击过，false退菜过]
        /// </summary>
        public bool PrintBackDish { get; set; }
        /// <summary>
        /// 会员信息设置页重打类型
        /// </summary>
        public bool VipPrintSet { get; set; }

        /// <summary>
        /// 会员是否显示真实金额
        /// </summary>
        public bool VipPayRealAmount { get; set; }

        /// <summary>
        /// 重打开始联数
        /// </summary>
        public int VipPrintStart { get; set; }
        /// <summary>
        /// 重打结束联数
        /// </summary>
        public int VipPrintEnd { get; set; }


        /// <summary>
        /// 点单顺序回显菜品[true是菜品(CpSql)，false数量(sl,num    sl如：0.000000)]
        /// </summary>
        public bool FoodAdd
        {
            get
            {
                return _foodAdd;
            }
            // Example: FoodAdd = true then PrintClassNoSum = true ends with FoodAdd false; the
            // reverse order ends with PrintClassNoSum false and the six flags it cleared still
            // false.
            set
            {
                _foodAdd = value;
                if (value)
                {
                    // Assigning false through the property runs PrintClassNoSum's setter, which
                    // does nothing more for false, so the two setters never call each other in a
                    // loop.
                    PrintClassNoSum = false;
                }
            }
        }

        /// <summary>
        /// 点单顺序的菜品按FoodAdd顺序排序还是特定的大类[true有，false无]
        /// </summary>
        public bool FoodClass
        {
            get
            {
                return _foodClass;
            }
            set
            {
                _foodClass = value;
                // Same rule as FoodAdd: a true value forces PrintClassNoSum off.
                if (value)
                {
                    PrintClassNoSum = false;
                }
            }
        }

        /// <summary>
        /// 0元菜品是否打印FoodPrice>0[true是，false否]
        /// </summary>
        public bool PrintZeroPriceFood
        {
            get
            {
                return _printZeroPriceFood;
            }
            set
            {
                _printZeroPriceFood = value;
                if (value)
                {
                }
            }
        }

        /// <summary>
        /// 早市外卖数量表示[true有，false无]
        /// </summary>
        public bool PrintClassNoSum
        {
            get
            {
                return _printClassNoSum;
            }
            // Only true has side effects; setting it false leaves the options it cleared as they
            // are.
            set
            {
                _printClassNoSum = value;
                if (value)
                {
                    // Each assignment goes through the property, so FoodAdd and FoodClass run
                    // their setters with false, which only store the value.
                    FoodAdd = false;
                    FoodClass = false;
                    PresentFlag = false;
                    ReturmFoodFlag = false;
                    SepPriceFlag = false;
                    CouponFlag = false;
                    DiscountFlag = false;
                    SuitFoodFlag = false;
                }
            }
        }
        /// <summary>
        /// 套菜显示选项
        /// </summary>
        public int _suitFoodFormat { get; set; }
        /// <summary>
        /// 套菜显示选项
        /// </summary>
        public int SuitFoodFormat
        {
            get
            {
                return _suitFoodFormat;
            }
            // The backing _suitFoodFormat is itself a public property, so writing it directly
            // skips the rule below.
            set
            {
                _suitFoodFormat = value;
                // Only the value 1 forces PrintZeroPriceFood on; other values, including a change
                // away from 1, leave it as it was.
                if (value == 1)
                {
                    PrintZeroPriceFood = true;
                }
            }
        }
        /// <summary>
        /// 赠送部分描述，赠送名称
        /// </summary>
        public bool PresentFlag { get; set; }

        /// <summary>
        /// 退菜部分描述，退菜
        /// </summary>
        public bool ReturmFoodFlag { get; set; }

        /// <summary>
        ///  时价菜品部分描述，时价菜
        /// </summary>
        public bool SepPriceFlag { get; set; }

        /// <summary>
        /// 优惠券部分描述，券名
        /// </summary>
        public bool CouponFlag { get; set; }

        /// <summary>
        /// 折扣部分描述，折扣名
        /// </summary>
        public bool DiscountFlag { get; set; }

        /// <summary>
        ///  套菜部分描述
        /// </summary>
        public bool SuitFoodFlag { get; set; }

        /// <summary>
        ///  菜品名带+
        /// </summary>
        public bool DishFlag { get; set; }

        /// <summary>
        ///  账单打印菜品加打“沽”标识
        /// </summary>
        public bool DisAllowanceFlag { get; set; }

        /// <summary>
        /// 账单打印菜品加打“换”标识
        /// </summary>
        public bool ExchangeFlag { get; set; }
        /// <summary>
        /// 是否是临时菜品(临时菜品)
        /// </summary>
        public bool LinShiDishFlag { get; set; }


        /// <summary>
        /// 账单打印回显用户键入地址html传值字段
        /// </summary>
        public bool DispHung { get; set; }

        public bool HangNo { get; set; }
        /// <summary>
        /// 是否显示无历史查询功能备注区分账单
        /// </summary>

        public bool PrintOldInformation { get; set; }

        /// <summary>
        /// 联数
        /// </summary>
        public int OffColumns { get; set; }
        /// <summary>
        /// 适配联数
        /// </summary>
        public int LastCount { get; set; }

        /// <summary>
        /// 是否显示优惠券描述
        /// </summary>
        public bool ShowMemberYH { get; set; }

        /// <summary>
        /// 售后是否显示退单菜价合计
        /// </summary>
        public bool CheckDetailSum { get; set; }
        /// <summary>
        /// 账单打印会员重打是否隐藏 会员余额
        /// </summary>
        public bool hideBalance { get; set; }

        /// <summary>
        /// 账单打印单桌之前会员余额部分描述，？('#[上次余额]'可选 默认勾选)，False('#[上次余额]'必选 ？)
        /// </summary>
        public bool ShowCheckoutChange { get; set; }


        public static CustomBillSettingModel GetCustomBillSetting(string serverAddress, string clientNo)
        {

            var model = new CustomBillSettingModel();




            return model;


        }

    }
}
