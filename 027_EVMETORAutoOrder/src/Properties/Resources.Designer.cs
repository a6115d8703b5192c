namespace EVMETOR.AutoOrder.Properties
{
    /// <summary>
    /// The kiosk's images. The art is not in the tree: every name holds one blank placeholder
    /// (Resources/placeholder.png).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("EVMETOR.AutoOrder.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap WCT3_Face
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WCT3_Face", resourceCulture); }
        }

        internal static System.Drawing.Bitmap WX_Face
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WX_Face", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ZFB_Face
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ZFB_Face", resourceCulture); }
        }

        internal static System.Drawing.Bitmap btnNext
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnNext", resourceCulture); }
        }

        internal static System.Drawing.Bitmap btnPageDown
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnPageDown", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_PageDownUp
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_PageDownUp", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 下翻
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("下翻", resourceCulture); }
        }

        internal static System.Drawing.Bitmap btnPageUp
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnPageUp", resourceCulture); }
        }

        internal static System.Drawing.Bitmap check_close2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("check_close2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap defaultDishImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("defaultDishImage", resourceCulture); }
        }

        internal static System.Drawing.Bitmap down
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("down", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_add
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_add", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_alipayidx
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_alipayidx", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_banner
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_banner", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_decr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_decr", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_delete
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_delete", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_edit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_edit", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_logo_new
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_logo_new", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_msjcard
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_msjcard", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_msjcard_pay
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_msjcard_pay", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_msjvip
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_msjvip", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_msjvip_pay
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_msjvip_pay", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_scanpay
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_scanpay", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_scr_mainv_new
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_scr_mainv_new", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_ticket_left
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_ticket_left", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_ticket_new1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_ticket_new1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_ticket_new2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_ticket_new2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_ticket_new3
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_ticket_new3", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_ticket_new4
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_ticket_new4", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_ticket_right
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_ticket_right", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_wx
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_wx", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_wxpayidx
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_wxpayidx", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor_zfb
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor_zfb", resourceCulture); }
        }

        internal static System.Drawing.Bitmap exit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("exit", resourceCulture); }
        }

        internal static System.Drawing.Bitmap logo_new
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo_new", resourceCulture); }
        }

        internal static System.Drawing.Bitmap logo_xjk
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo_xjk", resourceCulture); }
        }

        internal static System.Drawing.Bitmap m_evmetor_logo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("m_evmetor_logo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap saleout
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("saleout", resourceCulture); }
        }

        internal static System.Drawing.Bitmap setting
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("setting", resourceCulture); }
        }

        internal static System.Drawing.Bitmap u16
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("u16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap u20
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("u20", resourceCulture); }
        }

        internal static System.Drawing.Bitmap up
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("up", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 右翻
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("右翻", resourceCulture); }
        }
    }
}
