/*
 * Carries a flat set of stock, store, card, POS and customer-specific settings as one view model
 * with no logic, because every member is an auto-property. Most properties carry a
 * System.ComponentModel Description attribute whose text can be read back through TypeDescriptor
 * as a label. A few, such as priceBit, qtyBit, amountBit and ExistsCardNo, carry none. Nearly all
 * values are strings, so option codes like 0, 1 and 2 are held and compared as text. The int,
 * decimal and bool members default to 0 or false when never set.
 */
using EVMETOR.Core.Data;
using System.ComponentModel;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    /// <summary>
    /// Assigning one member never changes another. Pairs that share a summary, such as
    /// store_pricebit and priceBit, are separate fields, and callers must fill each one on its own.
    /// </summary>
    public class SysStockSettingModel : BaseViewModel
    {
        #region 公用页面参数定义
        //----------------------------公用页面参数定义--------------------------------
        [Description("供应商编码自动生成")]
        public string sys_store_providerno { get; set; }
        [Description("入库单审核时用入库价更新采购价")]
        public string sys_stock_price { get; set; }
        [Description("门店退货是否总部审批")]
        public string return_audit { get; set; }
        [Description("进入库存管理时自动库存报警")]
        public string sys_store_warm { get; set; }
        /// <summary>
        /// store_conversion and the other coded options are strings, so the codes listed in their
        /// summaries compare as text, not as integers.
        /// </summary>
        [Description("库存单据录入方式")]
        /// <summary>
        /// 库存单据录入方式 0：库存单位 1：采购单位 2：配送单位 目前
        /// </summary>
        public string store_conversion { get; set; }
        [Description("未入过库的物料不参与盘点")]
        public string material_pd { get; set; }
        [Description("采购入库单审核后才能打印")]
        public string store_print { get; set; }
        [Description("库存单据打印金额合计位置")]
        /// <summary>
        /// 单据打印金额合计位置 0：单据末尾 1：每页末尾 2：每组末尾
        /// </summary>
        public string store_print_total { get; set; }
        [Description("单据显示打印次数")]
        /// <summary>
        /// 单据显示打印次数 0：显示 1：显示打印字样 2：不显示
        /// </summary>
        public string store_showprintnum { get; set; }
        [Description("单据打印台头名称")]
        /// <summary>
        /// 单据打印台名称
        /// </summary>
        public string store_print_header { get; set; }
        [Description("负库存情况下出库单不允许审核")]
        /// <summary>
        /// 负库存情况下出库单不允许审核
        /// </summary>
        public string sys_store_nega { get; set; }

        /// <summary>
        /// The settlement day is text, so a caller must parse it before any date arithmetic and
        /// handle null when it was never set.
        /// </summary>
        [Description("月结结转日")]
        /// <summary>
        /// 月结结转日
        /// </summary>
        public string store_month_day { get; set; }

        /// <summary>
        /// priceBit below carries no Description, so code that reads labels from the attributes
        /// finds none for it.
        /// </summary>
        [Description("价格小数位")]
        /// <summary>
        /// 价格小数位
        /// </summary>
        public string store_pricebit { get; set; }
        /// <summary>
        /// 价格小数位
        /// </summary>
        public string priceBit { get; set; }

        [Description("数量小数位")]
        /// <summary>
        /// 数量小数位
        /// </summary>
        public string store_numbit { get; set; }
        /// <summary>
        /// 数量小数位
        /// </summary>
        public string qtyBit { get; set; }

        [Description("金额小数位")]
        /// <summary>
        /// 金额小数位
        /// </summary>
        public string store_amtbit { get; set; }
        /// <summary>
        /// 金额小数位
        /// </summary>
        public string amountBit { get; set; }

        /// <summary>
        /// Both monthly markers are virtual strings that a subclass can override; nothing in this
        /// class checks that the previous month comes before the next.
        /// </summary>
        [Description("上次月结月份")]
        public virtual string sys_prev_monthly { get; set; }
        [Description("下次月结月份")]
        public virtual string sys_next_monthly { get; set; }

        [Description("是否启用分店收银方式下载")]
        public virtual string sys_paymode_download { get; set; }

        /// <summary>
        /// This is an int, so an unset value is 0 and cannot be told apart from an explicit 0 days.
        /// </summary>
        [Description("门店报表可查询天数")]
        public int store_searchabledays { get; set; }

        [Description("是否启用分店物料下载")]
        public virtual string sys_useMatForBr { get; set; }

        [Description("买满促销方式：1代表满折，2代表满减")]
        public virtual string full_promotion { get; set; }

        [Description("允许采购价高于设定采购价")]
        public string sys_setpurprice { get; set; }

        [Description("门店收货差异原因必填")]
        public string dif_Caus_Required { get; set; }

        [Description("是否自动日结")]
        public string AsyncDailySumup { get; set; }
        /// <summary>
        /// The automatic daily-settlement time is a string kept beside the AsyncDailySumup switch,
        /// and the two are independent fields.
        /// </summary>
        [Description("自动日结时间")]
        public string t_autodailysumup { get; set; }
        [Description("物料告警提醒")]
        /// <summary>
        /// 物料告警提醒
        /// </summary>
        public string sys_material_alarm { get; set; }
        /// <summary>
        /// 是否开启返款
        /// </summary>
        public string openSIXUNonline { get; set; }

        [Description("采购订单超量入库")]
        /// <summary>
        /// 采购订单超量入库 0：严格执行 1：超入警告 2：允许超量
        /// </summary>
        public string sys_excess_putin { get; set; }

        [Description("是否开启异步月结")]
        public string sys_AsyncMonthSumup { get; set; }
        [Description("门店报表是否联网查询")]
        public string store_searchOnline { get; set; }
        /// <summary>
        /// report_searchMonths and report_searchBranchs are ints without a Description attribute,
        /// so they default to 0 and have no label.
        /// </summary>
        public int report_searchMonths { get; set; }
        public int report_searchBranchs { get; set; }
        //门店存在（X）天前未收货的单据不允许要货
        [Description("门店存在（X）天前未收货不允许要货")]
        public string sys_ChainUnRecDays { get; set; }
        //是否隐藏客户定制功能菜单
        public string sys_GYL_Hide { get; set; }
        //是否隐藏客户定制功能菜单
        public string sys_HY_Hide { get; set; }

        /// <summary>
        /// The return ratio is a string and must be parsed into a number before it is used in any
        /// calculation.
        /// </summary>
        [Description("门店返款比例")]
        public string buckle_ratio { get; set; }
        //----------------------------公用页面参数定义--------------------------------
        #endregion

        #region 门店员工卡参数
        //----------------------------门店员工卡参数--------------------------------
        [Description("员工卡类型")]
        /// <summary>
        /// 员工卡类型：0 不启用 1 条码枪 2 IC卡 3 接二代证
        /// </summary>
        public string emp_card_type { get; set; }

        [Description("IC卡读写器")]
        /// <summary>
        /// IC卡读写器：0 不启用 1 BT900
        /// </summary>
        public string emp_ic_machine { get; set; }

        [Description("读写器接口")]
        /// <summary>
        /// 读写器接口：0：COM 1：USB 2：并口
        /// </summary>
        public string emp_ic_port { get; set; }

        /// <summary>
        /// The IC card model and baud rate are strings too, so a serial rate such as 9600 arrives
        /// as text.
        /// </summary>
        [Description("IC卡类型")]
        public string emp_ic_model { get; set; }

        [Description("IC卡波特率")]
        public string emp_ic_baud { get; set; }

        [Description("IC卡读写密码")]
        public string emp_ic_password { get; set; }

        //是否已经存在卡号，用于更改是否可编辑
        public bool ExistsCardNo { get; set; }
        //----------------------------门店员工卡参数--------------------------------
        #endregion

        #region 门店日盘选项
        //----------------------------门店日盘选项--------------------------------
        [Description("盘点显示系统数量")]
        public string IsShowPDNum { get; set; }

        [Description("不允许盘点负库存")]
        public string IsNotAllowPDMinus { get; set; }

        /// <summary>
        /// The three stocktake options are separate strings, and the code that reads them decides
        /// how they combine.
        /// </summary>
        [Description("盘点负库存时进行提示")]
        public string IsPDMinusAlert { get; set; }
        //----------------------------门店日盘选项--------------------------------
        #endregion

        #region 门店收货选项
        //----------------------------门店收货选项--------------------------------
        [Description("收货不允许修改数量")]
        public string NotallowModifyReceiveNum { get; set; }
        //----------------------------门店收货选项--------------------------------
        #endregion

        #region 门店加工
        //----------------------------门店加工--------------------------------
        [Description("门店加工入库自动按配方扣减物料")]
        public string br_processin_autode { get; set; }
        //----------------------------门店加工--------------------------------
        #endregion

        #region POS设置
        //----------------------------POS设置--------------------------------
        [Description("快速打印")]
        public string fastPrint { get; set; }

        /// <summary>
        /// directMDHT holds its value as a string, and no other member here reads or sets it.
        /// </summary>
        [Description("门店后台直接连接")]
        public string directMDHT { get; set; }
        //----------------------------POS设置--------------------------------
        #endregion

        /// <summary>
        /// [客户化参数定制]OA定制
        /// </summary>

        [Description("采购入库必须关联采购订单")]
        public string mustLinkStockSheet { get; set; }
        [Description("客户甲OA客户化是否开启")]
        public string spProcessIsOpen { get; set; }
        [Description("总部网站地址")]
        public string zb_web_address { get; set; }
        [Description("门店[是否只配送使用]属性_隐藏功能")]
        public string isOnlyChain { get; set; }
        [Description("客户乙客户化是否开启")]
        public string spWLIsOpen { get; set; }
        /// <summary>
        /// [客户化参数定制]LIS定制
        /// </summary>
        [Description("启用手写做法")]
        public string system_hand { get; set; }

        [Description("一卡通支付打印会员卡号、姓名")]
        public string sys_z7_print_show_name { get; set; }

        [Description("一卡通支付打印会员余额")]
        public string sys_z7_print_show_amount { get; set; }

        /// <summary>
        /// This is an int in minutes, according to its label, and reads 0 when never set.
        /// </summary>
        [Description("首页投屏自动刷新频率(分钟)")]
        public int sys_portalIndexRefreshTime { get; set; }

        [Description("小程序收银每日首单单号随机产生")]
        public string random_generate_first_billno { get; set; }

        [Description("后台小票预览模板")]
        public string pos_view_print_project { get; set; }

        /// <summary>
        /// Both limits are non-nullable decimals, so an unset limit reads as 0, the same as an
        /// explicit 0.
        /// </summary>
        [Description("单据价格超过XXXX时提示且禁止录入")]
        public decimal order_max_price { get; set; }

        [Description("单据数量超过XXXX时提示且禁止录入")]
        public decimal order_max_count { get; set; }

    }
}
