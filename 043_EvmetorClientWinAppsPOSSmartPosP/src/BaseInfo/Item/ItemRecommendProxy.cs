/*
 * Hands an item-recommendation query to a new ItemRecommendDao and returns its result unchanged.
 */
using System.Collections.Generic;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item
{
    public class ItemRecommendProxy 
    {
        public ItemRecommendProxy()
        { }

        public SQLResult<List<ItemRecommendData>> Select(ItemRecommendQuery _query)
        {
            return new ItemRecommendDao().Select(_query);
        }
    }
}
