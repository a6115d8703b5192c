using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;
using System;
using System.ComponentModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// 按Model类型分类的系统设置选项
    /// </summary>
    public enum SysParmsCategory
    {
        /// <summary>
        /// Members after None take implicit values 1, 2, 3 in declaration order. Inserting or
        /// reordering a member shifts every later value and remaps any stored number.
        /// </summary>
        None=0,
        /// <summary>
        /// 小票打印
        /// </summary>
        ReceiptPrint,
        /// <summary>
        /// 厨房打印机
        /// </summary>
        KitchPrint,
        /// <summary>
        /// 标签打印
        /// </summary>
        LabelPrint,
        /// <summary>
        /// 快捷键
        /// </summary>
        HotKey,
        /// <summary>
        /// 总单选项
        /// </summary>
        TotalOrderSetting,
        /// <summary>
        /// 双屏显示
        /// </summary>
        DoubleScreenSetting,
        /// <summary>
        /// 钱箱设置
        /// </summary>
        CashDrawer,
        /// <summary>
        /// 电子称
        /// </summary>
        ValuationScale,
        /// <summary>
        /// 条码秤
        /// </summary>
        BarScale ,   
        /// <summary>
        /// 智能点餐
        /// </summary>
        SmartDiningTable,
        /// <summary>
        /// 叫号设置
        /// </summary>
        TakeNoSetting,
        /// <summary>
        /// 系统参数-其他设置
        /// </summary>
        SettingOther,
        /// <summary>
        /// 高级设置
        /// </summary>
        SettingMore,
        /// <summary>
        /// 客显设置
        /// </summary>
        CustomerDisplay,
        /// <summary>
        /// 刷卡
        /// </summary>
        CardReader,
        /// <summary>
        /// 交班
        /// </summary>
        ShiftSetting,
        /// <summary>
        /// 扫码点餐
        /// </summary>
        ScanOrderSetting,
        /// <summary>
        /// 外卖点餐
        /// </summary>
        WmOrderSetting,
        /// <summary>
        /// 系统参数
        /// </summary>
        SystemParam,
        /// <summary>
        /// 其它设施
        /// </summary>
        其它设施,
        /// <summary>
        /// 设备
        /// </summary>
        DEVICE,
        /// <summary>
        /// 调量率设置
        /// </summary>
        调量率设置,
        /// <summary>
        /// 通用收银台
        /// </summary>
        通用收银台,
        /// <summary>
        /// 收银机制作
        /// </summary>
        PosMake,
        /// <summary>
        /// 共享参数
        /// </summary>
        共享参数,
        /// <summary>
        /// 开台选人数
        /// </summary>
        开台选人数
    }

    /// <summary>
    /// 厨打/小票 额外打印项目
    /// </summary>
    public enum TicketBaseMorePrintItem
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 用餐人数
        /// </summary>
        ConsumerCount = 1,
        /// <summary>
        /// 积分
        /// </summary>
        CurrentSroce = 2,
        /// <summary>
        /// 品项后回车
        /// </summary>
        IsNewLine = 4
    }

    /// <summary>
    /// 小票/厨打打印项
    /// </summary>
    public enum TicketPrintItem
    {
        /// <summary>
        /// Each member is a single bit, so print items combine with |. For example, Name | Qty |
        /// Price is 1 + 2 + 4 = 7, and one item is tested with (value &amp; Price) != 0.
        /// </summary>
        None = 0,
        /// <summary>
        /// 菜品名称
        /// </summary>
        Name = 1,
        /// <summary>
        /// 数量
        /// </summary>
        Qty = 2,
        /// <summary>
        /// 单价
        /// </summary>
        Price = 4,
        /// <summary>
        /// 金额
        /// </summary>
        Amount = 8,
        /// <summary>
        /// 会员价
        /// </summary>
        SalePrice = 16,
        /// <summary>
        /// 会员优惠
        /// </summary>
        SaleAmount = 32,
        /// <summary>
        /// 赠菜金额
        /// </summary>
        SpecialAmount = 64,
        /// <summary>
        /// 菜品分类
        /// </summary>
        Category = 128,
        /// <summary>
        /// 会员积分数
        /// </summary>
        MemberCode = 256,
        /// <summary>
        /// 折扣
        /// </summary>
        Discount = 512,
        /// <summary>
        /// 单号
        /// </summary>
        OrderNo = 1024,
        /// <summary>
        /// 菜品单位
        /// </summary>
        ItemUnit = 2048,
        /// <summary>
        /// 分类小计
        /// </summary>
        CategorySum = 4096,
        /// <summary>
        /// 菜谱备注
        /// </summary>
        ItemMark = 8192,
        /// <summary>
        /// 找零
        /// </summary>
        Odd = 16384,
        /// <summary>
        /// 退菜
        /// </summary>
        Return = 32768,
        /// <summary>
        /// 应付金额
        /// </summary>
        Amountdue = 65536,
        /// <summary>
        /// 叫号
        /// </summary>
        TakeNo = 131072,
        /// <summary>
        /// 手工折扣
        /// </summary>
        Total = 262144,
        /// <summary>
        /// 会员卡号
        /// </summary>
        CardNo = 524288,
        /// <summary>
        /// 时价菜的口味/加料
        /// </summary>
        FlavorAdditives = 1048576,
        /// <summary>
        /// 优惠价格
        /// </summary>
        DiscountAmount = 2097152,
        /// <summary>
        /// 账内总金额
        /// </summary>
        DiscountTotal = 4194304,
        /// <summary>
        /// 会员公里储值余额
        /// </summary>
        Account=8388608,
        /// <summary>
        /// 折前金额
        /// </summary>
        OriginalTotal = 16777216,
        /// <summary>
        /// 打印营销标志
        /// </summary>
        PrintMarketer = 33554432,
        /// <summary>
        /// These four continue the bit sequence from 1 &lt;&lt; 26 to 1 &lt;&lt; 29. One more bit,
        /// 1 &lt;&lt; 30, still fits a positive int, while 1 &lt;&lt; 31 would be negative.
        /// </summary>
        NotPrintPackageDetail = 67108864,
        PrintOpentableTime = 134217728,
        PrintConsumeTime = 268435456,
        IsCategory = 536870912
    }
    public enum UploadState
    {
        /// <summary>
        /// Empty sits at -99, below None, so it stays apart from every real upload state.
        /// </summary>
        Empty=-99,
        /// <summary>
        /// Uploaded takes the implicit value 1. confirm and NoUploaded are pinned at 5 and 6, which
        /// leaves 2 to 4 unused.
        /// </summary>
        None = 0,
        /// <summary>
        /// 已上传
        /// </summary>
        Uploaded ,
        /// <summary>
        /// 待确认
        /// </summary>
        confirm=5,
        NoUploaded = 6,
        /// <summary>
        /// 初始即不上传（如蛋糕预订单）
        /// </summary>
        InitNotUpload = 7,
        Net = 8,
        Fail = 9,
        Upload = 10,
        /// <summary>
        /// 未上传（None 的另一名称）
        /// </summary>
        NoUpload = None,
        Processing = None,
        On = None,
        OnLine = Uploaded,
        UploadSuccess = Uploaded,
        NoCheck = Empty,
        PendingUpload = Net,
        UploadingFailed = Fail,
        UnUpload = None,
        LocalUploaded = Uploaded,
        NotUploaded = None,
    }

    /// <summary>
    /// 申请渠道
    /// </summary>
    public enum VerChannel : byte
    {
        /// <summary>
        /// 为空
        /// </summary>
        NULL = 0,
        /// <summary>
        /// PC端
        /// </summary>
        PC = 1,
        /// <summary>
        /// 话通
        /// </summary>
        WCT = 2,
        /// <summary>
        /// 安卓
        /// </summary>
        Android = 3,
        /// <summary>
        /// POS机PC端
        /// </summary>
        POS = 4,
        /// <summary>
        /// 会员(支付渠道)
        /// </summary>
        Member = 5,
        /// <summary>
        /// 券中心(支付渠道)
        /// </summary>
        CouponCenter = 6,
        /// <summary>
        /// 优惠券(支付渠道)
        /// </summary>
        优惠券 = 7,
        WeChat = WCT,
        Coupon = 优惠券,
    }

    /// <summary>
    /// Values 0 to 3 are explicit, and EnumRemark holds the text shown for each mode.
    /// </summary>
    public enum WaiterInType
    {
        /// <summary>
        /// 一单一个服务员
        /// </summary>
        [EnumRemark("一单一个服务员")]
        Order=0,
        /// <summary>
        /// 落单前录入服务员
        /// </summary>
        [EnumRemark("落单前录入服务员")]
        PlaceOrder = 1,
        /// <summary>
        /// 一菜一服务员
        /// </summary>
        [EnumRemark("一菜一服务员")]
        ItemOrder = 2,
        /// <summary>
        /// 不管理服务员
        /// </summary>
        [EnumRemark("不管理服务员")]
        NoOper = 3
    }

    /// <summary>
    /// 餐台锁定类型
    /// </summary>
    public enum TableLockType : byte
    {
        /// <summary>
        /// Stored as a byte, so values must stay within 0 to 255. Only WctPayLocked carries
        /// TableLockEffectTime.
        /// </summary>
        None = 0,
        /// <summary>
        /// 在PC端锁定
        /// </summary>
        [Description("PC")]
        Locked=1,
        /// <summary>
        /// 在话通端锁定
        /// </summary>
        [Description("扫码点餐")]
        WctLocked=2,
        /// <summary>
        /// APP锁定
        /// </summary>
        [Description("APP")]
        AppLocked=3,
        /// <summary>
        /// 扫码点餐支付
        /// </summary>
        [TableLockEffectTime(60d, 60d)]
        [Description("扫码点餐支付")]
        WctPayLocked = 4,
        /// <summary>
        /// 99 leaves 5 to 98 free, so new lock types can be added without renumbering.
        /// </summary>
        OtherLocked=99,
        NoLocked = None,
        未操作 = None,
        Table = None,
        ScanOrder = 103,
        WxSon = None,
        WxOperation = 105,
        WxCheckout = 106,
        点单 = None,
        买单 = 108,
        Create = ScanOrder,
        Pay = WxCheckout,
        Unclaimed = 未操作,
        [Description("PC")]
        LocationLock = Locked,
        ClickButton = None,
        Input = 110,
        CookBook = None,
        CookBookAll = 112,
        [Description("PC")]
        DeskControl = Locked,
        Menu = 点单,
        CashierTermianl = None,
        MobileCastOrder = Create,
        Normal = None,
        PendingStates = None,
        桌台 = None,
        移动POS下单 = Create,
    }

    /// <summary>
    /// 外卖平台
    /// </summary>
    public enum TakeawayTypeCode:int
    {
        /// <summary>
        /// Meituan is 0 here, while TakeawayType uses 2 for meituan and TakeawayChannel uses 8 for
        /// MeiTuan. Casting between these enums by number does not carry the platform over.
        /// </summary>
        Meituan = 0,
        Elm = 1,
        /// <summary>
        /// Empty is 99 and 0 is Meituan, so an unset field of this type reads as Meituan, not
        /// Empty.
        /// </summary>
        Empty = 99
    }
    /// <summary>
    /// 模式
    /// </summary>
    public enum WinPrintModel
    {
        /// <summary>
        /// Values are explicit 0 and 1, so COMMAND is the value of an unset field.
        /// </summary>
        COMMAND = 0,
        DOCUMENT = 1,
        linux = COMMAND,
        windows = DOCUMENT
    }
    public enum StoredValueState
    {
        /// <summary>
        /// Normal is 0, the value of an unset field.
        /// </summary>
        Normal=0,
        Exception=1,
        Commit = 2,
        Finish = 3,
        Enabled = Commit,
        Disabled = Normal,
    }
    /// <summary>
    /// 反结账方式
    /// </summary>
    public enum WakeUpPrintBillType
    {
        /// <summary>
        /// Description holds the text shown for each choice. DontPrint is 0 and so the default.
        /// </summary>
        [Description("即起不打印")]
        DontPrint=0,
        [Description("打印抬头")]
        PrintTitle=1,
        [Description("打印明细")]
        PrintDetail=2,
        不打印 = 3,
        只打印叫起部分 = 4,
        NoPrint = 5,
        WakeUpOnly = 6,
    }
    /// <summary>
    /// 菜品预订状态
    /// </summary>
    public enum SubscribleItemStatus
    {
        /// <summary>
        /// 已点
        /// </summary>
        [EnumRemark("已点")]
        Sub,
        /// <summary>
        /// 取消
        /// </summary>
        [EnumRemark("取消")]
        Cancel,
        /// <summary>
        /// 已使用
        /// </summary>
        [EnumRemark("已使用")]
        Used,
        [EnumRemark("未预订")]
        NoSubscrible,
        [EnumRemark("已预订")]
        SUBSCRIBED
    }

    /// <summary>
    /// 重量信息显示设置
    /// </summary>
    public enum WeightInfoMode
    {
        /// <summary>
        /// hidden is 0 and so the value of an unset field.
        /// </summary>
        hidden=0,
        visible=1
    }

    /// <summary>
    /// Each day is one bit of a byte, and AllWeek is their sum, 1 + 2 + ... + 64 = 127. A weekend
    /// is Saturday | Sunday = 65. 0 matches no member and means no day.
    /// </summary>
    public enum WeekEnum:byte
    {
        AllWeek = 127,
        /// <summary>
        /// Sunday is the lowest bit, so a DayOfWeek value maps with 1 &lt;&lt; (int)day: Sunday, 0,
        /// gives 1 and Saturday, 6, gives 64.
        /// </summary>
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        Everyday = 128,
        SUN_TO_SAT = 129,
        ALL = 130,
        All = AllWeek,
    }
}
