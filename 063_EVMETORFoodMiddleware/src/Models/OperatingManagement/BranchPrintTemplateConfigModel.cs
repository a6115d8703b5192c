using System;
using System.ComponentModel;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    //分店打印模板管理
    [Serializable]
    public class BranchPrintTemplateConfigModel
    {
        /// <summary>
        /// 分店编号
        /// </summary>
        public  string  branch_no { get; set; }

        /// <summary>
        /// 启用抓包设置-分店打印模板管理
        /// </summary>
        public string EnableZBBranchPrintTemplateSetting { get; set; }

        /// <summary>
        /// 启用自定义账单打印功能（对应数据库存值为boolean类型）
        /// </summary>
        [Description("启用自定义账单打印功能")]
        public string EnableCheckBillCustom { get; set; }

        /// <summary>
        /// 账单单头/单尾模板号
        /// </summary>
        public string CheckBillFtNo { get; set; }

        /// <summary>
        /// 启用自定义总单打印功能（对应数据库存值为boolean类型）
        /// </summary>
        [Description("启用自定义总单打印功能")]
        public string EnableZDBillCustom { get; set; }

        /// <summary>
        /// 加菜单单头/单尾模板号
        /// </summary>
        public string ZDBillFtNo { get; set; }


        #region 增值功能表t_hq_pos_finfo
        /// <summary>
        /// 启用自定义账单打印功能（对应数据库存值为boolean类型）
        /// </summary>
        public string EnableMobileShopCheckBillCustom { get; set; }

        /// <summary>
        /// 账单单头/单尾模板号
        /// </summary>
        public string MobileShopCheckBillFtNo { get; set; }

        /// <summary>
        /// 启用自定义总单打印功能（对应数据库存值为boolean类型）
        /// </summary>
        public string EnableMobileShopZDBillCustom { get; set; }

        /// <summary>
        /// 加菜单单头/单尾模板号
        /// </summary>
        public string MobileShopZDBillFtNo { get; set; }

        /// <summary>
        /// 启用自定义账单打印功能（对应数据库存值为boolean类型）
        /// </summary>
        public string EnableTakeAwayBillCustom { get; set; }

        /// <summary>
        /// 账单单头/单尾模板号
        /// </summary>
        public string TakeAwayBillFtNo { get; set; }


        #endregion

        #region t_hq_pos_tfinfo

        #region 账单打印
        /// <summary>
        /// 账单打印回显已退菜，True(是 子项是TGR)，False(否，子项是ZC)
        /// </summary>
        public string CustomBill_PrintBackDish { get; set; }

        /// <summary>
        /// 账单打印回显0元菜，True(是)，False(否)
        /// </summary>
        public string CustomBill_PrintZeroPriceFood { get; set; }

        /// <summary>
        /// 账单打印菜品排序方式，0(点单顺序可能是时间 RKSJ)，1(菜品大类名称 class_no)，2(菜品小类名称 Ft_glf)
        /// </summary>
        public string CustomBill_FoodClass { get; set; }

        /// <summary>
        /// 账单打印套菜展示形式，0(全部显示)，1(按主菜显示)
        /// </summary>
        public string CustomBill_SuitFoodFormat { get; set; }

        /// <summary>
        /// 账单适配最后几个联数，0为全部。CustomBill_LastCount
        /// </summary>
        public string CustomBill_LastCount { get; set; }

        /// <summary>
        /// 账单打印赠送部分描述，True('[赠]'必选，默认勾选)，False('[赠]'必填)	
        /// </summary>
        public string CustomBill_PresentFlag { get; set; }

        /// <summary>
        /// 账单打印退菜部分描述，True('[退]'必选，默认勾选)，False('[退]'必填)
        /// </summary>
        public string CustomBill_ReturmFoodFlag { get; set; }

        /// <summary>
        /// 账单打印时价部分描述，True('[时]'必选，默认勾选)，False('[时]'必填)
        /// </summary>
        public string CustomBill_SepPriceFlag { get; set; }

        /// <summary>
        /// Marker for temporary dishes on the bill, stored as a string like the other flags here.
        /// </summary>
        public string CustomBill_LinShiDishFlag { get; set; }

        /// <summary>
        /// 账单打印点单方式，True('[+]'可选 默认勾选)，False('[+]'不可选)
        /// </summary>
        public string CustomBill_DishFlag { get; set; }

        /// <summary>
        /// 账单打印优惠券部分描述
        /// </summary>
        public string CustomBill_CouponFlag { get; set; }

        /// <summary>
        /// 账单打印折扣部分描述，True('[折]'必选 默认勾选)，False('[折]'不可选 )
        /// </summary>
        public string CustomBill_DiscountFlag { get; set; }

        /// <summary>
        /// 账单打印套菜部分描述
        /// </summary>
        public string CustomBill_SuitFoodFlag { get; set; }

        /// <summary>
        /// 账单打印沽清部分描述，True('[沽]'必选 默认勾选)，False('[沽]'不可选 )
        /// </summary>
        public string CustomBill_DisAllowanceFlag { get; set; }

        /// <summary>
        /// 账单打印沽清部分描述，True('[换]'必选 默认勾选)，False('[换]'不可选 )
        /// </summary>
        public string CustomBill_ExchangeFlag { get; set; }

        /// <summary>
        /// 账单打印菜品列加数量标识，True(指定第四列数值为PRICE，标识为--；否则--)，False(无数量--标识)
        /// </summary>
        public string CustomBill_FoodAdd { get; set; }

        /// <summary>
        /// 账单打印菜品早市外卖数量表示，True(是)，False(否)
        /// </summary>
        public string CustomBill_PrintClassNoSum { get; set; }

        /// <summary>
        /// 账单打印单桌之前会员余额部分描述，True(显示【上次余额】)，False(显示【】无显示)
        /// </summary>
        public string CustomBill_ShowCheckoutChange { get; set; }

        /// <summary>
        /// 账单打印菜品价格合计是否每页打头尾	，True(是)，False(否)	
        /// </summary>
        public string CustomBill_CheckDetailSum { get; set; }

        /// <summary>
        /// 账单打印是否无历史查询功能做备注区分账单，CustomBill_PrintOldInformation
        /// </summary>
        public string CustomBill_PrintOldInformation { get; set; }

        /// <summary>
        /// 账单打印优惠劵描述部分是否显示
        /// </summary>
        public string CustomBill_ShowMemberYH { get; set; }

        /// <summary>
        /// 账单打印会员是否显示真实金额
        /// </summary>
        public string CustomBill_VipPayRealAmount { get; set; }

        /// <summary>
        /// 账单打印会员是否隐藏会员余额部分描述
        /// </summary>
        public string CustomBill_hideBalance { get; set; }

        /// <summary>
        /// 账单打印会员重打是否启用
        /// </summary>
        public string CustomBill_VipPrintSet { get; set; }

        /// <summary>
        /// 账单打印会员重打开始联数
        /// </summary>
        public string CustomBill_VipPrintStart { get; set; }

        /// <summary>
        /// 账单打印会员重打结束联数
        /// </summary>
        public string CustomBill_VipPrintEnd { get; set; }

        #endregion

        #region 总单打印
        /// <summary>
        /// 总单打印回显已挂菜品得桌台编号
        /// </summary>
        public string CustomBill_HangNo { get; set; }

        /// <summary>
        /// 总单打印键入地址html传值字段
        /// </summary>
        public string CustomBill_DispHung { get; set; }
        #endregion

        #endregion

    }
}
