/*
 * Loads the unfinished make-out records from MakeOutProxy (passing true as its second argument)
 * and groups them into one OrderOutData per distinct bill number. Each OrderOutData keeps its
 * bill's records in the order they were fetched. For example, records A1, B1, A2 on bills A, B, A
 * become two orders: A with [A1, A2] and B with [B1].
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.OrderOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.OrderOut
{
    public class OrderOutProxy
    {
        private MakeOutProxy _makeOutProxy = new MakeOutProxy();
        
        public List<OrderOutData> GetOrderOutDataList(MakeOutSetData makeOutSetData)
        {
            List<OrderOutData> result = new List<OrderOutData>();
            // A null result or null Data both fall back to an empty list, so the method then
            // returns an empty list instead of throwing.
            List<BaseOutData> makeOutDataList = _makeOutProxy.SelectNoFinihDataList(makeOutSetData, true)?.Data;
            if (makeOutDataList == null)
            {
                makeOutDataList = new List<BaseOutData>();
            }
            Dictionary<string, List<BaseOutData>> dict = new Dictionary<string, List<BaseOutData>>();
            foreach (BaseOutData _makeData in makeOutDataList)
            {
                // The first record seen for a bill number creates its list, and later records with
                // the same bill number are appended to it.
                if (dict.Keys.Contains(_makeData.BillNo))
                {
                    dict[_makeData.BillNo].Add(_makeData);
                }
                else
                {
                    dict.Add(_makeData.BillNo, new List<BaseOutData>() { _makeData });
                }
            }
            // Each dictionary entry becomes exactly one OrderOutData that reuses the grouped list
            // as its dish list.
            foreach (var item in dict)
            {
                OrderOutData orderOutData = new OrderOutData()
                {
                    BillNo = item.Key,
                    DishOutDataList = item.Value
                };
                result.Add(orderOutData);
            }
            return result;
        }
    }
}
