/*
 * Stores pushed promotion item records in the local promotion items table and deletes them by Id.
 * AddPromotionItems builds a table with CreatePromotionitemsTable and saves it in one
 * WithSqliteTrans transaction, and DeletePromotionItems removes each record through DeleteDataById
 * in one transaction. Both log a failure through errorLog and rethrow it, so one bad record stops
 * the whole batch. CreatePromotionitemsTable normalises dates, time windows and prices from
 * loosely typed JSON before the rows are saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push
{
    public class PushPromotionItembuffDao : PushBasebuffDao
    {
        /// <summary>
        /// 推送促销品项到这里
        /// </summary>
        /// <param name="items"></param>
        public void AddPromotionItems(List<JObject> items)
        {
            try
            {
                WithSqliteTrans(_trans =>
                {
                    // 插入数据
                    ComEntityBase.SaveTable(CreatePromotionitemsTable(items, _trans), _trans);
                });
            }
            catch (Exception _ex)
            {
                errorLog(_ex);
                throw _ex;
            }
        }

        /// <summary>
        /// Only the Id of each record is read, and every id is deleted inside the same transaction.
        /// </summary>
        public void DeletePromotionItems(List<JObject> list)
        {
            try
            {
                WithSqliteTrans(_trans =>
                {
                    foreach (JObject _obj in list)
                    {
                        // 删除本地品项
                        DeleteDataById("PromotionItems", _obj["Id"].ToString(), _trans);
                    }
                });
            }
            catch (Exception _ex)
            {
                errorLog(_ex);
                throw _ex;
            }
        }

        private DataTable CreatePromotionitemsTable(List<JObject> jarr, NpgsqlTransaction trans)
        {
            // An empty list returns the bare structure, so the save adds nothing.
            DataTable tableStruct = ComEntityBase.GetTableStruct("Promotionitems", trans);
            if (jarr.Count() <= 0)
            {
                return tableStruct;
            }
            foreach (JObject jo in jarr)
            {
                DataRow dr = tableStruct.NewRow();
                dr.SetValue("Id", jo["Id"].ToString());
                dr.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
                dr.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
                dr.SetValue("ProId", jo["ProId"].ToString());
                dr.SetValue("SheetNo", jo["SheetNo"].ToString());
                dr.SetValue("ModeType", jo["ModeType"].ToString());
                // BeginDate and EndDate are parsed as DateTime and rewritten as yyyy-MM-dd
                // HH:mm:ss; a missing or empty value is stored as an empty string.
                string beginTime = "";
	            if(jo["BeginDate"] != null && !String.IsNullOrEmpty(jo["BeginDate"].ToString()))

	            {
		            DateTime dt = jo["BeginDate"].ToObject<DateTime>();
		            beginTime = dt.ToString("yyyy-MM-dd HH:mm:ss");
	            }
	            dr.SetValue("BeginDate", beginTime);
                string endTime = "";
	            if(jo["EndDate"] != null && !String.IsNullOrEmpty(jo["EndDate"].ToString()))
	            {
		            endTime = jo["EndDate"].ToObject<DateTime>().ToString("yyyy-MM-dd HH:mm:ss");;
	            }
	            dr.SetValue("EndDate", endTime);
                string Ibegintime = "";
	            // A BeginTime of 0 counts as no start time. For example, BeginTime 0900 with
	            // EndTime 1800 sets both columns, BeginTime 0 with EndTime 1800 sets neither, and
	            // a missing BeginTime also leaves both unset.
	            if(jo["BeginTime"]!=null && !String.IsNullOrEmpty(jo["BeginTime"].ToString()) && jo["BeginTime"].ToString()!="0")
		            Ibegintime = jo["BeginTime"].ToString();
	            if(!String.IsNullOrEmpty(Ibegintime))
	            {
		            dr.SetValue("BeginTime", Ibegintime);
	            }
	
	            string Iendtime = "";
	            // The column write below is gated on Ibegintime, not on Iendtime, so EndTime is
	            // written only together with a start time and may be written as an empty string.
	            if (jo["EndTime"] != null && !String.IsNullOrEmpty(jo["EndTime"].ToString())
                    && (jo["BeginTime"] == null || jo["BeginTime"].ToString() != "0"))
	            {
		            Iendtime = jo["EndTime"].ToString();
	            }
	            if (!String.IsNullOrEmpty(Ibegintime))
	            {
		            dr.SetValue("EndTime", Iendtime);
	            }
	            // Week, ItemId, MemberCategoryId, CategoryId, ScopeType and SpecId are read with
	            // ToString, so a missing key throws on null and aborts the batch.
	            dr.SetValue("Week", jo["Week"].ToString());
                dr.SetValue("ItemId", jo["ItemId"].ToString());
                dr.SetValue("MemberCategoryId", jo["MemberCategoryId"].ToString());
                // Prices and the discount default to 0, and decimal.TryParse also leaves 0 when
                // the text is not a number; for example, OrignalPrice abc is stored as 0.
                decimal OrignalPrice  =0;
                if(jo["OrignalPrice"] != null && !String.IsNullOrEmpty(jo["OrignalPrice"].ToString()))
                {
                    decimal.TryParse(jo["OrignalPrice"].ToString(), out OrignalPrice);
                }
            dr.SetValue("OrignalPrice", OrignalPrice);
            decimal SpecialPrice  =0;
            if(jo["SpecialPrice"] != null && !String.IsNullOrEmpty(jo["SpecialPrice"].ToString()))
            {
               decimal.TryParse(jo["SpecialPrice"].ToString(), out SpecialPrice);
            }
            dr.SetValue("SpecialPrice", SpecialPrice);
            decimal Discount  =0;
            if(jo["Discount"] != null && !String.IsNullOrEmpty(jo["Discount"].ToString()))
            {
                decimal.TryParse(jo["Discount"].ToString(), out Discount);
            }
            dr.SetValue("Discount", Discount);
                dr.SetValue("CategoryId", jo["CategoryId"].ToString());
                dr.SetValue("ScopeType", jo["ScopeType"].ToString());
                // These numeric fields go through the base class converters instead of ToString.
                dr.SetValue("FullReductionType", ConvertJTokenToShort(jo["FullReductionType"]));
                dr.SetValue("FullAmount", ConvertJTokenToDecimal(jo["FullAmount"]));
                dr.SetValue("ReduceAmount", ConvertJTokenToDecimal(jo["ReduceAmount"]));
                dr.SetValue("IsMultiple", ConvertJTokenToShort(jo["IsMultiple"]));
                dr.SetValue("ApplyType", ConvertJTokenToShort(jo["ApplyType"]));
                dr.SetValue("SpecId", jo["SpecId"].ToString());
                tableStruct.Rows.Add(dr);
            }
            return tableStruct;
        }
    }
}
