/*
 * Moves one shift's locally held POS data (sale flows, operator logs and cashier account records)
 * by reading it, saving it, then deleting the local copy. Each upload method builds its own
 * business object and calls it in that read, save, delete order. Reads and deletes get the negated
 * direct-mode flag, and saves get the flag itself. GetUploadParam only builds a per-table summary
 * of pending upload parameters for display and changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.Bll;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    public class UploadBll
    {
        public UploadBll()
		{
		}

        /// <summary>
        /// 上传销售交易数据
        /// </summary>
        /// <param name="obj">班次号</param>
        /// <returns>成功返回true</returns>
        public bool UploadDataForSale(object obj)
        {
            try
            {
                // Fixed to true, so every read and delete below receives false and the save
                // receives true; changing it flips all three calls together.
                bool isDirect = true;//直连模式
                SaleBillBll bll = new SaleBillBll();
                // A null obj throws here and the catch rethrows it; an empty shift id instead
                // returns true at once with nothing uploaded.
                string shiftid = obj.ToString();
                if (string.IsNullOrEmpty(shiftid))
                {
                    return true;
                }

                // All three tables for the same shift (Flow, FFlow, PFlow) are read before the
                // single SaveSaleData call, so the save receives them together.
                DataTable flow = bll.GetLocalFlow(!isDirect, TableType.Flow, shiftid);
                DataTable fflow = bll.GetLocalFlow(!isDirect, TableType.FFlow, shiftid);
                DataTable pflow = bll.GetLocalFlow(!isDirect, TableType.PFlow, shiftid);
                bll.SaveSaleData(flow, fflow, pflow, isDirect);
                // Runs only after SaveSaleData returns; if the save throws, this delete is skipped
                // and the local rows stay in place.
                bll.DeleteLocalSale(!isDirect, shiftid);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns true both after a full upload and for an empty shift id; failures surface as
            // exceptions, never as false.
            return true;
        }

        /// <summary>
        /// 上传销售操作日志 
        /// </summary>
        /// <param name="obj">班次号</param>
        /// <returns>成功返回true</returns>
        public bool UploadDataForLog(object obj)
        {
            try
            {
                bool isDirect = true;//直连模式
                LogBll bll = new LogBll();
                string shiftid = obj.ToString();
                if (string.IsNullOrEmpty(shiftid))
                {
                    return true;
                }

                // Same order as the sale upload: the operator log is deleted only after
                // SaveOperatorLog returns without throwing.
                DataTable dt = bll.GetOperLog(shiftid, !isDirect);
                bll.SaveOperatorLog(dt, isDirect);
                bll.DeleteOperLog(shiftid, !isDirect);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// 上传收银对账数据
        /// </summary>
        /// <returns>成功返回true</returns>
        public bool UploadDataForCashier(object obj)
        {
            try
            { 
                bool isDirect = true;//直连模式
                AccountBll bll = new AccountBll();

                // obj is ignored here, and GetAccount takes no shift id, so every pending account
                // record read is saved and then deleted in one pass.
                DataTable dtRes = bll.GetAccount(!isDirect);
                bll.SaveAccount(dtRes, isDirect);                
                bll.DeleteAccount(!isDirect);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        #region 获取各表的上传信息
        /// <summary>
        /// 获取各表的上传信息
        /// </summary>
        /// <returns>各表的上传信息</returns>
        public List<UploadParm> GetUploadParam()
        {
            try
            {
                bool isDirect = true;//直连模式
                SaleBillBll bll = new SaleBillBll();
                // Entries are added in a fixed order: sale flow, operation log, cashier account.
                List<UploadParm> LstRes = new List<UploadParm>();                

                //销售明细
                UploadParm tmpSale = new UploadParm();
                tmpSale.DispalyName = "销售流水";
                tmpSale.LstParam = bll.GetUploadParam(TableType.Flow, !isDirect);
                // A null list from GetUploadParam gives a count of 0 instead of throwing; a list
                // of 5 items gives ParamCount 5.
                tmpSale.ParamCount = tmpSale.LstParam != null ? tmpSale.LstParam.Count : 0;
                tmpSale.UploadTableType = TableType.Flow;
                LstRes.Add(tmpSale);

                //销售日志
                UploadParm tmpLog = new UploadParm();
                tmpLog.DispalyName = "销售日志";
                // The log and account entries are also fetched through SaleBillBll, not LogBll or
                // AccountBll.
                tmpLog.LstParam = bll.GetUploadParam(TableType.OperLog, !isDirect);
                tmpLog.ParamCount = tmpLog.LstParam != null ? tmpLog.LstParam.Count : 0;
                tmpLog.UploadTableType = TableType.OperLog;
                LstRes.Add(tmpLog);

                //收银对账
                UploadParm tmpAccount = new UploadParm();
                tmpAccount.DispalyName = "收银对账";
                tmpAccount.LstParam = bll.GetUploadParam(TableType.ClassAccount, !isDirect);
                tmpAccount.ParamCount = tmpAccount.LstParam != null ? tmpAccount.LstParam.Count : 0;
                tmpAccount.UploadTableType = TableType.ClassAccount;
                LstRes.Add(tmpAccount);

                return LstRes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        } 
        #endregion
    }
}
