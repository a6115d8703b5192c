/*
 * Maps an ImageModel value to one of the bitmaps in the project's Resources class, for use on the
 * main interface. The single method, GetMainImg, starts from Resources.None and runs one switch
 * whose cases are grouped by business area in regions, each assigning the resource property named
 * like its enum member. There is no state and no call order: each call reads the resource
 * properties and returns the matched image, or Resources.None when no case matches.
 */
using System.Windows.Forms;
using System.Drawing;
using EVMETOR.FOOD.Client.Properties;

namespace EVMETOR.FOOD.Client.FormBase
{
    /// <summary>
    /// Static holder with no fields, so GetMainImg can be called from any form without creating an
    /// instance.
    /// </summary>
    public static class ImageManage
    {
        /// <summary>
        /// 获取主界面图片
        /// </summary>
        public static Image GetMainImg(ImageModel name)
        {
            // Resources.None is the result whenever the switch below matches nothing, for example
            // an ImageModel member added to the enum without a case here, or an integer cast to
            // ImageModel outside its defined values; it is read first and replaced when a case
            // matches.
            Image mg = Resources.None;
            // The switch has no default branch, so the fallback above is the only handling for a
            // value without a case; each case ends in break, so at most one case assignment runs
            // per call.
            switch (name)
            {
                // The only case whose resource name differs in letter case from its enum member:
                // ImageModel.Refresh maps to Resources.refresh.
                case ImageModel.Refresh:
                    mg = Resources.refresh;
                    break;
                #region 进货
                // Cases in each region follow one pattern: an enum member with a given prefix,
                // here Dcm_, selects the resource property of the same name.
                case ImageModel.Dcm_SheetAP:
                    mg = Resources.Dcm_SheetAP;
                    break;
                case ImageModel.Dcm_SheetDI:
                    mg = Resources.Dcm_SheetDI;
                    break;
                case ImageModel.Dcm_SheetDO:
                    mg = Resources.Dcm_SheetDO;
                    break;
                case ImageModel.Dcm_SheetDy:
                    mg = Resources.Dcm_SheetDy;
                    break;
                case ImageModel.Dcm_ApproveBranch:
                    mg = Resources.Dcm_ApproveBranch;
                    break;
                case ImageModel.Dcm_BranchAddRpt:
                    mg = Resources.Dcm_BranchAddRpt;
                    break;
                case ImageModel.Dcm_DRpt:
                    mg = Resources.Dcm_DRpt;
                    break;
                #endregion

                #region 财经
                // The bare prefix members such as Fim, Mivotor, Stm, Sys, Vip and Wsm map to their
                // own resource properties, distinct from those of their prefixed members.
                case ImageModel.Fim:
                    mg = Resources.Fim;
                    break;
                case ImageModel.Fim_AOSummary:
                    mg = Resources.Fim_AOSummary;
                    break;
                case ImageModel.Fim_SheetAO:
                    mg = Resources.Fim_SheetAO;
                    break;
                #endregion

                #region 超市收银
                // Trace: GetMainImg(ImageModel.Mivotor_PosSale) matches this region's third case,
                // assigns Resources.Mivotor_PosSale to mg and breaks, so the method returns that
                // image rather than Resources.None.
                case ImageModel.Mivotor:
                    mg = Resources.Mivotor;
                    break;
                case ImageModel.Mivotor_OperAcount:
                    mg = Resources.Mivotor_OperAcount;
                    break;
                case ImageModel.Mivotor_PosSale:
                    mg = Resources.Mivotor_PosSale;
                    break;
                case ImageModel.Mivotor_SetUp:
                    mg = Resources.Mivotor_SetUp;
                    break;
                case ImageModel.Mivotor_Saleflow:
                    mg = Resources.Mivotor_Saleflow;
                    break;
                case ImageModel.Mivotor_SalerSummary:
                    mg = Resources.Mivotor_SalerSummary;
                    break;
                case ImageModel.Mivotor_SaleSummary:
                    mg = Resources.Mivotor_SaleSummary;
                    break;
                case ImageModel.Mivotor_PrintSet:
                    mg = Resources.Mivotor_PrintSet;
                    break;
                case ImageModel.Mivotor_DeviceSet:
                    mg = Resources.Mivotor_DeviceSet;
                    break;
                case ImageModel.Mivotor_SaleSumTime:
                    mg = Resources.Mivotor_SaleSumTime;
                    break;
                #endregion

                #region 仓储进销存管理
                case ImageModel.Stm:
                    mg = Resources.Stm;
                    break;
                case ImageModel.Stm_PDInit:
                    mg = Resources.Stm_PDInit;
                    break;
                case ImageModel.Stm_SheetCR:
                    mg = Resources.Stm_SheetCR;
                    break;
                case ImageModel.Stm_SheetOO:
                    mg = Resources.Stm_SheetOO;
                    break;
                case ImageModel.Stm_PDRpt:
                    mg = Resources.Stm_PDRpt;
                    break;
                case ImageModel.Stm_StockRpt:
                    mg = Resources.Stm_StockRpt;
                    break;
                case ImageModel.Stm_OtherStockRpt:
                    mg = Resources.Stm_OtherStockRpt;
                    break;
                case ImageModel.Stm_ExcepStockRpt:
                    mg = Resources.Stm_ExcepStockRpt;
                    break;
                case ImageModel.Stm_SheetPD:
                    mg = Resources.Stm_SheetPD;
                    break;
                #endregion

                #region 系统管理
                // Three Sys entries are mapped here: the bare Sys member plus Sys_Notice and
                // Sys_OperLog.
                case ImageModel.Sys:
                    mg = Resources.Sys;
                    break;
                case ImageModel.Sys_Notice:
                    mg = Resources.Sys_Notice;
                    break;
                case ImageModel.Sys_OperLog:
                    mg = Resources.Sys_OperLog;
                    break;
                #endregion

                #region 会员管理
                case ImageModel.Vip:
                    mg = Resources.Vip;
                    break;
                case ImageModel.Vip_BaseInfo:
                    mg = Resources.Vip_BaseInfo;
                    break;
                case ImageModel.Vip_ChangeCard:
                    mg = Resources.Vip_ChangeCard;
                    break;
                case ImageModel.Vip_GiftRalvibex:
                    mg = Resources.Vip_GiftRalvibex;
                    break;
                case ImageModel.Vip_GiftInfo:
                    mg = Resources.Vip_GiftInfo;
                    break;
                case ImageModel.Vip_SaveAmtAdd:
                    mg = Resources.Vip_SaveAmtAdd;
                    break;
                case ImageModel.Vip_SaveProjectAdd:
                    mg = Resources.Vip_SaveProjectAdd;
                    break;
                case ImageModel.Vip_JfToSav:
                    mg = Resources.Vip_JfToSav;
                    break;
                case ImageModel.Vip_JfAdd:
                    mg = Resources.Vip_JfAdd;
                    break;
                case ImageModel.Vip_SaleRpt:
                    mg = Resources.Vip_SaleRpt;
                    break;
                #endregion

                #region 批发系统
                // The Wsm_ cases, like the others, rely on the enum member and the resource
                // property keeping matching names when either one is renamed.
                case ImageModel.Wsm:
                    mg = Resources.Wsm;
                    break;
                case ImageModel.Wsm_CustInfo:
                    mg = Resources.Wsm_CustInfo;
                    break;
                case ImageModel.Wsm_CustSummary:
                    mg = Resources.Wsm_CustSummary;
                    break;
                case ImageModel.Wsm_SheetRI:
                    mg = Resources.Wsm_SheetRI;
                    break;
                case ImageModel.Wsm_SheetSO:
                    mg = Resources.Wsm_SheetSO;
                    break;
                case ImageModel.Wsm_Summary:
                    mg = Resources.Wsm_Summary;
                    break;
                case ImageModel.Wsm_CustAmt:
                    mg = Resources.Wsm_CustAmt;
                    break;
                case ImageModel.Wsm_SheetRP:
                    mg = Resources.Wsm_SheetRP;
                    break;
                case ImageModel.Wsm_OperSummary:
                    mg = Resources.Wsm_OperSummary;
                    break;
                #endregion


                #region 供应链单据
                // The Pur_ region holds a single case; further Pur_ enum members, if added, need
                // their own case here or they yield Resources.None.
                case ImageModel.Pur_SheetPI:
                    mg = Resources.Pur_SheetPI;
                    break;
                #endregion
            }
            // Returns whatever mg holds after the switch: the matched resource image, or the
            // initial Resources.None when nothing matched.
            return mg;
        }
    }
}
