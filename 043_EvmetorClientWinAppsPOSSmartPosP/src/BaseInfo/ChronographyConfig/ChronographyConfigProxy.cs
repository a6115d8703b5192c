/*
 * Forwards timer (chronography) configuration, item and time-record operations to their DAOs,
 * creating a new DAO on each call. For time-record lookups it builds the SQL WHERE text itself,
 * quoting string values and doubling their single quotes through SqlText. Replacing an item's key
 * data is a two-step path: the item row is updated first, then the time records found under the
 * old key are rewritten to the new key. The original data must therefore still hold the old key
 * values when that second step runs.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.ChronographyConfig;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.ChronographyConfig
{
   public class ChronographyConfigProxy
    {
       /// <summary>
       /// 获取计时器条件
       /// </summary>
        public SQLResult<List<ChronographyConfigData>> Select(ChronographyConfigQuery _query)
        {
            ChronographyConfigDao chronographyConfig = new ChronographyConfigDao();

            return chronographyConfig.Select(_query);
        }
       /// <summary>
       /// 更新单品计时器
       /// </summary>
       public SQLResult<ChronographyItemData> UpdateChronographyItemData(ChronographyItemData chronographyItemData,bool isUpdateItemRecord=false, DateTime? leaveTime = null, DateTime? remindTime =null)
       {
           ChronographyItemDao chronographyItemData1 = new ChronographyItemDao();
           // Optional leaveTime and remindTime are forwarded as given, including null.
           return chronographyItemData1.UpdateChronographyItemData(chronographyItemData,isUpdateItemRecord,leaveTime,remindTime);

       }

       /// <summary>
       /// 更新单品计时器
       /// </summary>
       public SQLResult<ChronographyItemData> UpdateChronographyItemData(ChronographyItemData originData, ChronographyItemData newData)
       {
           ChronographyItemDao chronographyItemData1 = new ChronographyItemDao();
           // The returned SQLResult comes only from the time-record step below, not from this item
           // update.
           chronographyItemData1.Update(newData);
           return UpdateChronographyTimeRecord(originData, newData);
       }


       public SQLResult<ChronographyItemData> UpdateChronographyTimeRecord(ChronographyItemData originData, ChronographyItemData newData)
       {
           // The result wraps the caller's newData object itself, so the records added below also
           // appear on that object.
           SQLResult<ChronographyItemData> sQLResult = new SQLResult<ChronographyItemData>() { Data = newData };
           // Records must exist before items are added to it; an existing list is kept and
           // appended to.
           if (sQLResult.Data.Records == null)
               sQLResult.Data.Records = new List<ChronographyTimeRecord>();
           //同时更新计时器记录
           ChronographyTimeRecordDao chronographyTimeRecordDao = new ChronographyTimeRecordDao();
           ChronographyTimeRecordQuery chronographyTimeRecordQuery = new ChronographyTimeRecordQuery();
           // The old item is located by five key columns, all written as quoted strings. For
           // example, a BillNo of a'b becomes BillNo ='a''b'.
           chronographyTimeRecordQuery.Where = string.Format(" chronographtitemid='{0}' and BillId='{1}' and BillNo ='{2}' and ItemId ='{3}' and RowNo ='{4}'",
               SqlText(originData.ChronographyId),
               SqlText(originData.BillId),
               SqlText(originData.BillNo),
               SqlText(originData.ItemId),
               SqlText(originData.RowNo));
           SQLResult<List<ChronographyTimeRecord>> timeRecords = chronographyTimeRecordDao.Select(chronographyTimeRecordQuery);
           // If nothing matches, newData is returned with its Records list unchanged and no
           // records are written.
           if (timeRecords.Data != null && timeRecords.Data.Count > 0)
           {
               // Each matched record gets the new key values, is added to the result and is saved
               // one at a time.
               foreach (var item in timeRecords.Data)
               {
                   item.ChronographtItemId = newData.ChronographyId;
                   item.BillId = newData.BillId;
                   item.BillNo = newData.BillNo;
                   item.ItemId = newData.ItemId;
                   item.RowNo = newData.RowNo;
                   item.BillId = newData.BillId;
                   sQLResult.Data.Records.Add(item);
                   chronographyTimeRecordDao.Update(item);
               }

           }
           return sQLResult;
       }

       
       /// <summary>
       /// 更新商品单品状态
       /// </summary>
        public SQLResult<List<ChronographyItemData>> UpdateChronographyItemStatus(List<ChronographyItemData> chronographyItemDatas)
       {
           ChronographyItemDao chronographyItemData1 = new ChronographyItemDao();
           return chronographyItemData1.UpdateChronographyItemStatus(chronographyItemDatas);
       }

        /// <summary>
        /// 查询计时记录
        /// </summary>
        public SQLResult<List<ChronographyTimeRecord>> SelectChronographyTimeRecord(string billId, string billNo = null, int? rowNo = null, string timsSpanId = "")
        {
            ChronographyTimeRecordDao chronographyTimeRecordDao = new ChronographyTimeRecordDao();
            ChronographyTimeRecordQuery chronographyTimeRecordQuery = new ChronographyTimeRecordQuery();
            // billid is always filtered; a null billId becomes billid='' through SqlText.
            chronographyTimeRecordQuery.Where = "billid='" + SqlText(billId) + "'";
            if (!string.IsNullOrEmpty(billNo))
            {
                chronographyTimeRecordQuery.Where += " and billno ='" + SqlText(billNo) + "'";
            }

            // rowNo is applied only when timsSpanId is empty; timsSpanId only switches the row
            // filter and its value never enters the query.
            if (string.IsNullOrEmpty(timsSpanId))
            {
                // rowNo is numeric, so it is inserted without quotes.
                if (rowNo != null) { chronographyTimeRecordQuery.Where += string.Format(" and rowno ={0}", rowNo); }
            }
            return chronographyTimeRecordDao.Select(chronographyTimeRecordQuery);
        }


        public SQLResult<List<ChronographyItemData>> SelectChronographyItemRemindData()
        {
            ChronographyItemDao chronographyItemDao = new ChronographyItemDao();
            return chronographyItemDao.SelectChronographyItemRemindData();
        }

        public SQLResult<List<ChronographyTimeRecord>> SelectChronographyTimeRecords(List<ChronographyItemData> chronographyItemDatas)
        {
            ChronographyTimeRecordDao chronographyTimeRecordDao = new ChronographyTimeRecordDao();
            ChronographyTimeRecordQuery chronographyTimeRecordQuery = new ChronographyTimeRecordQuery();
            // An empty list returns a new default SQLResult without querying.
            if (chronographyItemDatas.Count <= 0)
                return new SQLResult<List<ChronographyTimeRecord>>();
            var sql = new System.Text.StringBuilder();
            // The first group is written without OR so the clause does not start with one. For two
            // items the result is (billid='A' … rowno =1) OR (billid='B' … rowno =2).
            sql.Append(string.Format(" (billid='{0}' and billno ='{1}'  and rowno ={2}) ", SqlText(chronographyItemDatas[0].BillId), SqlText(chronographyItemDatas[0].BillNo), chronographyItemDatas[0].RowNo));
            for (int j = 1; j < chronographyItemDatas.Count; j++)
            {
                sql.Append(string.Format(" OR (billid='{0}' and billno ='{1}'  and rowno ={2}) ", SqlText(chronographyItemDatas[j].BillId), SqlText(chronographyItemDatas[j].BillNo), chronographyItemDatas[j].RowNo));
            }
            chronographyTimeRecordQuery.Where = sql.ToString();
            return chronographyTimeRecordDao.Select(chronographyTimeRecordQuery);
        }

        /// <summary>
        /// 判断商品是否启用计时器
        /// </summary>
        public SQLResult<bool> IsChronographyItem(long itemId)
        {
            ChronographyConfigDao chronographyConfig = new ChronographyConfigDao();
            // Single-item form; the list overload below sends every id to the DAO in one call.
            return chronographyConfig.ItemIsChronography(itemId);
        }
        /// <summary>
        /// 判断商品是否启用计时器
        /// </summary>
        public SQLResult<bool> IsChronographyItem(List<long> itemIdList)
        {
            ChronographyConfigDao chronographyConfig = new ChronographyConfigDao();
            return chronographyConfig.ItemIsChronography(itemIdList);
        }

        private static string SqlText(object value)
        {
            // Null becomes an empty string; otherwise ToString is used and each ' is doubled, so
            // a'b becomes a''b, which can sit safely inside the quoted literals built above.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
            
    }

}
