namespace EVMETOR.FOOD.Client.Properties
{
    /// <summary>
    /// The client's images. The art is not in the tree: every name holds one blank placeholder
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
                    resourceMan = new global::System.Resources.ResourceManager("EVMETOR.FOOD.Client.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// The common report layout (an empty report here; the layout is not in the tree).
        /// </summary>
        internal static byte[] CommRdlc
        {
            get { return (byte[])ResourceManager.GetObject("CommRdlc", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Down
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Down", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mivotor_PosSale
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mivotor_PosSale", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Nornal1024
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Nornal1024", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Sys
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Sys", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Vip
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Vip", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _3
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_3", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _4
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_4", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _5
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_5", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _6
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_6", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _7
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_7", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _8
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_8", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _9_
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_9_", resourceCulture); }
        }

        internal static System.Drawing.Bitmap bg
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bg", resourceCulture); }
        }

        internal static System.Drawing.Bitmap brcManage1024
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("brcManage1024", resourceCulture); }
        }

        internal static System.Drawing.Bitmap checkbox
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("checkbox", resourceCulture); }
        }

        internal static System.Drawing.Bitmap close
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dcmManage1024
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dcmManage1024", resourceCulture); }
        }

        internal static System.Drawing.Bitmap discheckbox
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("discheckbox", resourceCulture); }
        }

        internal static System.Drawing.Bitmap evmetor1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("evmetor1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap flow_arrow_down
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("flow_arrow_down", resourceCulture); }
        }

        internal static System.Drawing.Bitmap flow_arrow_left
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("flow_arrow_left", resourceCulture); }
        }

        internal static System.Drawing.Bitmap flow_arrow_right
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("flow_arrow_right", resourceCulture); }
        }

        internal static System.Drawing.Bitmap flow_arrow_up
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("flow_arrow_up", resourceCulture); }
        }

        internal static System.Drawing.Bitmap login1024
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("login1024", resourceCulture); }
        }

        internal static System.Drawing.Bitmap login800
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("login800", resourceCulture); }
        }

        internal static System.Drawing.Bitmap logo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap onlManage1024
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("onlManage1024", resourceCulture); }
        }

        internal static System.Drawing.Bitmap posSale1024
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("posSale1024", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sale_study_bac
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sale_study_bac", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sale_top_title_xmb
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sale_top_title_xmb", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sale_top_title_xyt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sale_top_title_xyt", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_copy
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_copy", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_delete
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_delete", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_edit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_edit", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_in
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_in", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_item
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_item", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_new
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_new", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_out
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_out", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_print
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_print", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_scan
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_scan", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_set
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_set", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_master_approve
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_master_approve", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_master_delete
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_master_delete", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_master_exit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_master_exit", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_master_new
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_master_new", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_master_open
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_master_open", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_master_posprint
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_master_posprint", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_master_print
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_master_print", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_master_save
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_master_save", resourceCulture); }
        }

        internal static System.Drawing.Bitmap stmManage1024
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stmManage1024", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sysManage1024
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sysManage1024", resourceCulture); }
        }

        internal static System.Drawing.Bitmap up
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("up", resourceCulture); }
        }

        internal static System.Drawing.Bitmap vipManage1024
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("vipManage1024", resourceCulture); }
        }

        internal static System.Drawing.Bitmap whsManage1024
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("whsManage1024", resourceCulture); }
        }

        internal static System.Drawing.Bitmap xyt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("xyt", resourceCulture); }
        }
    }
}
