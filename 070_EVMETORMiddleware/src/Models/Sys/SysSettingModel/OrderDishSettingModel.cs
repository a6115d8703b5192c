using System;
using EVMETOR.Core;
using EVMETOR.Middleware.Services.Sys;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// Ordering screen, takeaway and printing options. Properties not set in the constructor
    /// default to false or 0.
    /// </summary>
    [Serializable]
    public class OrderDishSettingModel : Setting
    {
        public OrderDishSettingModel()
        {
            SuitChangPrice = true;
            OrderdishMake = true;
            OpenNewMemoSelect = true;
            MemoMove = true;
            TogoPerson = true;
            Likesearch = true;
            DisplayDishType = false;
            DisplayDishSeries = true;
            PrintTotal = true;
            HangPrintTotal = true;
            // Print repeat counts start at 1 copy.
            PrintNum = 1;
            PrintTableNum = 1;
            search_delay_time = 0;
            // PackAmount is stored as text. "0.0" makes the default packaging fee zero.
            strPackAmount = "0.0";
            cbx_weixin_smcq = false;
            UseGetFoodMode = true;
            TogoKitchenPrint = false;
            TogoCheckOutPrint = false;
            TogoSendPrint = true;
            ZeroPriceFlag = true;
            // Phone order numbers run from 1 to 9999 by default.
            FromAutoPh = 1;
            ToAutoPh = 9999;
            MustCheckPh = false;
            AutoCheckPh = false;
            // OrderDishShowTitle defaults to 2, although its summary lists only 0 and 1.
            OrderDishShowTitle = 2;
            // The kitchen-side total print copy count runs from 1 to 4. The default is 1 copy.
            KcPrintTotalMode = 1;
            KcPrintTotal = false;
            TurnDishPrintBill = true;
            PreMemberSwipe = false;
            OpenScan = false;
            IsAllowDeleteSuitDetail = false;
       }

        /// <summary>
        /// 设置 开启套餐明细删除
        /// </summary>
        public bool IsAllowDeleteSuitDetail { get; set; }
        /// <summary>
        /// 设置 套餐打印调换价格
        /// </summary>
        public bool SuitChangPrice { get; set; }
        /// <summary>
        /// 设置 启用单品方式
        /// </summary>
        public bool OrderdishMake { get; set; }
        /// <summary>
        /// 设置 调用新做法选择界面
        /// </summary>
        public bool OpenNewMemoSelect { get; set; }
        /// <summary>
        /// 设置 允许手工调整做法排序
        /// </summary>
        public bool MemoMove { get; set; }
        /// <summary>
        /// 设置 启用输入编码直接选菜
        /// </summary>
        public bool SuitChangOther { get; set; }
        /// <summary>
        /// 设置 启用就餐人数
        /// </summary>
        public bool TogoPerson { get; set; }
        /// <summary>
        /// 设置 启用收银员为开台人
        /// </summary>
        public bool TogoOperid { get; set; }
        /// <summary>
        /// 设置 部分菜品使用增减套打印模板
        /// </summary>
        public bool ZySuit { get; set; }
        /// <summary>
        /// 设置 启用快速查找
        /// </summary>
        public bool Likesearch { get; set; }
        /// <summary>
        /// 设置 菜品显示口味
        /// </summary>
        public bool DisplayDishType { get; set; }
        /// <summary>
        /// 设置 单菜系显示图片
        /// </summary>
        public bool DisplayDishSeries { get; set; }
        /// <summary>
        /// 开台打印连打次数
        /// </summary>
        public int PrintNum { get; set; }
        /// <summary>
        /// 设置 开启外卖平台餐具打包费
        /// </summary>
        public decimal PackAmount
        {
            // Parsed from strPackAmount on every read, so the string is the real backing store for
            // this value.
            get
            {
                // TryDec is an extension method whose result on unparsable text is not shown here.
                return strPackAmount.TryDec();
            }
            set
            {
                // ToString uses the current culture, so the decimal separator written here depends
                // on the machine.
                strPackAmount = value.ToString();
            }
        }
        /// <summary>
        /// Public backing string for PackAmount. Serializers and mappers see this property as well
        /// as PackAmount.
        /// </summary>
        public string strPackAmount { get; set; }
        /// <summary>
        /// 设置 启用餐饮总单打印
        /// </summary>
        public bool PrintTotal { get; set; }
        /// <summary>
        /// 设置 单台流水单打印连打次数
        /// </summary>
        public int PrintTableNum { get; set; }
        /// <summary>
        /// 查询延时时间
        /// </summary>
        public int search_delay_time { get; set; }
        /// <summary>
        /// 户舍端打印总单
        /// </summary>
        public bool KcPrintTotal { get; set; }
        /// <summary>
        /// 户舍端打印方式 1.打印份数1 2.打印份数2 3.打印份数3 4.打印份数4
        /// </summary>
        public int KcPrintTotalMode { get; set; }
        /// <summary>
        /// 结账前打印总单
        /// </summary>
        public bool HangPrintTotal { get; set; }
        /// <summary>
        /// 菜品转台打印流水单
        /// </summary>
        public bool TurnDishPrintBill { get; set; }
        /// <summary>
        /// 设置 微信扫码取菜
        /// </summary>
        public bool cbx_weixin_smcq { get; set; }
        /// <summary>
        /// 设置 电话下单必须检查校验码
        /// </summary>
        public bool MustCheckPh { get; set; }
        /// <summary>
        /// 设置 微送支付就厨打
        /// </summary>
        public bool TogoKitchenPrint { get; set; }
        /// <summary>
        /// 设置 微送支付后自动结账
        /// </summary>
        public bool TogoCheckOutPrint { get; set; }
        /// <summary>
        /// 设置 微送支付后自动配送
        /// </summary>
        public bool TogoSendPrint{ get; set; }
        /// <summary>
        /// 设置 线下点菜价格显示折后
        /// </summary>
        public bool UseGetFoodMode { get; set; }
        /// <summary>
        /// 设置 允许0价格点菜
        /// </summary>
        public bool ZeroPriceFlag { get; set; }
        /// <summary>
        /// 设置 电话单号首字母起始值
        /// </summary>
        public int FromAutoPh { get; set; }
        /// <summary>
        /// 设置 电话单号首字母终止值
        /// </summary>
        public int ToAutoPh { get; set; }
        /// <summary>
        /// 设置 电话单号首字母重复周期
        /// </summary>
        public bool AutoCheckPh { get; set; }
        /// <summary>
        /// 返回值(线下模式)客显读取到单信息后调用此函数执行设置的内容
        /// </summary>
        public bool TJLX_AutoReadInfo { get; set; }
        /// <summary>
        /// 返回值(线下模式)客显读取到单号后打印小票后再自动清台
        /// </summary>
        public bool TJLX_AutoCheckout { get; set; }
        /// <summary>
        /// 停机坪先刷会员再录入原单（1锁定用品卡点菜菜品在2上修改）
        /// </summary>
        public bool PreMemberSwipe { get; set; }
        /// <summary>
        /// 启用读取二维码
        /// </summary>
        public bool OpenScan { get; set; }
        /// <summary>
        /// 开启点菜界面修改菜品数量
        /// </summary>
        public bool OpenUpdateDishQtyFlag { get; set; }
        /// <summary>
        /// 允许菜品多选
        /// </summary>
        public bool mult_dishselect { get; set; }
        /// <summary>
        /// 点菜界面显示菜品简称(0)还是编号(1)
        /// </summary>
        public int OrderDishShowTitle { get; set; }


        /// <summary>
        ///催菜不厨打
        /// </summary>
        public bool CallNotKP { get; set; }


        /// <summary>
        /// 催菜不外带/外卖单
        /// </summary>
        public bool CallNotOP { get; set; }



        /// <summary>
        /// 挂账是否厨打
        /// </summary>
        public bool HangUpKP { get; set; }


        /// <summary>
        /// 结账打开关
        /// </summary>
        public bool IXTEREN_AutoCheckout { get; set; }


        /// <summary>
        /// 厨打开关
        /// </summary>
        public bool IXTEREN_AutoReadInfo { get; set; }

        /// <summary>
        /// 服务费设置。字段而非属性：点菜配置按属性逐项存取 sys_ 参数。
        /// </summary>
        public ServiceChargeSettingModel ServiceChargeSetting = new ServiceChargeSettingModel();
    }
}
