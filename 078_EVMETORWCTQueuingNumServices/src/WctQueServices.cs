using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using BranchProxy = EVMETOR.Middleware.ServiceProxy;

namespace EVMETOR.WCTQueuingNumServices
{
    /// <summary>
    /// 排队取号的门店服务：开台选择的营销员、点菜员，为排队号开台，微餐厅3门店号
    /// </summary>
    public class WctQueServices
    {
        public static WctQueServices Current
        {
            get
            {
                if (Singleton<WctQueServices>.Instance == null)
                {
                    Singleton<WctQueServices>.Instance = new WctQueServices();
                }
                return Singleton<WctQueServices>.Instance;
            }
        }

        /// <summary>
        /// 营销员
        /// </summary>
        public List<OperatorModel> GetMarks()
        {
            return BranchProxy.Create<IDiningTableService>().GetMarks().ToList();
        }

        /// <summary>
        /// 点菜员
        /// </summary>
        public List<OperatorModel> GetWaiters()
        {
            return BranchProxy.Create<IDiningTableService>().GetWaiters().ToList();
        }

        /// <summary>
        /// 为排队号开台：开台成功后，今天这个排队号(未过号、未开台)记为已开台('3')
        /// </summary>
        public bool OpenTable(OrderTempTableModel orderTempTable, string goodsNo, string mobile, ref DiningTableModel tableModel, ref string msgError)
        {
            try
            {
                if (!BranchProxy.Create<IOrderTempService>().OpenTable(orderTempTable, false, ref tableModel, ref msgError))
                {
                    return false;
                }

                using (PGSqlHelper helper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
                {
                    helper.ExecuteNonQuery(@"update t_bt_wct_queuing_num set ch_state = '3', dt_update = @now
                        where ch_getfoodno = @goodsno and coalesce(ch_mobile, '') = @mobile and ch_state in ('0', '1') and dt_operdate >= @today",
                        CommandType.Text,
                        helper.CreateParameter("@now", DateTime.Now),
                        helper.CreateParameter("@goodsno", goodsNo ?? ""),
                        helper.CreateParameter("@mobile", mobile ?? ""),
                        helper.CreateParameter("@today", DateTime.Today));
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerHelper.LogInfo("排队开台异常：" + ex);
                msgError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 微餐厅3门店号(总部登记)
        /// </summary>
        public string GetWct3ShopId()
        {
            string franchiseesNo;
            return BranchProxy.Create<ISystemInfoService>(ClientConfig.Current.ServerAddress).GetWCT3ShopID(ClientConfig.Current.BranchNo, out franchiseesNo);
        }
    }
}
