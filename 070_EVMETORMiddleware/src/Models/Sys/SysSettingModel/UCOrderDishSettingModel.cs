using EVMETOR.Core;
using System;
using System.ComponentModel;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 点菜
    /// </summary>
    [Serializable]
    public class UCOrderDishSettingModel : Setting
    {
        /// <summary>
        /// 初始化点菜设置
        /// </summary>
        public UCOrderDishSettingModel()
        {
            // Defaults for a newly created dish-ordering model; any property not listed keeps the
            // language default.
            SuitChangPrice = true;
            OrderdishMake = true;
            OpenNewMemoSelect = true;
            MemoMove = true;
            Likesearch = true;
            DisplayDishType = false;
            DisplayDishSeries = true;
            PrintTotal = true;
            HangPrintTotal = true;
            PrintTableNum = 1;
            search_delay_time = 0;
            // Packing fee is kept as a string and surfaced as a decimal through PackAmount; the
            // default "0.0" parses to zero.
            strPackAmount = "0.0";
            UseGetFoodMode = true;
            ZeroPriceFlag = true;
            ShowTableColor = false;
            // Tables whose spend exceeds this amount change colour, used only when ShowTableColor
            // is on.
            TableCostAmount = 500;
            // Per the property comments, row 1 defaults to 2 (effective time) and row 2 to 1
            // (spend amount).
            TableFirstRowType = 2;
            TableSecondRowType = 1;
            KcPrintTotal = false;
            // 1 selects the serving-hatch mode, which has effect only once KcPrintTotal is on.
            KcPrintTotalMode = 1;
            PreMemberSwipe = false;
            OpenScan = false;
            IsAllowDeleteSuitDetail = false;

            TableShowType = 1;
            OrderDishShowTitle = 2;

            // Reservation reminder lead time, paired with isReserveRemind, which is off by
            // default.
            ReserveRemind = 120;
            isReserveRemind = false;

            TurnDishPrintBill = true;
        }

        /// <summary>
        /// Reminder lead value used when isReserveRemind is set.
        /// </summary>
        public int ReserveRemind { get; set; }
        public bool isReserveRemind { get; set; }
        public bool IsAllowDeleteSuitDetail { get; set; }

        /// <summary>
        /// 套内标准菜可换品项价格
        /// 套餐可以转到其它套餐（必须价格相同）
        /// </summary>
        public bool SuitChangPrice { get; set; }

        /// <summary>
        /// 
        /// 启动点菜做法
        /// </summary>
        public bool OrderdishMake { get; set; }
        /// <summary>
        /// 备注输入拼音首字母
        /// </summary>
        public bool OpenNewMemoSelect { get; set; }

        /// <summary>
        /// 套餐内换到其它套
        /// </summary>
        public bool SuitChangOther { get; set; }

        /// <summary>
        /// 显示品项类别统计
        /// </summary>
        public bool DisplayDishType { get; set; }

        /// <summary>
        /// 显示菜名系列统计
        /// </summary>
        public bool DisplayDishSeries { get; set; }

        /// <summary>
        /// 本机前台显示快捷键
        /// </summary>
        [Description("本机前台显示快捷键")]
        public bool ShowShortCut { get; set; }

        /// <summary>
        /// 餐桌是否显示不同状态的颜色
        /// </summary>
        public bool ShowTableColor { get; set; }
        /// <summary>
        /// 用餐超多少变色
        /// </summary>
        public decimal TableCostAmount { get; set; }

        /// <summary>
        /// 餐桌显示第一行：0顾客类型
        /// 1使用人数2有效时间
        /// </summary>
        [Description("餐桌显示第一行")]
        public int TableFirstRowType { get; set; }

        /// <summary>
        /// 餐桌显示第二行：0用餐时间
        /// 1消费金额
        /// 2无
        /// </summary>
        [Description("餐桌显示第二行")]
        public int TableSecondRowType { get; set; }

        /// <summary>
        /// 启用其它操作录入原因
        /// </summary>
        [Description("启用其它操作录入原因")]
        public bool EnableOtherOperatorReason { get; set; }
        /// <summary>
        /// 赠送原因录入
        /// </summary>
        [Description("赠送原因")]
        public bool GiftOperatorReason { get; set; }
        /// <summary>
        /// 折扣原因录入
        /// </summary>
        [Description("折扣原因")]
        public bool DiscountOperatorReason { get; set; }
        /// <summary>
        /// 退菜原因录入
        /// </summary>
        [Description("退菜原因")]
        public bool ReturnDishOperatorReason { get; set; }
        /// <summary>
        /// 退单原因录入
        /// </summary>
        [Description("退单原因")]
        public bool ReturnOrderOperatorReason { get; set; }

        /// <summary>
        /// 外卖备注录入
        /// </summary>
        [Description("线下外卖备注")]
        public bool TakeawayRemark { get; set; }

        /// <summary>
        /// 免单原因录入
        /// </summary>
        [Description("免单原因")]
        public bool FreeOrderOperatorReason { get; set; }
        /// <summary>
        /// 跑单原因录入
        /// </summary>
        [Description("跑单原因")]
        public bool EscapeOrderOperatorReason { get; set; }
        /// <summary>
        /// 沽清原因录入
        /// </summary>
        [Description("沽清原因")]
        public bool PreSelloutOperatorReason { get; set; }
        /// <summary>
        /// 网上订单取消原因
        /// </summary>
        [Description("网上订单取消原因")]
        public bool OnlineOrderCancelReason { get; set; }


        /// <summary>
        /// 启用点菜会员刷卡
        /// </summary>
        public bool PreMemberSwipe { get; set; }
        /// <summary>
        /// 扫描枪有效
        /// </summary>
        public bool OpenScan { get; set; }



        /// <summary>
        /// 打印带小计
        /// </summary>
        public bool PrintTotal { get; set; }
        /// <summary>
        /// 餐桌单号小票打印份数
        /// </summary>
        public int PrintTableNum { get; set; }
        /// <summary>
        /// 搜索延迟时间，限制一莱多名时
        /// </summary>
        public int search_delay_time { get; set; }
        /// <summary>
        /// 开启预打印
        /// </summary>
        public bool KcPrintTotal { get; set; }
        /// <summary>
        /// 开启预打印模式0本机1走菜口
        /// </summary>
        public int KcPrintTotalMode { get; set; }
        /// <summary>
        /// 挂单带小计
        /// </summary>
        public bool HangPrintTotal { get; set; }
        /// <summary>
        /// 转菜打小票
        /// </summary>
        public bool TurnDishPrintBill { get; set; }
        /// <summary>
        /// 开启取食模式（非堂食）
        /// </summary>
        public bool UseGetFoodMode { get; set; }
        /// <summary>
        /// 食品价格可修改为0
        /// </summary>
        public bool ZeroPriceFlag { get; set; }
        /// <summary>
        /// 打包费
        /// </summary>
        public decimal PackAmount
        {
            // Reads through strPackAmount, so both properties always reflect the same value;
            // parsing is delegated to TryDec.
            get
            {
                return strPackAmount.TryDec();
            }
            // Writes the value back as text; the format follows the current culture's ToString for
            // decimal.
            set
            {
                strPackAmount = value.ToString();
            }
        }
        /// <summary>
        /// 打包费
        /// </summary>
        public string strPackAmount { get; set; }
        /// <summary>
        /// 补做不提示
        /// </summary>
        public bool MemoMove { get; set; }
        /// <summary>
        /// 对非做法套提示修改数量
        /// </summary>
        public bool ZySuit { get; set; }
        /// <summary>
        /// 点菜模糊查询，区分大小写
        /// </summary>
        public bool Likesearch { get; set; }
        /// <summary>
        /// 自定义支付方式第一项
        /// </summary>
        public string SelfDefinePay1 { get; set; }
        /// <summary>
        /// 自定义支付方式第二项
        /// </summary>
        public string SelfDefinePay2 { get; set; }
        /// <summary>
        /// 自定义支付方式第三项
        /// </summary>
        public string SelfDefinePay3 { get; set; }
        /// <summary>
        /// 自定义支付方式第四项
        /// </summary>
        public string SelfDefinePay4 { get; set; }
        /// <summary>
        /// 自定义支付方式第五项
        /// </summary>
        public string SelfDefinePay5 { get; set; }
        /// <summary>
        /// 结算自定义支付方式1
        /// </summary>
        public string CheckoutPay1 { get; set; }
        /// <summary>
        /// 结算自定义支付方式2
        /// </summary>
        public string CheckoutPay2 { get; set; }
        /// <summary>
        /// 结算自定义支付方式3
        /// </summary>
        public string CheckoutPay3 { get; set; }
        /// <summary>
        /// 结算自定义支付方式4
        /// </summary>
        public string CheckoutPay4 { get; set; }

        /// <summary>
        /// 自动读取信息
        /// </summary>
        public bool TJLX_AutoReadInfo { get; set; }
        /// <summary>
        /// 打印条形码后自动结账
        /// </summary>
        public bool TJLX_AutoCheckout { get; set; }
        /// <summary>
        /// 预结账打印二维码
        /// </summary>
        public bool PrePrintCheckoutQrCode { get; set; }

        /// <summary>
        /// 转台后开启打印并修改点菜单二维码的二维码功能
        /// </summary>
        public bool OpenTablePrintOrderQrCode { get; set; }

        /// <summary>
        /// 控制点菜修改菜品数量
        /// </summary>
        public bool OpenUpdateDishQtyFlag { get; set; }

        /// <summary>
        /// 筛选多品项时回车弹框选择
        /// </summary>
        [Description("筛选多品项时回车弹框选择")]
        public bool mult_dishselect { get; set; }

        /// <summary>
        /// Display mode codes for the table list and the ordering title; defaults are 1 and 2.
        /// </summary>
        public int TableShowType { get; set; }
        public int OrderDishShowTitle { get; set; }


        public bool CallNotKP { get; set; }

        public bool CallNotOP { get; set; }

        //挂单就厨打
        public bool HangUpKP { get; set; }
    }

}
