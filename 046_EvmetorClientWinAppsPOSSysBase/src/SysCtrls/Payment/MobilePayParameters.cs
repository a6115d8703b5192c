using System;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 移动支付方式条码录入框相关参数
    /// </summary>
    public class MobilePayParameters
    {
        /// <summary>
        /// 调用方
        /// </summary>
        public System.Windows.Forms.Form CallerForm { get; set; }

        /// <summary>
        /// 移动支付方式条码录入框淡出之前执行此代理
        /// </summary>
        public System.EventHandler BeforeShowDialog;

        /// <summary>
        /// 移动支付方式条码录入框淡入之后执行此代理
        /// </summary>
        public System.EventHandler AfterShowDialog;

        /// <summary>
        /// 取消移动支付方式条码录入框时执行此代理
        /// </summary>
        public System.EventHandler CancelDialog;
    }
}
