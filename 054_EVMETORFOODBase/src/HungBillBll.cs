/*
 * Wraps held-bill (挂单) storage in GConn.LocalDal, and every method here reads or writes only the
 * local store, whatever the server connection state. Most methods pass the data layer's result
 * through unchanged. CheckHungBill and InsertHungBill turn the returned count into true when it is
 * above zero. The GetHungBill(sheetNo) overload copies the first returned row into a
 * t_rm_hungbill.
 */
using System.Data;
using System.Collections.Generic;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 挂单类
    /// </summary>
    public class HungBillBll
    {
        /// <summary>
        /// 统计挂单数
        /// </summary>
        /// <returns></returns>
        public int CheckOperIdHungFlow(string operId)
        {
            return GConn.LocalDal.CheckOperIdHungFlow(operId);
        }

        /// <summary>
        /// 获取最大批次
        /// </summary>
        /// <returns></returns>
        public string GetMaxHungBillFlow()
        {
            return GConn.LocalDal.GetMaxHungBillFlow();
        }

        /// <summary>
        /// 检查已挂单号是否重复存在
        /// </summary>
        /// <returns></returns>
        public bool CheckHungBill(string flowNo)
        {
            // A count of 1 or more means the flow number is already held; 0 gives false.
            return GConn.LocalDal.CheckHungBill(flowNo) > 0;
        }

        /// <summary>
        /// 挂单
        /// </summary>
        /// <returns></returns>
        public bool InsertHungBill(List<t_rm_saleflow> saleFlow, t_rm_hungbill hungbillInfo)
        {
            // The sale rows and the header go to the local store in one call; the result is true
            // only when it reports at least one affected row.
            return GConn.LocalDal.InsertHungBill(saleFlow, hungbillInfo) > 0;
        }

        /// <summary>
        /// 获取挂单列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetHungBill()
        {
            return GConn.LocalDal.GetHungBill();
        }

        /// <summary>
        /// 根据批次号获取会员单据数据
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public t_rm_hungbill GetHungBill(string sheetNo)
        {
            // If the sheet number matches several rows, only the first is used; with no rows the
            // method returns null, so callers must check before reading fields.
            DataTable hungBillDataTable = GConn.LocalDal.GetHungBillBySheetNo(sheetNo);
            t_rm_hungbill hungBillInfo = null;
            if (hungBillDataTable.Rows.Count > 0)
            {
                DataRow row = hungBillDataTable.Rows[0];
                hungBillInfo = new t_rm_hungbill();
                hungBillInfo.flow_no = SIString.TryStr(row["flow_no"]);

                hungBillInfo.sale_man = SIString.TryStr(row["sale_man"]);
                hungBillInfo.vip_saleway = SIString.TryStr(row["vip_saleway"]);
                hungBillInfo.vip_cardid = SIString.TryStr(row["vip_cardid"]);
                hungBillInfo.vip_mode = SIString.TryStr(row["vip_mode"]);
                hungBillInfo.vip_sex = SIString.TryStr(row["vip_sex"]);
                hungBillInfo.vip_level = SIString.TryStr(row["vip_level"]);
                hungBillInfo.vip_levelCode = SIString.TryStr(row["vip_levelCode"]);
                hungBillInfo.vip_birthday = SIString.TryStr(row["vip_birthday"]);
                hungBillInfo.vip_discountflag = SIString.TryStr(row["vip_discountflag"]);
                hungBillInfo.vip_mobile = SIString.TryStr(row["vip_mobile"]);
                hungBillInfo.vip_name = SIString.TryStr(row["vip_name"]);
                // vip_point is the only numeric field and goes through SIString.TryInt; every
                // other field goes through TryStr.
                hungBillInfo.vip_point = SIString.TryInt(row["vip_point"]);
            }
            return hungBillInfo;
        }

        /// <summary>
        /// Returns the sale rows of a held bill as the raw local table, without mapping them to
        /// entities.
        /// </summary>
        public DataTable GetHungBillSaleRow(string strFlowNo)
        {
            return GConn.LocalDal.GetHungBillSaleRow(strFlowNo);
        }

        /// <summary>
        /// 根据批次号删除挂单
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <returns></returns>
        public int DelHungBill(string strFlowNo)
        {
            // Returns the local store's result for the delete unchanged.
            return GConn.LocalDal.DelHungBill(strFlowNo);
        }

        /// <summary>
        /// 取挂单数
        /// </summary>
        /// <returns></returns>
        public int GetHungBillCount()
        {           
            return GConn.LocalDal.GetHungBillCount();
        }
    }
}
