using System;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 支付窗口的基类：支付方式、订单、会员与本次支付的结果
    /// </summary>
    public class FrmPayBase : FlatDialogBase
    {
        /// <summary>支付方式编码</summary>
        public string PayModeCode { get; set; }

        /// <summary>销售订单</summary>
        public SaleOrderData SaleOrder { get; set; }

        /// <summary>会员</summary>
        public MemberData MemberInfo { get; set; }

        /// <summary>本次支付金额</summary>
        public decimal PayAmount { get; set; }

        /// <summary>可支付的最大金额（订单未付余额）</summary>
        public decimal MaxAmount { get; set; }

        /// <summary>付款会员</summary>
        public long MemberId { get; set; }

        /// <summary>显示前由调用方取消</summary>
        public bool IsCancel { get; set; }

        public string TradeNo { get; set; }
        public string ReferenceNo { get; set; }
        public string TerminalNo { get; set; }
        public string QRCode { get; set; }
        public string Memo { get; set; }

        /// <summary>打开后自动支付（调用方在 AfterShowDialog 中保存）</summary>
        public bool IsAutoPay { get; set; }

        /// <summary>已保存支付数据</summary>
        public bool m_isSaveData;

        /// <summary>窗口显示之后的事件</summary>
        public EventHandler AfterShowDialog;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            AfterShowDialog?.Invoke(this, e);
        }
    }
}
