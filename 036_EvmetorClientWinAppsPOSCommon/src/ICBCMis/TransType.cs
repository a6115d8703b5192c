/*
 * Transaction kinds with numeric codes, each with Chinese display text held in a Description
 * attribute.
 */
using System.ComponentModel;

namespace Evmetor.Client.WinApps.POS.Common.ICBCMis
{

    public enum TransType
    {
        /// <summary>
        /// Codes jump from 15 to 20 and from 25 to 30, so casting an arbitrary integer can give an
        /// undefined value; Enum.IsDefined tells which codes exist.
        /// </summary>
        [Description("预授权")]
        Pre_Authorization = 1,

        [Description("预授权完成")]
        Pre_Authorization_Completed = 2,

        [Description("交易撤销")]
        Return = 3,

        [Description("隔日退货")]
        Return_Next_Day = 4,

        [Description("消费")]
        Consumption = 5,

        [Description("追加预授权")]
        Pre_authorization_Add = 6,

        [Description("外卡离线交易")]
        Wild_Card_Offline = 7,

        [Description("外卡小费")]
        Wild_Card_Tip = 8,

        [Description("签到")]
        Sign_In = 9,

        [Description("查询余额")]
        Check_Balances = 10,

        [Description("查询止付")]
        Check_Stop_Payment = 11,

        [Description("分期付款")]
        Installment = 12,

        [Description("重打印")]
        Reprint = 13,

        [Description("打印总额")]
        Print_Amount = 14,

        [Description("交易再确认")]
        Settle_Account = 15,

        [Description("二维码消费")]
        QR_Code_Consumption = 20,

        [Description("二维码退货")]
        QR_Code_Return = 21,

        [Description("二维码查询")]
        QR_Code_Query = 22,

        [Description("积分消费")]
        Points_Consumption = 23,

        [Description("积分退货")]
        Points_Return = 24,

        [Description("积分查询")]
        Points_Query = 25,

        [Description("代付")]
        Pay_For_Another = 30,

        /// <summary>
        /// These Chinese-named aliases equal 9, 14 and 13. Because they share values with other
        /// members, ToString may return either name, and the aliases carry no Description, so
        /// lookups that go through the name can miss the attribute.
        /// </summary>
        签到 = Sign_In,
        结算打印 = Print_Amount,
        重印打印 = Reprint,
    }

}
