/*
 * Looks up desks for the logged-in tenant, by card number or by numeric id, and asks MobileDao
 * whether a bill number already exists through its ExistBill and ExistOfflineBill checks. The
 * class holds no fields, so each lookup method builds its own DAO and query and nothing is shared
 * between calls.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push
{
    public class PushMobilebuffDao
    {
        /// <summary>
        /// 取餐号 查桌台
        /// </summary>
        /// <param name="_cardno"></param>
        /// <returns></returns>
        public SQLResult<List<DeskData>> GetTableByCardNo(string _cardno,string sxid="")
        {
            // The desk is matched by name against the card number, with single quotes doubled, and
            // limited to the logged-in tenant and IsAttachOrder "1"; sxid is passed through
            // unchanged.
            var dao = new DeskDao();
            var query = new DeskQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.IsAttachOrder = "1";
            query.Where = $"a.Name='{_cardno?.Replace("'", "''")}'";
            query.sxid = sxid;
            return dao.Select(query, false, false);
        }
        /// <summary>
        /// 桌号查询
        /// </summary>
        /// <param name="_id"></param>
        /// <returns></returns>
        public SQLResult<List<DeskData>> GetTableById(long _id, string sxid = "")
        {
            var dao = new DeskDao();
            var query = new DeskQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.IsAttachOrder = "1";
            // The id is a long, so the filter text holds only digits and perhaps a minus sign; the
            // other criteria are the same as in GetTableByCardNo.
            query.Where = $"a.Id='{_id }'";
            query.sxid = sxid;
            return dao.Select(query, false, false);
        }

        /// <summary>
        /// 手机点单单据--新增
        /// </summary>
        /// <param name="bill"></param>
        public int AddMobileData(Newtonsoft.Json.Linq.JObject bill)
        {
            var saleFlows = bill["SaleFlows"];
            return 0;
        }

        /// <summary>
        /// 取口味信息
        /// </summary>
        /// <param name="_flavorsIds"></param>
        /// <returns></returns>
        public Newtonsoft.Json.Linq.JArray GetFlavorList(string _flavorsIds)
        {
            return null;
        }

        /// <summary>
        /// 取品项
        /// </summary>
        /// <param name="_itemId"></param>
        /// <returns></returns>
        public Newtonsoft.Json.Linq.JObject GetItemById(string _itemId)
        {
            return null;
        }

        /// <summary>
        /// 判断是否是新单子
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public bool IsNewMobileBill(Newtonsoft.Json.Linq.JObject bill)
        {
            var saleFlows = bill["SaleFlows"];
            return true;
        }

        /// <summary>
        /// 获取jo差集（not in）
        /// </summary>
        /// <param name="bill"></param>
        public List<SaleItemData> ContainList(SaleOrderData bill, List<SaleItemData> list, List<PayItemData> paylist)
        {
            return new List<SaleItemData>();
        }

        public bool ExistBill(string _billno)
        {
            // Each call creates a new MobileDao and returns its answer directly, and
            // ExistOfflineBill below follows the same pattern.
            MobileDao dao = new MobileDao();
            return dao.ExistBill(_billno); 
        }

        public bool ExistOfflineBill(string _billno)
        {
            MobileDao dao = new MobileDao();
            return dao.ExistOfflineBill(_billno);
        }
    }
}
