/*
 * POS feature switches numbered 0 to 30 with no gaps, where 点菜宝 and DCB_LOGIN share 6. Values 0 to
 * 24 carry an EnumRemark equal to the member name, and InvoiceQrcode and Settle carry none.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;

    public enum PosFunction
    {
        [EnumRemark("计时")]
        计时 = 0,
        [EnumRemark("暂结")]
        暂结 = 1,
        [EnumRemark("部位")]
        部位 = 2,
        [EnumRemark("海鲜计数")]
        海鲜计数 = 3,
        [EnumRemark("电子发票")]
        电子发票 = 4,
        [EnumRemark("低消")]
        低消 = 5,
        [EnumRemark("点菜宝")]
        点菜宝 = 6,
        [EnumRemark("出品按桌台")]
        出品按桌台 = 7,
        [EnumRemark("出品品项汇总")]
        出品品项汇总 = 8,
        [EnumRemark("出品按订单")]
        出品按订单 = 9,
        [EnumRemark("出品按品项")]
        出品按品项 = 10,
        [EnumRemark("出品品项汇总不打印")]
        出品品项汇总不打印 = 11,
        [EnumRemark("出品品项汇总打印")]
        出品品项汇总打印 = 12,
        [EnumRemark("出品品项汇总录入")]
        出品品项汇总录入 = 13,
        [EnumRemark("出品按桌台不打印")]
        出品按桌台不打印 = 14,
        [EnumRemark("出品按桌台打印")]
        出品按桌台打印 = 15,
        /// <summary>
        /// Literals switch to hex here: 0x10 is 16, and the run goes on one by one to AddSeatCost
        /// at 0x1c, which is 28.
        /// </summary>
        [EnumRemark("出品按桌台录入")]
        出品按桌台录入 = 0x10,
        [EnumRemark("出品按订单出品")]
        出品按订单出品 = 0x11,
        [EnumRemark("出品按品项出品")]
        出品按品项出品 = 0x12,
        [EnumRemark("出品按桌台播放")]
        出品按桌台播放 = 0x13,
        [EnumRemark("出品按桌台副屏")]
        出品按桌台副屏 = 20,
        [EnumRemark("出品叫号副屏")]
        出品叫号副屏 = 0x15,
        [EnumRemark("出品沽清")]
        出品沽清 = 0x16,
        [EnumRemark("出品设置")]
        出品设置 = 0x17,
        [EnumRemark("出品历史出品")]
        出品历史出品 = 0x18,
        [EnumRemark("出品沽清")]
        出品区域定位 = 0x19,
        [EnumRemark("出品沽清")]
        出品品项定位 = 0x1a,
        [EnumRemark("出品沽清")]
        出品加热 = 0x1b,
        [EnumRemark("加收座位费")]
        AddSeatCost = 0x1c,
        /// <summary>
        /// InvoiceQrcode and Settle go back to decimal at 29 and 30, right after 0x1c.
        /// </summary>
        InvoiceQrcode = 29,
        Settle = 30,
        /// <summary>
        /// DCB_LOGIN adds no switch; it equals 点菜宝.
        /// </summary>
        DCB_LOGIN = 点菜宝,
    }
}
