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
        /// The common report layout: the table that FrmReportPrint fills with the printed columns.
        /// </summary>
        internal static byte[] CommRdlc
        {
            get { return (byte[])ResourceManager.GetObject("CommRdlc", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 返回类
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("返回类", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 查询类
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("查询类", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 会员类
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("会员类", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 金额类
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("金额类", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 其它类
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("其它类", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 商品类
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("商品类", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 设置类
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("设置类", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 收银类
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("收银类", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 显示类
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("显示类", resourceCulture); }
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

        internal static System.Drawing.Bitmap Dcm_ApproveBranch
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Dcm_ApproveBranch", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Dcm_BranchAddRpt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Dcm_BranchAddRpt", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Dcm_DRpt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Dcm_DRpt", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Dcm_SheetAP
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Dcm_SheetAP", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Dcm_SheetDI
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Dcm_SheetDI", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Dcm_SheetDO
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Dcm_SheetDO", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Dcm_SheetDy
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Dcm_SheetDy", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fim
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fim", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fim_AOSummary
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fim_AOSummary", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fim_SheetAO
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fim_SheetAO", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mivotor
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mivotor", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mivotor_DeviceSet
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mivotor_DeviceSet", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mivotor_OperAcount
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mivotor_OperAcount", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mivotor_PrintSet
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mivotor_PrintSet", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mivotor_SaleSumTime
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mivotor_SaleSumTime", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mivotor_SaleSummary
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mivotor_SaleSummary", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mivotor_Saleflow
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mivotor_Saleflow", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mivotor_SalerSummary
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mivotor_SalerSummary", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mivotor_SetUp
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mivotor_SetUp", resourceCulture); }
        }

        internal static System.Drawing.Bitmap None
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("None", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Pur_SheetPI
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pur_SheetPI", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Stm
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stm", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Stm_ExcepStockRpt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stm_ExcepStockRpt", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Stm_OtherStockRpt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stm_OtherStockRpt", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Stm_PDInit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stm_PDInit", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Stm_PDRpt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stm_PDRpt", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Stm_SheetCR
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stm_SheetCR", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Stm_SheetOO
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stm_SheetOO", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Stm_SheetPD
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stm_SheetPD", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Stm_StockRpt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stm_StockRpt", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Sys_Notice
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Sys_Notice", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Sys_OperLog
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Sys_OperLog", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Vip_BaseInfo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Vip_BaseInfo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Vip_ChangeCard
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Vip_ChangeCard", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Vip_GiftInfo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Vip_GiftInfo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Vip_GiftRalvibex
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Vip_GiftRalvibex", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Vip_JfAdd
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Vip_JfAdd", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Vip_JfToSav
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Vip_JfToSav", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Vip_SaleRpt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Vip_SaleRpt", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Vip_SaveAmtAdd
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Vip_SaveAmtAdd", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Vip_SaveProjectAdd
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Vip_SaveProjectAdd", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Wsm
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Wsm", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Wsm_CustAmt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Wsm_CustAmt", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Wsm_CustInfo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Wsm_CustInfo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Wsm_CustSummary
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Wsm_CustSummary", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Wsm_OperSummary
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Wsm_OperSummary", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Wsm_SheetRI
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Wsm_SheetRI", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Wsm_SheetRP
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Wsm_SheetRP", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Wsm_SheetSO
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Wsm_SheetSO", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Wsm_Summary
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Wsm_Summary", resourceCulture); }
        }

        internal static System.Drawing.Bitmap brcManage800
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("brcManage800", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dcmManage800
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dcmManage800", resourceCulture); }
        }

        internal static System.Drawing.Bitmap main_top_center
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("main_top_center", resourceCulture); }
        }

        internal static System.Drawing.Bitmap main_top_left
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("main_top_left", resourceCulture); }
        }

        internal static System.Drawing.Bitmap model_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("model_select", resourceCulture); }
        }

        internal static System.Drawing.Bitmap onlManage800
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("onlManage800", resourceCulture); }
        }

        internal static System.Drawing.Bitmap posSale800
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("posSale800", resourceCulture); }
        }

        internal static System.Drawing.Bitmap refresh
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("refresh", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_refresh
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_refresh", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_save
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_save", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_select", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sheet_detail_select2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sheet_detail_select2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap stmManage800
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stmManage800", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sysManage800
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sysManage800", resourceCulture); }
        }

        internal static System.Drawing.Bitmap vipManage800
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("vipManage800", resourceCulture); }
        }

        internal static System.Drawing.Bitmap exception_display
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("exception_display", resourceCulture); }
        }

        internal static System.Drawing.Bitmap whsManage800
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("whsManage800", resourceCulture); }
        }
    }
}
