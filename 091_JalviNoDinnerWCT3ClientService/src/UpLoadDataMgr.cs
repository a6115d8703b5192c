/*
 * Collects a branch's menu, table, promotion and store data from IUploadDataService and pushes it
 * to the server as JSON batches under one generated upload id, then sends a commit request for
 * that id. Upload is the throttled entry point. A lock-guarded flag lets only one run wait or
 * proceed at a time. Peak hours and a ten-minute gap since lastUploadTime delay the run by
 * sleeping the calling thread, and a run that finds a newer lastUploadTime after its wait gives
 * up. UploadBranchData follows the same load, limit-check, stage and commit path without those
 * guards, and UploadJFSCData stages three points-mall product lists the same way. Every staging
 * call goes through UploadData, which throws on the first rejected batch, so the commit is
 * skipped.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility;
using System.Net.Http;
using System.Windows.Forms;

namespace JalviNo.Dinner.WCT3.ClientService
{
    public class UpLoadDataMgr
    {
        /// <summary>
        /// True from the moment an Upload call claims the slot until that call ends, including
        /// while it sleeps. A second Upload arriving in that window logs and returns at once
        /// instead of queuing.
        /// </summary>
        private static bool isWaitingUpload = false;

        /// <summary>
        /// Set only by Upload after a successful commit. It is public, so code outside this class
        /// can also move it. Upload compares it against the time it captured before sleeping to
        /// tell whether another upload finished during the wait.
        /// </summary>
        public static DateTime? lastUploadTime = null;

        /// <summary>
        /// Guards only the check-and-set of isWaitingUpload. The flag is cleared later without
        /// taking this lock.
        /// </summary>
        private static object LOCK_ITEM = new object();

        #region 上传数据
        public static void Upload()
        {
            // The test and the assignment of the flag happen together under the lock, so two
            // threads cannot both see false and both go on to upload.
            lock (LOCK_ITEM)
            {
                if (isWaitingUpload)
                {
                    ClientLogger.Info("自动上传被终止，还有等待上传任务等待中!");
                    return;
                }
                isWaitingUpload = true;
            }
            // Hour is 0–23, so this is true only during hour 13 and hour 19 (13:00–13:59 and
            // 19:00–19:59). For example, a call at 12:30 or 14:00 is not delayed here.
            if (System.DateTime.Now.Hour > 12 && System.DateTime.Now.Hour < 14 || System.DateTime.Now.Hour > 18 && System.DateTime.Now.Hour < 20)
            {
                // Captured before the sleep. A later lastUploadTime then means some upload
                // completed while this thread was waiting.
                DateTime TempUploadTime = DateTime.Now;
                ClientLogger.Info("自动上传被延后，高峰期不允许自动上传数据!延后一小时自动上传!");
                var uploadMinute = 60;
                var lastUploadAgo = System.Configuration.ConfigurationManager.AppSettings["autoUploadLimit"];
                if (!string.IsNullOrEmpty(lastUploadAgo))
                {
                    // int.TryParse writes 0 to uploadMinute when the setting is not a valid
                    // integer, so a bad value removes the delay rather than keeping the 60-minute
                    // default. A missing or empty setting keeps 60.
                    int.TryParse(lastUploadAgo, out uploadMinute);
                }
                // Blocks the calling thread for the whole delay, with isWaitingUpload still true.
                // Every other Upload call during this time is rejected at the flag check.
                System.Threading.Thread.Sleep(1000 * 60 * uploadMinute);
                //等待过程中是否被手动上传
                if (lastUploadTime.HasValue)
                {
                    // Cancels only when an upload finished strictly after the moment captured
                    // before the sleep. When lastUploadTime was still null, the run always
                    // continues.
                    if (TempUploadTime < lastUploadTime.Value)
                    {
                        ClientLogger.Info("自动上传被延后等待期间手动点过上传，当前上传取消!");
                        // These early returns sit outside the try block, so its finally does not
                        // run. The flag must be cleared here or every later Upload would be
                        // refused.
                        isWaitingUpload = false;
                        return;
                    }
                }
            }

            //2次时间上传之间最小间隔时间10MIN
            if (lastUploadTime.HasValue)
            {
                DateTime TempUploadTime = DateTime.Now;
                // Convert.ToInt32 rounds the fractional minutes to the nearest integer. For
                // example, 9.6 minutes becomes 10 and no wait happens, while 4.2 minutes becomes 4
                // and the thread sleeps 10 - 4 = 6 minutes.
                int minubs = Convert.ToInt32((System.DateTime.Now - lastUploadTime.Value).TotalMinutes);
                if (minubs < 10)
                {
                    ClientLogger.Info("自动上传被延后，2次自动上传之间的间隔不允许小于10分钟!");
                    System.Threading.Thread.Sleep(1000 * 60 * (10 - minubs));
                    // Same cancellation test as after the peak-hour wait. This copy of
                    // TempUploadTime is taken just before the gap sleep.
                    if (TempUploadTime < lastUploadTime.Value)
                    {
                        ClientLogger.Info("自动上传被延后等待期间手动点过上传，当前上传取消!");
                        // Also outside the try, so the flag is reset by hand before returning.
                        isWaitingUpload = false;
                        return;
                    }
                }
            }

            // From here on, every return and every exception passes through the finally block,
            // which clears isWaitingUpload.
            try
            {
                var uploadData = ServiceContainer.ClientServiceContainer.Instance.GetService<IUploadDataService>();
                //判断是否有已生效的价格方案
                if (ClientContext.Current.ProductCode != "isscyms3" && ClientContext.Current.ProductCode != "isshsk9") 
                {
                    var result = uploadData.GetHavePriceEffect();
                    if (!result)
                    {
                        isWaitingUpload = false;
                        return;
                    }
                }
                
                ClientLogger.Info("开始自动上传");
                var itemInfos = uploadData.GetItemInfo();
                AddListLog(string.Format("加载到{0}条，菜品数据", itemInfos.Count));
                var itemSpecialPrice = uploadData.GetItemSpecialPrice();
                AddListLog(string.Format("加载到{0}条，菜品特价数据", itemSpecialPrice.Count));

                var itemSuit = uploadData.GetItemSuit();
                AddListLog(string.Format("加载到{0}条，菜品套餐数据", itemSuit.Count));

                // Each suit row is appended to itemInfos, so suits are staged through the ItemInfo
                // endpoint. Before appending, the first item whose item_no equals the suit's
                // suitno gets that suitno copied in and int_suititem set to 0. A suit with no
                // matching item is still appended.
                itemSuit.ForEach(p =>
                {
                    var tempItem = itemInfos.Where(q => q.item_no == p.suitno).FirstOrDefault();
                    if (tempItem != null)
                    {
                        tempItem.suitno = p.suitno;
                        tempItem.int_suititem = 0;
                    }
                    itemInfos.Add(p);
                });
                // Runs after the suit merge, so suit rows count toward this limit. For example,
                // 1900 items plus 150 suits exceed the default 2000 and abort the run. A
                // non-numeric setting makes Convert.ToInt32 throw, and the catch block logs it.
                var itemlimit = ConfigurationManager.AppSettings["itemlimit"].ToStr("2000");
                if (itemInfos.Count > Convert.ToInt32(itemlimit))
                {
                    isWaitingUpload = false;
                    ClientLogger.Error(string.Format("您上传的菜品数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(itemlimit)));
                    return;
                }
                var itemOperationMethod = uploadData.GetItemOperationMethod();
                var zflimit = ConfigurationManager.AppSettings["zflimit"].ToStr("5000");
                // Method rows are checked against their own limit, 5000 by default, before being
                // logged or staged.
                if (itemOperationMethod.Count > Convert.ToInt32(zflimit))
                {
                    isWaitingUpload = false;
                    ClientLogger.Error(string.Format("您上传的做法数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(zflimit)));
                    return;
                }
                AddListLog(string.Format("加载到{0}条，菜品做法数据", itemOperationMethod.Count));
                var branchInfo = uploadData.GetBranchInfo();
                AddListLog(string.Format("获取到门店信息-{0}({1})", branchInfo.branch_name, branchInfo.branch_no));
                var itemType = uploadData.GetItemType();
                AddListLog(string.Format("加载到{0}条，菜品类型数据", itemType.Count));
                var tableType = uploadData.GetTableType();
                AddListLog(string.Format("加载到{0}条，桌台类型数据", tableType.Count));
                var tableInfo = uploadData.GetTableInfo();
                AddListLog(string.Format("加载到{0}条，桌台数据", tableInfo.Count));
                var promotion = uploadData.GetPromotion();
                AddListLog(string.Format("加载到{0}条，满减活动数据", promotion.Count));
                var promotionOmType = uploadData.GetPromotionOmType();
                AddListLog(string.Format("加载到{0}条，满减活动例外类型数据", promotionOmType.Count));
                // promotionPro is loaded without a log line and without a size limit. It is
                // counted only in allCount and the summary line.
                var promotionPro = uploadData.GetPromotionPro();
                var itemPromotionMaster = uploadData.GetItemPromotionMaster();
                AddListLog(string.Format("加载到{0}条，菜品买赠、换购数据", itemPromotionMaster.Count));
                var mzhglimit = ConfigurationManager.AppSettings["mzhglimit"].ToStr("1000");
                // Master and detail rows are checked separately, each against the same mzhglimit
                // value (1000 by default). Either one exceeding the limit aborts the run before
                // anything is sent.
                if (itemPromotionMaster.Count > Convert.ToInt32(mzhglimit))
                {
                    isWaitingUpload = false;
                    ClientLogger.Error(string.Format("您上传的菜品买赠、换购数据数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(mzhglimit)));
                    return;
                }
                var itemPromotionDetail = uploadData.GetItemPromotionDetail();
                if (itemPromotionDetail.Count > Convert.ToInt32(mzhglimit))
                {
                    isWaitingUpload = false;
                    ClientLogger.Error(string.Format("您上传的菜品买赠、换购数据数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(mzhglimit)));
                    return;
                }
                // One id ties every staging post and the final commit together, so the server can
                // group this run's batches.
                var uploadId = Guid.NewGuid();
                AddListLog(string.Format("生成上传任务编号{0}", uploadId));
                var uploadSize = 500;


                var uploadCount = 0;
                var APi_Url = string.Format(JalviNoEnv.Wct_Url.TrimEnd('/') + "/api/uploaddata/");
                
                // Used only for the log. The + 1 stands for the single branchInfo record, which is
                // sent as a one-element list.
                var allCount = itemInfos.Count + itemOperationMethod.Count + itemType.Count + tableType.Count + tableInfo.Count + 1 + promotion.Count + promotionPro.Count + itemPromotionMaster.Count + itemPromotionDetail.Count + itemSpecialPrice.Count + promotionOmType.Count;
                AddListLog(string.Format("生成数据总数{0}", allCount));
                ClientLogger.Info(string.Format("Guid:{0}||菜品数:{1}||做法数:{2}||菜品类型数:{3}||桌台类型数:{4}||卓台数:{5}||满减满折数:{6}||满减满折详情数:{7}||促销数:{8}||促销详情数:{9}||特价数:{10}||满减例外类型数：{11}",
                  uploadId,
                  itemInfos.Count,
                  itemOperationMethod.Count,
                  itemType.Count,
                  tableType.Count,
                  tableInfo.Count,
                  promotion.Count,
                  promotionPro.Count,
                  itemPromotionMaster.Count,
                  itemPromotionDetail.Count,
                  itemSpecialPrice.Count,
                promotionOmType.Count
                   ));
                AddListLog("开始上传数据");
                // The tables are staged in this fixed order, and each call returns the running row
                // count passed into the next. An exception from any call skips the remaining
                // tables and the commit.
                uploadCount = UploadData<ItemInfo>(APi_Url + "UploadItemInfoTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemInfos);
                uploadCount = UploadData<ItemType>(APi_Url + "UploadItemTypeTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemType);
                uploadCount = UploadData<ItemOperationMethod>(APi_Url + "UploadItemOperationMethodTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemOperationMethod);
                uploadCount = UploadData<TableType>(APi_Url + "UploadTableTypeTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, tableType);
                uploadCount = UploadData<TableInfo>(APi_Url + "UploadTableInfoTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, tableInfo);
                // Wrapping the single branch record in a list lets it go through the same batching
                // and row-count check as the other tables.
                uploadCount = UploadData<BranchInfo>(APi_Url + "UploadbranchInfoTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, new List<BranchInfo>() { branchInfo, });
                uploadCount = UploadData<Promotion>(APi_Url + "UploadPromotionTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, promotion);
                uploadCount = UploadData<PromotionOmType>(APi_Url + "UploadPromotionOmTypeTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, promotionOmType);
                uploadCount = UploadData<PromotionPro>(APi_Url + "UploadPromotionProTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, promotionPro);
                uploadCount = UploadData<ItemPromotionMaster>(APi_Url + "UploadItemPromotionMasterTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemPromotionMaster);
                uploadCount = UploadData<ItemPromotionDetail>(APi_Url + "UploadItemPromotionDetailTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemPromotionDetail);
                uploadCount = UploadData<ItemSpecialPrice>(APi_Url + "UploadItemSpecialPriceTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemSpecialPrice);


                AddListLog("数据上传完成");
                // This commit is sent only after every staging call above has returned. A failed
                // batch is logged and stops the run before the commit.
                var commitResult = Utils.Post<APIResult>(APi_Url + string.Format("UploadAllData?id={0}&shopid={1}&branchno={2}", uploadId, ClientContext.Current.ShopId, ClientContext.Current.RealBranchNo), "", true);
                if (commitResult == null || !commitResult.State)
                {
                    ClientLogger.Error(string.Format("上传数据失败,原因：{0}", commitResult == null ? "" : commitResult.Msg));
                    // Returning here leaves lastUploadTime unchanged, so a failed commit does not
                    // count toward the ten-minute gap.
                    return;
                }

                ClientLogger.Info("上传完成，成功上传" + uploadCount + "条数据");
                // Recorded only after a successful commit. Later Upload calls use it for the gap
                // check and for cancelling a delayed run.
                lastUploadTime = System.DateTime.Now;
                // These three follow-up calls run only after a successful commit. An exception
                // from any of them is logged by the catch below after lastUploadTime has already
                // been set.
                uploadData.ExecHavePriceEffect();
                APIUtil.Instance.ClearBranchDKCache();
                APIUtil.Instance.UploadWran();//提醒服务器收到需要进行相应的处理
            }
            catch (Exception ex)
            {
                ClientLogger.Error("上传数据错误", ex);
            }
            finally {
                 // Runs for every exit inside the try, including the limit checks and a failed
                 // commit, so the explicit resets before those returns repeat what this line
                 // already does.
                 isWaitingUpload = false; 
            }
        }
        #endregion

        /// <summary>
        /// Sends progress lines to the same info log as everything else in this class.
        /// </summary>
        private static void AddListLog(string log)
        {

            ClientLogger.Info(log);
        }

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="uploadSize"></param>
        /// <param name="uploadCount"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private static int UploadData<T>(string url, int uploadSize, int uploadCount, List<T> list)
        {

            // Chunk index. Chunk n covers rows n*uploadSize to n*uploadSize+uploadSize-1. The loop
            // runs while n*uploadSize is not greater than the row count. For example, 1000 rows in
            // chunks of 500 post 500, 500 and then an empty chunk at index 2, and an empty list
            // posts one empty chunk. The server must then report 0 received rows for that empty
            // chunk.
            var start = 0;
            while (!(start * uploadSize > list.Count))
            {
                // Skip and Take re-scan the list from its start on each pass, then copy the chunk
                // so it can be counted and serialized.
                var tempinfo = list.Skip(start * uploadSize).Take(uploadSize).ToList();
                start++;
                // Both branches add the chunk's length, because Take never returns more than
                // uploadSize. For example, a final chunk of 237 rows adds 237.
                if (tempinfo.Count < uploadSize)
                {
                    uploadCount += tempinfo.Count;
                }
                else
                {
                    uploadCount += uploadSize;
                }
                // The chunk is posted as a JSON array, and the same text is written to the error
                // log if the post fails.
                var tmp2 = (Newtonsoft.Json.JsonConvert.SerializeObject(tempinfo));
                try
                {
                    // A null result makes the State access below throw, and the catch handles that
                    // like any other failure.
                    var APIResult = Utils.Post<APIResult>(url, tmp2, true);
                    // The server reports failure through State and reports the number of rows it
                    // received in Data. Both failure cases are logged and then stop the upload.
                    if (!APIResult.State)
                    {
                        ClientLogger.Error(string.Format("url:{0}||data:{1}", url, tmp2));
                        AddListLog(string.Format("上传数据失败,原因：{0}", APIResult.Msg));
                        throw new Exception(string.Format("上传数据失败,原因：{0}", APIResult.Msg));
                    }
                    else if (tempinfo.Count != Convert.ToInt32(APIResult.Data))
                    {
                        AddListLog(string.Format("上传数据失败，本次上传条数{0}，线上接收到数据条数{1}", tempinfo.Count, APIResult.Data));
                        throw new Exception(string.Format("上传数据失败，本次上传条数{0}，线上接收到数据条数{1}", tempinfo.Count, APIResult.Data));
                    }
                }
                catch (Exception ex)
                {
                    // An exception for a chunk is logged and passed on, so a bad chunk aborts the
                    // remaining chunks and tables.
                    ClientLogger.Error(string.Format("url:{0}||data:{1}", url, tmp2), ex);
                    // A bare throw keeps the original stack trace for the caller's catch block,
                    // which logs it again.
                    throw;
                }
            }
            // The count includes rows from every chunk the server accepted, added to the total
            // passed in by the caller.
            return uploadCount;
        }

        #region 上传积分商城数据
        /// <summary>
        /// Stages product, attribute and category lists in chunks of 200 under a new upload id,
        /// then commits through UploadAllData1 with only the id and ShopId. It has no lock, no
        /// timing checks, no size limits and no lastUploadTime update. A failed commit is only
        /// logged, and any exception is caught and logged here.
        /// </summary>
        public static void UploadJFSCData()
        {
            try
            {
                var uploadData = ServiceContainer.ClientServiceContainer.Instance.GetService<IUploadDataService>();
                var WxSimProductSpuModels = uploadData.GetWxSimProductSpu();
                AddListLog(string.Format("加载到{0}条，积分商品数据", WxSimProductSpuModels.Count));
                var WxSimProductAttrModels = uploadData.GetWxSimProductAttr();
                AddListLog(string.Format("加载到{0}条，积分商品属性数据", WxSimProductAttrModels.Count));
                var WxSimProductCategoryModels = uploadData.GetWxSimProductCategory();
                AddListLog(string.Format("加载到{0}条，积分商品类别数据", WxSimProductCategoryModels.Count));
                var uploadId = Guid.NewGuid();
                AddListLog(string.Format("生成上传任务编号{0}", uploadId));

                // Smaller batches than the 500 used for the menu upload.
                var uploadSize = 200;
                var uploadCount = 0;
                var APi_Url = string.Format(JalviNoEnv.Wct_Url.TrimEnd('/') + "/api/uploaddata/");
                
                // Logged only. Unlike the menu upload, there is no extra count for a branch
                // record.
                var allCount = WxSimProductSpuModels.Count + WxSimProductAttrModels.Count + WxSimProductCategoryModels.Count;
                AddListLog(string.Format("生成数据总数{0}", allCount));
                AddListLog("开始上传数据");
                uploadCount = UploadData<WxSimProductSpuModel>(APi_Url + "UploadWxSimProductSpuTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, WxSimProductSpuModels);
                uploadCount = UploadData<WxSimProductAttrModel>(APi_Url + "UploadWxSimProductAttrTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, WxSimProductAttrModels);
                uploadCount = UploadData<WxSimProductCategoryModel>(APi_Url + "UploadWxSimProductCategoryTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, WxSimProductCategoryModels);
                AddListLog("数据上传完成");
                // Runs only if all three staging calls returned. Any batch failure throws past
                // this line into the catch below.
                var commitResult = Utils.Post<APIResult>(APi_Url + string.Format("UploadAllData1?id={0}&shopid={1}", uploadId, ClientContext.Current.ShopId), "", true);
                if (commitResult == null || !commitResult.State)
                {
                    ClientLogger.Error(string.Format("上传数据失败,原因：{0}", commitResult == null ? "" : commitResult.Msg));
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("上传数据错误", ex);
            }
        }
        #endregion

        #region 上传门店数据
        /// <summary>
        /// Runs the same load, merge, limit, stage and commit sequence as Upload, but without the
        /// isWaitingUpload lock, peak-hour delay, ten-minute gap or price-scheme check. It also
        /// does not set lastUploadTime or call ExecHavePriceEffect, so it has no effect on when the
        /// next Upload may run.
        /// </summary>
        public static void UploadBranchData()
        {
            try
            {
                var uploadData = ServiceContainer.ClientServiceContainer.Instance.GetService<IUploadDataService>();
                ClientLogger.Info("开始自动上传");
                var itemInfos = uploadData.GetItemInfo();
                AddListLog(string.Format("加载到{0}条，菜品数据", itemInfos.Count));
                var itemSpecialPrice = uploadData.GetItemSpecialPrice();
                AddListLog(string.Format("加载到{0}条，菜品特价数据", itemSpecialPrice.Count));

                var itemSuit = uploadData.GetItemSuit();
                AddListLog(string.Format("加载到{0}条，菜品套餐数据", itemSuit.Count));

                // Same suit merge as in Upload. Each suit row is appended to itemInfos, and any
                // item whose item_no matches the suitno is marked with that suitno and
                // int_suititem 0.
                itemSuit.ForEach(p =>
                {
                    var tempItem = itemInfos.Where(q => q.item_no == p.suitno).FirstOrDefault();
                    if (tempItem != null)
                    {
                        tempItem.suitno = p.suitno;
                        tempItem.int_suititem = 0;
                    }
                    itemInfos.Add(p);
                });
                // Checked after the merge, with the same 2000 default as Upload. No flag needs
                // resetting on these early returns.
                var itemlimit = ConfigurationManager.AppSettings["itemlimit"].ToStr("2000");
                if (itemInfos.Count > Convert.ToInt32(itemlimit))
                {
                    ClientLogger.Error(string.Format("您上传的菜品数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(itemlimit)));
                    return;
                }
                var itemOperationMethod = uploadData.GetItemOperationMethod();
                var zflimit = ConfigurationManager.AppSettings["zflimit"].ToStr("5000");
                if (itemOperationMethod.Count > Convert.ToInt32(zflimit))
                {
                    ClientLogger.Error(string.Format("您上传的做法数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(zflimit)));
                    return;
                }
                AddListLog(string.Format("加载到{0}条，菜品做法数据", itemOperationMethod.Count));
                var branchInfo = uploadData.GetBranchInfo();
                AddListLog(string.Format("获取到门店信息-{0}({1})", branchInfo.branch_name, branchInfo.branch_no));
                var itemType = uploadData.GetItemType();
                AddListLog(string.Format("加载到{0}条，菜品类型数据", itemType.Count));
                var tableType = uploadData.GetTableType();
                AddListLog(string.Format("加载到{0}条，桌台类型数据", tableType.Count));
                var tableInfo = uploadData.GetTableInfo();
                AddListLog(string.Format("加载到{0}条，桌台数据", tableInfo.Count));
                var promotion = uploadData.GetPromotion();
                AddListLog(string.Format("加载到{0}条，满减活动数据", promotion.Count));
                var promotionOmType = uploadData.GetPromotionOmType();
                AddListLog(string.Format("加载到{0}条，满减活动例外类型数据", promotionOmType.Count));
                var promotionPro = uploadData.GetPromotionPro();
                var itemPromotionMaster = uploadData.GetItemPromotionMaster();
                AddListLog(string.Format("加载到{0}条，菜品买赠、换购数据", itemPromotionMaster.Count));
                var mzhglimit = ConfigurationManager.AppSettings["mzhglimit"].ToStr("1000");
                if (itemPromotionMaster.Count > Convert.ToInt32(mzhglimit))
                {
                    ClientLogger.Error(string.Format("您上传的菜品买赠、换购数据数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(mzhglimit)));
                    return;
                }
                // Detail rows share mzhglimit with the master rows, and each list is compared with
                // the limit on its own.
                var itemPromotionDetail = uploadData.GetItemPromotionDetail();
                if (itemPromotionDetail.Count > Convert.ToInt32(mzhglimit))
                {
                    ClientLogger.Error(string.Format("您上传的菜品买赠、换购数据数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(mzhglimit)));
                    return;
                }
                var uploadId = Guid.NewGuid();
                AddListLog(string.Format("生成上传任务编号{0}", uploadId));
                var uploadSize = 500;


                var uploadCount = 0;
                var APi_Url = string.Format(JalviNoEnv.Wct_Url.TrimEnd('/') + "/api/uploaddata/");
                
                var allCount = itemInfos.Count + itemOperationMethod.Count + itemType.Count + tableType.Count + tableInfo.Count + 1 + promotion.Count + promotionPro.Count + itemPromotionMaster.Count + itemPromotionDetail.Count + itemSpecialPrice.Count + promotionOmType.Count;
                AddListLog(string.Format("生成数据总数{0}", allCount));
                ClientLogger.Info(string.Format("Guid:{0}||菜品数:{1}||做法数:{2}||菜品类型数:{3}||桌台类型数:{4}||卓台数:{5}||满减满折数:{6}||满减满折详情数:{7}||促销数:{8}||促销详情数:{9}||特价数:{10}||满减例外类型数：{11}",
                  uploadId,
                  itemInfos.Count,
                  itemOperationMethod.Count,
                  itemType.Count,
                  tableType.Count,
                  tableInfo.Count,
                  promotion.Count,
                  promotionPro.Count,
                  itemPromotionMaster.Count,
                  itemPromotionDetail.Count,
                  itemSpecialPrice.Count,
                promotionOmType.Count
                   ));
                AddListLog("开始上传数据");
                // Same table order and running count as Upload. The first failing batch throws to
                // the catch below, and nothing is committed.
                uploadCount = UploadData<ItemInfo>(APi_Url + "UploadItemInfoTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemInfos);
                uploadCount = UploadData<ItemType>(APi_Url + "UploadItemTypeTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemType);
                uploadCount = UploadData<ItemOperationMethod>(APi_Url + "UploadItemOperationMethodTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemOperationMethod);
                uploadCount = UploadData<TableType>(APi_Url + "UploadTableTypeTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, tableType);
                uploadCount = UploadData<TableInfo>(APi_Url + "UploadTableInfoTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, tableInfo);
                uploadCount = UploadData<BranchInfo>(APi_Url + "UploadbranchInfoTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, new List<BranchInfo>() { branchInfo, });
                uploadCount = UploadData<Promotion>(APi_Url + "UploadPromotionTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, promotion);
                uploadCount = UploadData<PromotionOmType>(APi_Url + "UploadPromotionOmTypeTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, promotionOmType);
                uploadCount = UploadData<PromotionPro>(APi_Url + "UploadPromotionProTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, promotionPro);
                uploadCount = UploadData<ItemPromotionMaster>(APi_Url + "UploadItemPromotionMasterTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemPromotionMaster);
                uploadCount = UploadData<ItemPromotionDetail>(APi_Url + "UploadItemPromotionDetailTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemPromotionDetail);
                uploadCount = UploadData<ItemSpecialPrice>(APi_Url + "UploadItemSpecialPriceTemp?id=" + uploadId.ToString(), uploadSize, uploadCount, itemSpecialPrice);


                AddListLog("数据上传完成");
                // Same commit endpoint and parameters as Upload. Failure is logged and returns
                // before the cache clearing and server notice.
                var commitResult = Utils.Post<APIResult>(APi_Url + string.Format("UploadAllData?id={0}&shopid={1}&branchno={2}", uploadId, ClientContext.Current.ShopId, ClientContext.Current.RealBranchNo), "", true);
                if (commitResult == null || !commitResult.State)
                {
                    ClientLogger.Error(string.Format("上传数据失败,原因：{0}", commitResult == null ? "" : commitResult.Msg));
                    return;
                }

                ClientLogger.Info("上传完成，成功上传" + uploadCount + "条数据");
                // Reached only after a successful commit, and in the same order as in Upload,
                // minus the price-effect call.
                APIUtil.Instance.ClearBranchDKCache();
                APIUtil.Instance.UploadWran();//提醒服务器收到需要进行相应的处理
            }
            catch (Exception ex)
            {
                ClientLogger.Error("上传数据错误", ex);
            }
        }
        #endregion
    }
}
