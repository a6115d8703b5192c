/*
 * Turns an ImageModel value into an Image taken from the project's Properties.Resources. The only
 * method, GetMainImg, starts its result at Resources.None, replaces it in the one case that
 * matches the argument, and returns it. A value with no case therefore comes back as the None
 * image instead of raising an error. The class keeps no fields, so calls need no setup and no
 * particular order. The #region blocks only fold cases in the editor and change neither matching
 * nor the result.
 */
using System.Drawing;

namespace EVMETOR.Renbenor.Client.FormBase
{
    /// <summary>
    /// 维护项目所有图片导图标类
    /// </summary>
    public static class ImageManage
    {
        /// <summary>     
        /// 名称
        /// </summary>
        public static Image GetMainImg(ImageModel name)
        {
            // This is the fallback result for any ImageModel value that no case below names, for
            // example a member added to the enum without a case here, or an integer cast into the
            // enum that matches no member.
            Image img = global::EVMETOR.Renbenor.Client.Properties.Resources.None;

            // Each case assigns img and then breaks, with no fall-through, so one resource is
            // chosen per call. C# rejects two case labels for the same value, so a duplicate
            // mapping fails to compile rather than hiding an earlier one. In every case but
            // Refresh, the resource property has the same name as the enum member, so a new entry
            // normally follows that pattern.
            switch (name)
            {
                #region 系统图标

                case ImageModel.Refresh:
                    // This is the one mapping whose resource name differs from the member name:
                    // the enum uses Refresh and the resource is lowercase refresh. Renaming either
                    // side needs a matching change here.
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.refresh;
                    break;
                #endregion

                #region 配送模块

                // Only prefixed Dcm members are mapped, and no case names a bare Dcm value. By
                // contrast, the Fim, Mivotor, Stm, Sys, Vip and Wsm groups each open with a case
                // for the bare prefix.
                case ImageModel.Dcm_SheetAP:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Dcm_SheetAP;
                    break;
                case ImageModel.Dcm_SheetDI:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Dcm_SheetDI;
                    break;
                case ImageModel.Dcm_SheetDO:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Dcm_SheetDO;
                    break;
                case ImageModel.Dcm_SheetDy:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Dcm_SheetDy;
                    break;
                case ImageModel.Dcm_ApproveBranch:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Dcm_ApproveBranch;
                    break;
                case ImageModel.Dcm_BranchAddRpt:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Dcm_BranchAddRpt;
                    break;
                case ImageModel.Dcm_DRpt:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Dcm_DRpt;
                    break;

                #endregion

                #region 财务模块

                case ImageModel.Fim:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Fim;
                    break;
                case ImageModel.Fim_AOSummary:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Fim_AOSummary;
                    break;
                case ImageModel.Fim_SheetAO:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Fim_SheetAO;
                    break;

                #endregion

                #region 零售模块

                // Retail module icons. The Tic sale and return icons also carry the Mivotor prefix,
                // but they are mapped in the unnamed section near the end.
                case ImageModel.Mivotor:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor;
                    break;
                case ImageModel.Mivotor_OperAcount:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_OperAcount;
                    break;
                case ImageModel.Mivotor_PosSale:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_PosSale;
                    break;
                case ImageModel.Mivotor_SetUp:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_SetUp;
                    break;
                case ImageModel.Mivotor_Saleflow:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_Saleflow;
                    break;
                case ImageModel.Mivotor_SalerSummary:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_SalerSummary;
                    break;
                case ImageModel.Mivotor_SaleSummary:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_SaleSummary;
                    break;
                case ImageModel.Mivotor_PrintSet:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_PrintSet;
                    break;
                case ImageModel.Mivotor_DeviceSet:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_DeviceSet;
                    break;
                case ImageModel.Mivotor_SaleSumTime:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_SaleSumTime;
                    break;

                #endregion

                #region 实销模块

                // Cases within a group are in no alphabetical order; for example, Stm_SheetPD
                // comes after Stm_ExcepStockRpt. Matching does not depend on order, so a new case
                // can go anywhere in the switch.
                case ImageModel.Stm:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Stm;
                    break;
                case ImageModel.Stm_PDInit:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Stm_PDInit;
                    break;
                case ImageModel.Stm_SheetCR:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Stm_SheetCR;
                    break;
                case ImageModel.Stm_SheetOO:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Stm_SheetOO;
                    break;
                case ImageModel.Stm_PDRpt:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Stm_PDRpt;
                    break;
                case ImageModel.Stm_StockRpt:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Stm_StockRpt;
                    break;
                case ImageModel.Stm_OtherStockRpt:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Stm_OtherStockRpt;
                    break;
                case ImageModel.Stm_ExcepStockRpt:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Stm_ExcepStockRpt;
                    break;
                case ImageModel.Stm_SheetPD:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Stm_SheetPD;
                    break;
                case ImageModel.Stm_TranStock:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Stm_TranStock;
                    break;

                #endregion

                #region 系统模块

                case ImageModel.Sys:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Sys;
                    break;
                case ImageModel.Sys_Notice:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Sys_Notice;
                    break;
                case ImageModel.Sys_OperLog:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Sys_OperLog;
                    break;

                #endregion

                #region 会员模块

                // Each Vip member maps to a resource property of identical spelling, such as
                // Vip_GiftRalvibex. The link is made through a compiled property name, so renaming
                // the resource without updating this line stops the build instead of failing at
                // run time.
                case ImageModel.Vip:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Vip;
                    break;
                case ImageModel.Vip_BaseInfo:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Vip_BaseInfo;
                    break;
                case ImageModel.Vip_ChangeCard:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Vip_ChangeCard;
                    break;
                case ImageModel.Vip_GiftRalvibex:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Vip_GiftRalvibex;
                    break;
                case ImageModel.Vip_GiftInfo:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Vip_GiftInfo;
                    break;
                case ImageModel.Vip_SaveAmtAdd:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Vip_SaveAmtAdd;
                    break;
                case ImageModel.Vip_SaveProjectAdd:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Vip_SaveProjectAdd;
                    break;
                case ImageModel.Vip_JfToSav:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Vip_JfToSav;
                    break;
                case ImageModel.Vip_JfAdd:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Vip_JfAdd;
                    break;
                case ImageModel.Vip_SaleRpt:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Vip_SaleRpt;
                    break;

                #endregion

                #region 批发模块

                // Wsm_Summary, Wsm_CustSummary and Wsm_OperSummary are separate members with
                // separate resources. Each needs its own case, because the switch matches whole
                // enum values and never prefixes or parts of names.
                case ImageModel.Wsm:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Wsm;
                    break;
                case ImageModel.Wsm_CustInfo:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Wsm_CustInfo;
                    break;
                case ImageModel.Wsm_CustSummary:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Wsm_CustSummary;
                    break;
                case ImageModel.Wsm_SheetRI:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Wsm_SheetRI;
                    break;
                case ImageModel.Wsm_SheetSO:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Wsm_SheetSO;
                    break;
                case ImageModel.Wsm_Summary:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Wsm_Summary;
                    break;
                case ImageModel.Wsm_CustAmt:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Wsm_CustAmt;
                    break;
                case ImageModel.Wsm_SheetRP:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Wsm_SheetRP;
                    break;
                case ImageModel.Wsm_OperSummary:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Wsm_OperSummary;
                    break;

                #endregion

                #region 采购模块

                // Pur_SheetPI is the only mapping in its group and there is no bare Pur case, so
                // any other value carrying that prefix gets the None image.
                case ImageModel.Pur_SheetPI:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Pur_SheetPI;
                    break;

                #endregion

                #region

                // These two retail icons sit in their own unnamed region. When searching for an
                // Mivotor mapping, look here as well as in the retail section.
                case ImageModel.Mivotor_TicSale:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_TicSale;
                    break;
                case ImageModel.Mivotor_TicRet:
                    img = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_TicRet;
                    break;
                #endregion 
                // The explicit default only marks the fallback path. It assigns nothing, since img
                // already holds Resources.None when no case matches.
                default:
                    break;
            }
            // The switch raises no error for an unmapped value. Such a value is not reported and
            // simply yields the None image, so a missing case shows up only as the wrong picture.
            return img;
        }


    }


}
