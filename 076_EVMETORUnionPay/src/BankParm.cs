using System;
using System.Xml.Serialization;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银行接入 交易参数：收银程序传入，银行接口回传
    /// </summary>
    [Serializable]
    public class BankParm
    {
        /// <summary>交易类型</summary>
        public TransType TransType { get; set; }
        /// <summary>交易金额（元）</summary>
        public decimal Amount { get; set; }
        /// <summary>应答：1 成功，0 失败</summary>
        public int Response { get; set; }
        /// <summary>应答信息</summary>
        public string MessageText { get; set; } = string.Empty;
        /// <summary>备注：原交易信息，撤销/退货时回传</summary>
        public string Memo { get; set; } = string.Empty;
        /// <summary>系统参考号</summary>
        public string ReferenceNo { get; set; } = string.Empty;
        /// <summary>卡号</summary>
        public string CardNo { get; set; } = string.Empty;
        /// <summary>付款码</summary>
        public string PayCode { get; set; } = string.Empty;
        /// <summary>收银机号</summary>
        public string PosID { get; set; } = string.Empty;
        /// <summary>操作员编号</summary>
        public string OperID { get; set; } = string.Empty;
        /// <summary>操作员名称</summary>
        public string OperName { get; set; } = string.Empty;
        /// <summary>交易时间（撤销/退货时为原交易时间）</summary>
        public DateTime OperDate { get; set; } = DateTime.Now;
        /// <summary>收银流水号</summary>
        public string FlowNo { get; set; } = string.Empty;
        /// <summary>打印文件</summary>
        public string PrintFile { get; set; } = string.Empty;
        /// <summary>商户号</summary>
        public string MerchantNo { get; set; } = string.Empty;
        /// <summary>终端号</summary>
        public string TerminalNo { get; set; } = string.Empty;
        /// <summary>自动标志："2" 为扫码对账交易</summary>
        public string AutoFlag { get; set; } = string.Empty;
        /// <summary>自动交易参数</summary>
        public string AutoParam { get; set; } = string.Empty;
        /// <summary>附加信息</summary>
        public string Msg { get; set; } = string.Empty;
        /// <summary>凭证号</summary>
        public string VoucherNo { get; set; } = string.Empty;
        /// <summary>银行接口编码（BankBase.BankCode）</summary>
        public string bankcode { get; set; } = string.Empty;
        /// <summary>实际支付方式</summary>
        public UnionPayType payway { get; set; }
        /// <summary>支付方式名称，如 "银联|微信"</summary>
        public string payname { get; set; } = string.Empty;
        /// <summary>加密狗号</summary>
        public string softdog_id { get; set; } = string.Empty;
        /// <summary>收银端支付类型：0 全部，3 扫码</summary>
        public int jalvinoPayType { get; set; }
        /// <summary>商品明细，"|" 分隔</summary>
        public string goodlist { get; set; } = string.Empty;
        /// <summary>门店名称</summary>
        public string branch_name { get; set; } = string.Empty;
        /// <summary>终端上可改金额</summary>
        public bool IsInputAmount { get; set; }
        /// <summary>扫码交易的退款单号</summary>
        public string ScanRefundNo { get; set; } = string.Empty;
    }
}

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银行接入扩展类的后续回调
    /// </summary>
    public delegate void AutoQRAct2(BankParm result);

    /// <summary>
    /// 交易过程回调：status 0 进行中，1 成功，2 失败；msg 提示信息
    /// </summary>
    public delegate void Act(int status, string msg);

    /// <summary>
    /// 交易结果（回调 status 的取值）：1 成功，2 失败，3 取消
    /// </summary>
    public enum PayResult
    {
        Success = 1,
        Fail = 2,
        Cancel = 3
    }

    /// <summary>
    /// 交易类型
    /// </summary>
    public enum TransType
    {
        /// <summary>消费</summary>
        Pay,
        /// <summary>撤销</summary>
        Cancel,
        /// <summary>退货</summary>
        Return,
        /// <summary>查询余额</summary>
        Query,
        /// <summary>签到</summary>
        SignIn,
        /// <summary>签退</summary>
        SignOut,
        /// <summary>打印上一笔</summary>
        PrintLast,
        /// <summary>打印指定交易</summary>
        PrintTheTrans,
        /// <summary>结算</summary>
        Settle,
        /// <summary>结算打印</summary>
        SettlePrint,
        /// <summary>查询上一笔</summary>
        QueryLast,
        /// <summary>交易查询</summary>
        lookup,
        /// <summary>检测连接</summary>
        CheckLink,
        /// <summary>重置</summary>
        Reset,
        /// <summary>确认</summary>
        Comfirm,
        /// <summary>查卡</summary>
        cardquery,
        /// <summary>软退货</summary>
        SoftReturn,
        /// <summary>升级</summary>
        lvup,
        /// <summary>接口信息/管理</summary>
        Info
    }

    /// <summary>
    /// 支付方式：YL1 银行卡，YL2 微信，YL3 支付宝，YL4 银联二维码，YL5/YL6 其他；MB* 移动支付
    /// </summary>
    public enum UnionPayType
    {
        YL1,
        YL2,
        YL3,
        YL4,
        YL5,
        YL6,
        MBZ,
        MBW,
        MBC
    }

    /// <summary>
    /// 交易结果
    /// </summary>
    public enum TransResult
    {
        Fail = 0,
        Success = 1,
        Unknown = 2
    }
}
