using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 商品寄存/取货: items a customer leaves at the shop after paying (sell_way A) and takes later
    /// (G). Runs on the server only (SqlDal, t_rm_saleflow_jc); the stock moves on an MD sheet of
    /// t_im_sheet_master when one is asked for.
    /// </summary>
    public class SaleJcBll
    {
        public DataTable GetSaleFlowJcData(string branchNo, string flowNo)
        {
            return GConn.ServerDal.GetSaleFlowJcData(branchNo, flowNo);
        }

        public DataTable GetSaleFlowRetData(string branchNo, string flowNo)
        {
            return GConn.ServerDal.GetSaleFlowRetData(branchNo, flowNo);
        }

        public DataTable GetDepItmesData(string branchNo, string flowNo)
        {
            return GConn.ServerDal.GetDepItmesData(branchNo, flowNo);
        }

        public DataTable GetDepFlwosData(string branchNo, string flowNo)
        {
            return GConn.ServerDal.GetDepFlwosData(branchNo, flowNo);
        }

        public DataTable GetCombineSta(string itemNo)
        {
            return GConn.ServerDal.GetCombineSta(itemNo);
        }

        public DataTable Get_t_rm_saleflow_jc_master(string flowNo)
        {
            return GConn.ServerDal.Get_t_rm_saleflow_jc_master(flowNo);
        }

        public DataTable Get_ItemSaleFlow(string flowNo)
        {
            return GConn.ServerDal.Get_ItemSaleFlow(flowNo);
        }

        /// <summary>
        /// Saves the deposited (isPick false) or picked-up (true) lines in one transaction, with an MD
        /// stock sheet when createOO; false when the server refuses them.
        /// </summary>
        public bool SaveDepItemAndChangeStock(List<t_rm_saleflow_jc> jcList, bool isPick, bool createOO)
        {
            try
            {
                string sheetNo = createOO ? CommonBll.GetSheetNo("MD", "t_im_sheet_master", jcList[0].branch_no) : string.Empty;
                if (isPick)
                {
                    GConn.ServerDal.SavePickItemAndChangeStock(jcList, sheetNo, createOO);
                }
                else
                {
                    GConn.ServerDal.SaveDepItemAndChangeStock(jcList, sheetNo, createOO);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                return false;
            }
        }
    }
}
