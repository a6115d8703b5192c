namespace Evmetor.Client.WinApps.POS.SysBase.Properties
{
    /// <summary>
    /// 强类型资源类：界面图片（资源文件里是空白占位图）
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// 资源管理器
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Evmetor.Client.WinApps.POS.SysBase.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 区域
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// System.Drawing.Icon CliqueIcon（占位图）
        /// </summary>
        internal static System.Drawing.Icon CliqueIcon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("CliqueIcon", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap arrow_s0_down_（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap arrow_s0_down_
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_s0_down_", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap arrow_s0_up（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap arrow_s0_up
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_s0_up", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Icon bakedIco（占位图）
        /// </summary>
        internal static System.Drawing.Icon bakedIco
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("bakedIco", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap backspace（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap backspace
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("backspace", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap btnClose2（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap btnClose2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnClose2", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap corn_checked1（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap corn_checked1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("corn_checked1", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_baked（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_baked
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_baked", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_bank（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_bank
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_bank", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_cash（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_cash
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_cash", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_coupon（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_coupon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_coupon", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_custom（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_custom
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_custom", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_evmetor（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_evmetor
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_evmetor", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_gzk（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_gzk
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_gzk", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_jianghanglong（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_jianghanglong
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_jianghanglong", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_score（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_score
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_score", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_storecard（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_storecard
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_storecard", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_unionBank（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_unionBank
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_unionBank", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_weixin（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_weixin
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_weixin", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_yizhifu（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_yizhifu
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_yizhifu", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_zhongxinzhifu（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_zhongxinzhifu
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_zhongxinzhifu", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Bitmap pay_zifubao（占位图）
        /// </summary>
        internal static System.Drawing.Bitmap pay_zifubao
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pay_zifubao", resourceCulture); }
        }
    }
}
