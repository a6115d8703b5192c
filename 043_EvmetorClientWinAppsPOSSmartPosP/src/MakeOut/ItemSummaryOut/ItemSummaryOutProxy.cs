/*
 * Builds the kitchen-print summary tree of category, subcategory and item, where each item carries
 * the unfinished dish-out records it covers. It also copies check marks from an earlier tree onto
 * a new one. GetItemSummaryOutData drives the work: it reads categories, unfinished records, the
 * items those records name and the recommend links through the DAO fields and MakeOutProxy. It
 * then copies the categories into summary types by JSON round-trip and attaches records by item
 * id. Last, it calls AddTemporaryData and then AddPositionData to file records that match no
 * loaded item, overwriting their ItemId with negative counter values. SetCheckData takes a
 * previous tree and a freshly built one and copies check marks by item id and by record FlowId.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.ItemSummaryOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.ItemSummaryOut;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.ItemSummaryOut
{
    /// <summary>
    /// 厨打汇总
    /// </summary>
    public class ItemSummaryOutProxy
    {
        /// <summary>
        /// Each instance creates its own data access objects and its own MakeOutProxy.
        /// </summary>
        private CategoryDao _categoryDao = new CategoryDao();

        private ItemDao _itemDao = new ItemDao();

        private ItemRecommendDao _itemRecommendDao = new ItemRecommendDao();

        private MakeOutProxy _makeOutProxy = new MakeOutProxy();

        /// <summary>
        /// 获取厨打汇总信息
        /// </summary>
        /// <returns></returns>
        public List<ItemSummaryOutData> GetItemSummaryOutData(MakeOutSetData makeOutSetData)
        {
            // Starts empty, and whatever it holds when an exception is caught is returned, so a
            // failure before the tree is built yields an empty list.
            List<ItemSummaryOutData> itemSummaryOutDatas = new List<ItemSummaryOutData>();
            try
            {
                List<CategoryData> categoryDatas = this.GetCategoryList()?.Data ?? new List<CategoryData>();
                // Categories with id -1 or type 5 are dropped, so no stored category shares the id
                // -1 that AddTemporaryData gives its own category.
                categoryDatas.RemoveAll(x => x.CategoryId == -1 || x.CategoryType == 5);

                // Only unfinished records for the given settings are summarized; a null result
                // makes the Select on the next line throw, and the catch then returns the empty
                // list.
                List<BaseOutData> dishOutDataList = this._makeOutProxy.SelectNoFinihDataList(makeOutSetData, true)?.Data;
                List<long> itemIds = dishOutDataList.Select(x => ((DishOutData)x).ItemId).ToList();
                // Records whose ItemId matches no loaded item are not attached in the loop below;
                // AddTemporaryData files those with ItemId -1 and AddPositionData files some of
                // the rest.
                List<ItemData> itemDatas = GetItemList(itemIds)?.Data ?? new List<ItemData>();

                List<ItemRecommendData> recommendDatas = GetItemRecommendList()?.Data ?? new List<ItemRecommendData>();
                List<long> recommendIds = new List<long>();
                // Collects the item ids linked to every type-4 category through the recommend
                // table; an item linked twice appears twice, which the Contains check below
                // tolerates.
                foreach (CategoryData item in categoryDatas)
                {
                    if (item.CategoryType == 4)//如果是特色包
                    {
                        recommendIds.AddRange(recommendDatas.Where(x => x.CategoryId == item.CategoryId).Select(x => x.ItemId));
                    }
                }
                // Items linked this way are moved to the category and subcategory of their first
                // recommend record, searched over all recommend records and not only type-4 ones,
                // so they are filed under that subcategory instead of their own.
                itemDatas.ForEach(item =>
                {
                    if (recommendIds.Contains(item.ItemId))
                    {
                        List<ItemRecommendData> tempItemRecommendDatas = recommendDatas.Where(x => x.ItemId == item.ItemId).ToList();
                        if (tempItemRecommendDatas.Count > 0)
                        {
                            item.CategoryId = tempItemRecommendDatas[0].CategoryId;
                            item.SubdId = tempItemRecommendDatas[0].SubdId;
                        }
                    }
                });

                if (categoryDatas != null)
                {
                    // The JSON round-trip copies each category into the summary type, carrying
                    // over same-named fields such as Subds, so the summary objects are new and
                    // changing them leaves categoryDatas untouched.
                    itemSummaryOutDatas = JsonConvert.DeserializeObject<List<ItemSummaryOutData>>(JsonConvert.SerializeObject(categoryDatas));
                    foreach (var item in itemSummaryOutDatas)
                    {
                        item.Subds = item.Subds ?? new List<SubdData>();
                        List<ItemSummaryOutSubdData> itemSummaryOutSubdDatas = JsonConvert.DeserializeObject<List<ItemSummaryOutSubdData>>(JsonConvert.SerializeObject(item.Subds));
                        foreach (ItemSummaryOutSubdData subd in itemSummaryOutSubdDatas)
                        {
                            // Each subcategory takes the items whose possibly reassigned SubdId
                            // matches; the items are JSON-copied again, so an item filed under two
                            // subcategories yields two separate summary objects.
                            var tempitemDatas = itemDatas?.Where(x => x.SubdId == subd.SubdId).ToList() ?? null;
                            if (tempitemDatas == null)
                            {
                                tempitemDatas = new List<ItemData>();
                            }
                            List<ItemSummaryOutItemData> itemSummaryOutItemDatas = JsonConvert.DeserializeObject<List<ItemSummaryOutItemData>>(JsonConvert.SerializeObject(tempitemDatas));
                            foreach (ItemSummaryOutItemData itemData in itemSummaryOutItemDatas)
                            {
                                // Items flagged Y as temporary have the [临] marker stripped from
                                // the displayed name.
                                if (itemData.IsTemporaryDishes == "Y")
                                {
                                    itemData.ItemName = itemData.ItemName.Replace("[临]","");
                                }

                                var tempdishOutDataList = dishOutDataList?.Where(x => ((DishOutData)x).ItemId == itemData.ItemId).ToList() ?? null;
                                if (tempdishOutDataList == null)
                                {
                                    tempdishOutDataList = new List<BaseOutData>();
                                }
                                // The records added are the same objects held in dishOutDataList,
                                // not copies; AddPositionData looks them up to skip records
                                // already filed, and SetCheckData sets marks on these objects.
                                itemData.DishOutDataList.AddRange(tempdishOutDataList);

                                // An item with no unfinished record is left out, so subcategories
                                // and categories may end up empty but are still returned.
                                if (itemData.DishOutDataList.Count > 0)
                                {
                                    subd.ItemDataList.Add(itemData);
                                }

                            }
                        }
                        item.SubdDataList = itemSummaryOutSubdDatas;
                    }
                }
                //没有分类返回的有菜品时不展示，已经group不考虑
                if (categoryDatas != null)
                {
                    // AddTemporaryData must run before AddPositionData: it files the ItemId -1
                    // records and rewrites their ids, and AddPositionData skips any record already
                    // filed.
                    this.AddTemporaryData(itemSummaryOutDatas, dishOutDataList);
                }
                if (categoryDatas != null)
                {
                    this.AddPositionData(itemSummaryOutDatas, dishOutDataList);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"[获取厨打汇总失败]:{ex}", GLogEnum.Error);
            }
            return itemSummaryOutDatas;
        }

        /// <summary>
        /// 加载临时菜，临时分类信息
        /// </summary>
        private void AddTemporaryData(List<ItemSummaryOutData> itemSummaryOutDatas, List<BaseOutData> dishOutDataList)
        {
            // The category and its single subcategory are appended at the end even when no record
            // has ItemId -1, leaving an empty 临时菜 branch.
            int categoryId = -1;
            int subdId = -1;
            var tempCategory = new ItemSummaryOutData { CategoryId = categoryId, CategoryName = "临时菜" };
            var tempSubdData = new ItemSummaryOutSubdData { SubdName = "临时菜", SubdId = subdId };
            tempCategory.SubdDataList.Add(tempSubdData);
            itemSummaryOutDatas.Insert(itemSummaryOutDatas.Count, tempCategory);

            // Dishes with ItemId -1 are grouped by dish name; each name becomes one ad-hoc entry.
            // This runs before AddPositionData, so such dishes get their -999-range id and stay in
            // the ad-hoc entry instead of being regrouped by seat.
            var tempitemDatas = dishOutDataList.Where(x => ((DishOutData)x).ItemId == -1).GroupBy(x => ((DishOutData)x).DishName).ToDictionary(x => x.Key, x => x.ToList());
            if (tempitemDatas.Count > 0)
            {
                // Ids count up from -999 in the order names first appear, so three names get -999,
                // -998 and -997; this stays clear of AddPositionData's range from -1999 while that
                // method creates fewer than 1000 entries.
                long itemId = -999;
                foreach (string key in tempitemDatas.Keys)
                {
                    ItemSummaryOutItemData itemData = new ItemSummaryOutItemData
                    {
                        CategoryId = categoryId,
                        ItemId = itemId,
                        SubdId = subdId,
                        ItemName = key,
                        ItemCode = " ",
                        DishOutDataList = tempitemDatas[key]
                    };
                    // Writing the synthetic id back keeps each record's ItemId equal to the ItemId
                    // of the summary item that holds it.
                    foreach (BaseOutData item in tempitemDatas[key])
                    {
                        ((DishOutData)item).ItemId = itemId;
                    }
                    tempSubdData.ItemDataList.Add(itemData);
                    itemId++;
                }
            }
        }

        /// <summary>
        /// 加载临时菜，位置菜信息
        /// </summary>
        public void AddPositionData(List<ItemSummaryOutData> itemSummaryOutDatas, List<BaseOutData> dishOutDataList)
        {
            // Gathers every record already filed under any subcategory, including the temporary
            // entries just added, so no record is filed twice.
            var placedDishes = new HashSet<BaseOutData>(itemSummaryOutDatas.SelectMany(x => x.SubdDataList).SelectMany(x => x.ItemDataList).SelectMany(x => x.DishOutDataList));
            // Only unfiled records whose Id contains a hyphen are taken, grouped by their own
            // SubdId; a group whose SubdId matches no subcategory in the tree is not added
            // anywhere.
            var positionDatas = dishOutDataList.Where(x => ((DishOutData)x).Id.Contains("-") && !placedDishes.Contains(x)).GroupBy(x => ((DishOutData)x).SubdId).ToDictionary(x => x.Key, x => x.ToList());
            if (positionDatas.Count > 0)
            {
                // One counter spans all subcategories, so ids stay unique in the tree: names A and
                // B in subcategory 7 and C in subcategory 9 get -1999, -1998 and -1997.
                int itemId = -1999;
                foreach (long kry in positionDatas.Keys)
                {
                    long subdId = kry;
                    List<ItemSummaryOutSubdData> subdDatas = itemSummaryOutDatas.SelectMany(x => x.SubdDataList).Where(x => x.SubdId == subdId).ToList();
                    if (subdDatas.Count > 0)
                    {
                        // When several categories hold a subcategory with this id, the first one
                        // in tree order receives the entries.
                        ItemSummaryOutSubdData subd = subdDatas[0];
                        var tempitemDatas = positionDatas[kry].GroupBy(x => ((DishOutData)x).DishName).ToDictionary(x => x.Key, x => x.ToList());
                        foreach (string key in tempitemDatas.Keys)
                        {
                            ItemSummaryOutItemData itemData = new ItemSummaryOutItemData
                            {
                                CategoryId = subdDatas[0].CategoryId,
                                ItemId = itemId,
                                SubdId = subdId,
                                ItemName = key,
                                ItemCode = " ",
                                DishOutDataList = tempitemDatas[key]
                            };
                            foreach (BaseOutData item in tempitemDatas[key])
                            {
                                ((DishOutData)item).ItemId = itemId;
                            }
                            subd.ItemDataList.Add(itemData);
                            itemId++;
                        }
                    }
                }
            }
        }

        #region 为之前大集合赋值选中标记
        //之前存还没查询总的checkdata
        public List<ItemSummaryOutData> SetCheckData(List<ItemSummaryOutData> checkData, List<ItemSummaryOutData> newData)
        {
            // Both trees are flattened by summary ItemId; ToDictionary throws if one tree holds
            // the same ItemId under two subcategories.
            var newDataDic = newData.SelectMany(x => x.SubdDataList).SelectMany(x => x.ItemDataList).ToDictionary(t => t.ItemId, t => t);
            var checkDataDic = checkData.SelectMany(x => x.SubdDataList).SelectMany(x => x.ItemDataList).ToDictionary(t => t.ItemId, t => t);

            // Marks only go from false to true here. Temporary and position entries get ids from
            // per-call counters in grouping order, so an old entry matches a new one only if names
            // were met in the same order.
            foreach (var item in checkDataDic)
            {
                if (item.Value.IsCheck && newDataDic.ContainsKey(item.Key) && newDataDic[item.Key] != null)
                {
                    newDataDic[item.Key].IsCheck = true;
                }
            }
            //最后select全部的菜品
            var newDish = newDataDic.Values.SelectMany(x => x.DishOutDataList).ToDictionary(x => ((DishOutData)x).FlowId, x => x);
            var oldDish = checkDataDic.Values.SelectMany(x => x.DishOutDataList).ToDictionary(x => ((DishOutData)x).FlowId, x => x);
            //把前一次的菜加进来
            foreach (var item in oldDish)
            {
                // A record keeps its check and its checked count only while Num is unchanged; if
                // Num went from 3 to 4, the new record stays unmarked with its own CheckNum.
                if (item.Value.IsCheck && newDish.ContainsKey(item.Key) && newDish[item.Key] != null && ((DishOutData)newDish[item.Key]).Num == ((DishOutData)item.Value).Num)
                {
                    newDish[item.Key].IsCheck = true;
                    newDish[item.Key].CheckNum = item.Value.CheckNum;
                }

                // A partly checked record, with CheckNum above zero but IsCheck false, also keeps
                // its count when Num is unchanged.
                if (item.Value.CheckNum > 0 && newDish.ContainsKey(item.Key) && newDish[item.Key] != null && ((DishOutData)newDish[item.Key]).Num == ((DishOutData)item.Value).Num)
                {
                    newDish[item.Key].CheckNum = item.Value.CheckNum;
                }
            }
            // newData is returned after being changed in place, since newDataDic and newDish hold
            // references to its own item and record objects.
            return newData;
        }
        #endregion



        /// <summary>
        /// 获取品项类别列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<CategoryData>> GetCategoryList()
        {
            // Reads only the top-level categories (ParentId -1) of the logged-in tenant, ordered
            // by SortNo then Id; this order becomes the order of the summary.
            CategoryQuery d = new CategoryQuery();
            d.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            d.ParentId = -1;
            d.OrderBy = " a.SortNo,a.Id ";
            CategoryQuery queryData = d;
            SQLResult<List<CategoryData>> sqlResult = this._categoryDao.Select(queryData);
            // An error is only logged and the result is still returned; GetItemSummaryOutData
            // treats null Data as an empty list.
            if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                GLog.Instance.WriteLog($"[获取品项类别失败]:{sqlResult.ErrMessage}", GLogEnum.Error);
            }
            var tempItemRecommendDatas = this.GetItemRecommendList();
            return sqlResult;
        }

        /// <summary>
        /// 获取菜品列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<ItemData>> GetItemList(List<long> idList)
        {
            // When no ids are given, this result with an empty list is returned without querying.
            SQLResult<List<ItemData>> listResult = new SQLResult<List<ItemData>>();
            listResult.Data = new List<ItemData>();
            if (idList.Count <= 0)
            {
                return listResult;
            }
            // The ids are joined into an IN clause; being longs, the text holds only digits, minus
            // signs and commas. Items with CategoryId 0 are excluded.
            string idWhere = string.Join(",", idList);
            ItemQuery j = new ItemQuery();
            j.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            j.CategoryId = -1;
            j.OrderBy = "a.SortNo,a.Id ";
            j.Where = $" a.CategoryId !=0 AND a.id IN ({idWhere})";
            ItemQuery queryData = j;
            // The DAO's result replaces the default, so the empty list is only guaranteed in the
            // no-id case.
            listResult = this._itemDao.Select(queryData);
            if (!string.IsNullOrEmpty(listResult.ErrMessage))
            {
                GLog.Instance.WriteLog($"[获取品项列表失败]:{listResult.ErrMessage}", GLogEnum.Error);
            }
            return listResult;
        }

        /// <summary>
        /// 推荐菜品列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<ItemRecommendData>> GetItemRecommendList()
        {
            var query = new ItemRecommendQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            var queryData = query;
            // Loads every recommend link of the tenant without filtering; an error is logged and
            // the result returned anyway.
            SQLResult<List<ItemRecommendData>> listResult = this._itemRecommendDao.Select(queryData);
            if (!string.IsNullOrEmpty(listResult.ErrMessage))
            {
                GLog.Instance.WriteLog($"Proxy->ItemSummaryOutProxy->2:[{listResult.ErrMessage}]", GLogEnum.Error);
            }
            return listResult;
        }
    }
}
