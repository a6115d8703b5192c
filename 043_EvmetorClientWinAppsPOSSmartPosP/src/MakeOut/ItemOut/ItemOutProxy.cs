/*
 * Sorts the unfinished out records returned by MakeOutProxy.SelectNoFinihDataList into an
 * ItemOutData: each record goes to one time-out bucket, one add-vegetables bucket, or a group
 * sharing its bill number, and each group becomes one OrderItemData.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.ItemOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.ItemOut
{
    public class ItemOutProxy
    {
        /// <summary>
        /// Created with each ItemOutProxy and used only for the unfinished-records query.
        /// </summary>
        private MakeOutProxy _makeOutProxy = new MakeOutProxy();
        public ItemOutData GetItemOutDataList(MakeOutSetData makeOutSetData)
        {
            // A failed or empty query yields an empty list, so the method still returns an
            // ItemOutData with empty buckets.
            List<BaseOutData> dishOutDataList = _makeOutProxy.SelectNoFinihDataList(makeOutSetData, true)?.Data;
            if (dishOutDataList == null)
            {
                dishOutDataList = new List<BaseOutData>();
            }
            List<BaseOutData> lstTimeOutDataList = new List<BaseOutData>();
            List<BaseOutData> lstAddVegetableData = new List<BaseOutData>();
            List<OrderItemData> lstOrderItem = new List<OrderItemData>();
            Dictionary<string, List<BaseOutData>> dictBillNoToDataList = new Dictionary<string, List<BaseOutData>>();
            foreach (BaseOutData item in dishOutDataList)
            {
                // The checks run in order, so a record flagged both time-out and add-vegetables
                // lands only in the time-out bucket, and neither kind is grouped by bill.
                if (item.IsTimeOut)
                {
                    lstTimeOutDataList.Add(item);
                }
                else if (item.IsAddVegetables)
                {
                    lstAddVegetableData.Add(item);
                }
                else if (dictBillNoToDataList.Keys.Contains(((DishOutData)item).BillNo))
                {
                    dictBillNoToDataList[((DishOutData)item).BillNo].Add(item);
                }
                else
                {
                    dictBillNoToDataList.Add(((DishOutData)item).BillNo, new List<BaseOutData>() { item });
                }
            }
            foreach (List<BaseOutData> list in dictBillNoToDataList.Values)
            {
                // Example: records A (time-out), B (bill 1), C (bill 2) and D (bill 1) give
                // TimeOutData [A] and the groups [B, D] and [C].
                OrderItemData oid = new OrderItemData() { DishOutDataList = list };
                lstOrderItem.Add(oid);
            }
            ItemOutData itemOutData = new ItemOutData()
            {
                TimeOutData = new OrderItemData(),
                AddVegetablesData = new OrderItemData(),
                OrderItemDatas = new List<OrderItemData>()
            };
            itemOutData.TimeOutData.DishOutDataList.AddRange(lstTimeOutDataList);
            itemOutData.AddVegetablesData.DishOutDataList.AddRange(lstAddVegetableData);
            itemOutData.OrderItemDatas = lstOrderItem;
            return itemOutData;
        }
    }
}
