/*
 * Turns a kitchen print request into print models and runs the per-printer workers that print
 * them. The category splitter groups an order's dishes by category key and passes each group to
 * the single-bill builder. The builder picks the default or production template and bill type,
 * applies wake-up filtering and hands the model to the new or the old queue. The old queue is a
 * locked list drained by one task per IP or printer name, held in _printTaskList; a worker ends
 * when its queue is empty and clears its slot so the next add starts a new one. The new and
 * abnormal workers claim models by flagging IsExecute instead of removing them.
 */
using Microsoft.CSharp;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen.KitPrintParam;
using System.Threading.Tasks;
using System.Threading;
using PrinterTypeEnum = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// 厨房打印-新
    /// </summary>
    public partial class KitchenPrintProxy
    {
        /// <summary>
        /// 分单打印
        /// </summary>
        private void KitPrintOneTableOneBill(KitPrintBillTypePrintParam printParam)
        {
            var printScheme = printParam.KitPrintSchemesData;
            var printBackSchemeData = printParam.KitBackUpPrintSchemesData;
            var itemCategory = printParam.KitPrintCategory;
            var printType = printParam.PrintType;
            var sourceOrder = printParam.SaleOrderData;
            List<SaleItemData> dataList = printParam.SaleItemDataList;
            var item = printParam.SourceAreaName;
            // For a wake-up job, the scheme's wake-up bill type can cancel the bill before any
            // work is done, checked separately for the default and production categories.
            if (printParam.PrintType == KitPrintType.唤醒)
            {
                //不需要打印唤醒叫起
                if (itemCategory == KitPrintCategory.默认分类 && printScheme.KitWakeUpPrintBillType == WakeUpPrintBillType.不打印)
                {
                    return;
                }
                if (itemCategory == KitPrintCategory.制作分类 && printScheme.ManufWakeUpBillType == WakeUpPrintBillType.不打印)
                {
                    return;
                }
            }
            // A null or empty item list prints nothing; this check also guards the dataList[0]
            // read below.
            if (dataList == null || dataList.Count == 0)
            {
                return;
            }
            var tempKitPrintType = printType;
            var tempKitPrintBillType = printScheme.KitPrintBillType;
            var tempKitPrintTemplete = printScheme.KitPrintTemplate;
            // Production-category bills use the production bill type, template and the 制作单 print
            // type for the channel params, while the model still records the caller's print type.
            if (itemCategory == KitPrintCategory.制作分类)
            {
                tempKitPrintType = KitPrintType.制作单;
                tempKitPrintBillType = printScheme.ManufBillType;
                tempKitPrintTemplete = printScheme.ManufPrintTemplate;
            }
            // Channel params are built from dataList[0] before any merging, once with the main
            // scheme and, only when a backup scheme exists, again with that scheme.
            var model = new KitPrintModel
            {
                TemplateId = tempKitPrintTemplete,
                Param = GetChannelInitParam(tempKitPrintType, dataList[0], printScheme), //生成模板实际数据
                BackUpParam = (printBackSchemeData == null) ? null : GetChannelInitParam(tempKitPrintType, dataList[0], printBackSchemeData),
                PrintType = printType,
                PrintCategory = itemCategory,
                SourceDeskName = item,
                BillType = tempKitPrintBillType,
                OrderData = Serial.Copy(sourceOrder) as SaleOrderData
            };
            // The merged list replaces the items only when the merge returns no error and a
            // non-empty result; otherwise the unmerged items are printed.
            if (IsSameItemKit)
            {
                var result = SaleOrderTool.MergeSameSaleItemData_TotalKitPrint(dataList);//合并菜品
                if (string.IsNullOrEmpty(result.ErrMessage) && result.Data != null && result.Data.Count > 0)
                {
                    dataList = result.Data;
                }
            }
            #region 唤醒叫起过滤
            // A wake-up job keeps its items only when the matching bill type is 只打印叫起部分. Any other
            // wake-up bill type that gets this far (不打印 has already returned) leaves the bill with
            // an empty item list.
            if (printParam.PrintType == KitPrintType.唤醒)
            {
                if (itemCategory == KitPrintCategory.默认分类 && printScheme.KitWakeUpPrintBillType == WakeUpPrintBillType.只打印叫起部分)
                {
                    model.OrderData.ItemList = dataList;
                }
                else if (itemCategory == KitPrintCategory.制作分类 && printScheme.ManufWakeUpBillType == WakeUpPrintBillType.只打印叫起部分)
                {
                    model.TemplateId = printScheme.ManufPrintTemplate;
                    model.OrderData.ItemList = dataList;
                }
                else
                {
                    model.OrderData.ItemList = new List<SaleItemData>();
                }
            }
            else
            {
                // Jobs that are not wake-up jobs print the possibly merged list.
                model.OrderData.ItemList = dataList;
            }
            #endregion
            //判断厨打模板
            if (SysEnvironment.IsNewKitchenDesignScheme == true)
            {
                // The new design queue takes a list of models, while the old path queues one model
                // per printer key.
                AddKitModelNew(new List<KitPrintModel>() { model });
            }
            else
            {
                AddKitModel(model);
            }
        }
        /// <summary>
        /// 单类别打印
        /// </summary>
        private void KitPrintOneCategoryOneBill(KitPrintBillTypePrintParam printParam)
        {
            // Splits the items into one bill per category key and prints each bill through
            // KitPrintOneTableOneBill, using the same scheme, print type and area for every bill.
            var printScheme = printParam.KitPrintSchemesData;
            var itemCategory = printParam.KitPrintCategory;
            var printType = printParam.PrintType;
            var sourceOrder = printParam.SaleOrderData;
            List<SaleItemData> dataList = printParam.SaleItemDataList;
            var item = printParam.SourceAreaName;
            if (printParam.PrintType == KitPrintType.唤醒)
            {
                //不需要打印唤醒叫起
                if (itemCategory == KitPrintCategory.默认分类 && printScheme.KitWakeUpPrintBillType == WakeUpPrintBillType.不打印)
                {
                    return;
                }
                if (itemCategory == KitPrintCategory.制作分类 && printScheme.ManufWakeUpBillType == WakeUpPrintBillType.不打印)
                {
                    return;
                }
            }
            //合并菜品信息
            if (IsSameItemKit)
            {
                // This merge uses MergeSameSaleItemData with true and runs before the split, so
                // when IsSameItemKit is set each group may be merged again by
                // KitPrintOneTableOneBill.
                var result = SaleOrderTool.MergeSameSaleItemData(dataList, true);//合并菜品
                if (string.IsNullOrEmpty(result.ErrMessage) && result.Data != null && result.Data.Count > 0)
                {
                    dataList = result.Data;
                }
            }
            KitPrintBillTypePrintParam tempParam = null;
            List<string> tempItemCategorynameList = new List<string>();
            //记录套菜里菜品的类别,则子菜肯定会打，另外把主菜普通菜加到集合里如果集合类别为0说明都为普通菜，否则将包套菜的菜加到集合里
            List<SaleItemData> tempNotParentChild = new List<SaleItemData>();
            // A category key is the ItemCategoryName, or the ItemCategoryId as text when the name
            // is null. A set item adds only its children's keys, not its own, and a plain item
            // adds its own key.
            foreach (var itemchild in dataList)
            {
                if (itemchild.ChildItems != null && itemchild.ChildItems.Count > 0)
                {
                    tempItemCategorynameList.AddRange(itemchild.ChildItems.Select(x => x.ItemCategoryName ?? x.ItemCategoryId.ToString()).Distinct().ToList());
                }
                else
                {
                    tempNotParentChild.Add(itemchild);
                }
            }

            // Example: a set meal with children in categories A and B, plus a plain dish in C,
            // yields the keys A, B and C after the distinct below, and so three bills.
            tempItemCategorynameList.AddRange(tempNotParentChild.Select(x => x.ItemCategoryName ?? x.ItemCategoryId.ToString()).Distinct().ToList());
            //去重 判断该打印策略的打印类别
            tempItemCategorynameList = tempItemCategorynameList.Distinct().ToList();

            List<SaleItemData> childsaleitem;
            // For each key, the group holds the items whose own key matches and the items that
            // have at least one child with that key; the group is taken through Serial.Copy before
            // its children are trimmed.
            foreach (var itemCategory_ in tempItemCategorynameList)
            {
                //根据打印类别拿出对应的菜
                childsaleitem = Serial.Copy(dataList.FindAll(f => (f.ItemCategoryName ?? f.ItemCategoryId.ToString()) == itemCategory_ || (f.ChildItems != null && f.ChildItems.Count(child => (child.ItemCategoryName ?? child.ItemCategoryId.ToString()) == itemCategory_) > 0))) as List<SaleItemData>;
                // Each item in the group keeps only the children that have the current key. In the
                // example, the set meal prints on bill A with its A children and on bill B with
                // its B children.
                foreach (var saleitem in childsaleitem)
                {
                    if (saleitem.ChildItems != null)
                    {
                        saleitem.ChildItems = saleitem.ChildItems.FindAll(f => (f.ItemCategoryName ?? f.ItemCategoryId.ToString()) == itemCategory_);
                    }
                }

                KitPrintSchemesData printScheme_ = null;
                //查找备用方案
                if (!string.IsNullOrWhiteSpace(printScheme.KitPrintBackupSchemeNo))
                {
                    printScheme_ = GetKitchenPrintSchemes().Find(c => c.KitPrintSchemeNo == printScheme.KitPrintBackupSchemeNo);
                }
                tempParam = new KitPrintBillTypePrintParam(printScheme, printScheme_, printType, sourceOrder, childsaleitem, item);
                // The constructor is not given the category, so it is set here;
                // KitPrintOneTableOneBill uses it to choose between the default and production
                // template.
                tempParam.KitPrintCategory = itemCategory;
                KitPrintOneTableOneBill(tempParam);
            }
        }
        /// <summary>
        /// print task main loop (old)
        /// </summary>
        /// <param name="kitKey"></param>
        private void PrintTaskFucOld(object kitKey)
        {
            // Worker for one old-queue key, which is an IP or a printer name. It prints models one
            // at a time until GetKitModelOld returns none.
            string keyName = kitKey.ToString();
            bool released = false;
            try
            {
                GC.Collect();
                while (true)
                {
                    KitPrintModel kit;
                    // Taking the next model and clearing the slot happen under the same lock that
                    // AddKitModel holds while it checks the slot and enqueues. A model therefore
                    // cannot be added after the queue looked empty while the slot still points at
                    // this ending task.
                    lock (_kitModelListOld)
                    {
                        kit = GetKitModelOld(keyName);
                        if (kit == null)
                        {
                            _printTaskList[keyName] = null;
                            released = true;
                            return;
                        }
                    }
                    int timecount = 0;
                    // A failed print is retried three times, one second apart, with IsRetry set.
                    // After that ReTryPrintTask decides: true loops again, and because timecount
                    // stays at 3 it is asked again after each further failure; false or no handler
                    // drops the model.
                    while (!PrintKitItemSheetOld(kit))
                    {
                        if (timecount < 3)
                        {
                            timecount += 1;
                            kit.IsRetry = true;
                            GLog.Instance.WriteLog($"{kit.ItemNameStr}重试次数:{timecount}", GLogEnum.fatal);
                            Thread.Sleep(1000);
                        }
                        else
                        {
                            if (ReTryPrintTask != null && ReTryPrintTask(kit))
                            {
                                GLog.Instance.WriteLog(($"用户确定{kit.KitPrintLog}继续打印"), GLogEnum.fatal);
                                continue;
                            }
                            GLog.Instance.WriteLog(($"用户取消{kit.KitPrintLog}打印"), GLogEnum.fatal);
                            break;
                        }
                    }
                    // Pauses one second between models for the same printer.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // The worker ends and the finally clears the slot. The model that was being
                // printed was already removed by GetKitModelOld and is not put back.
                GLog.Instance.WriteLog($"打印线程逻辑异常:{ex.Message}", GLogEnum.error);
                return;
            }
            finally
            {
                // Clearing the slot lets the next AddKitModel for this printer see null and start
                // a fresh worker. An empty queue already cleared it under the queue's lock, so
                // here it is cleared only after an exception.
                if (!released) _printTaskList[keyName] = null;//设置任务为null
            }
        }
        /// <summary>
        /// print task main loop (new)
        /// </summary>
        /// <param name="kitKey"></param>
        private void PrintTaskFucNew(object kitKey)
        {
            // A null or empty key returns before the try, so the finally does not clear any slot.
            var keyName = kitKey?.ToString();
            if (string.IsNullOrEmpty(keyName)) return;
            KitPrintModel kit = null;
            try
            {
                GC.Collect();
                while (true)
                {
                    // GetKitModel flags the model as executing instead of removing it, so no
                    // worker picks it again while it stays in _kitModelList. PrintKitItemSheet
                    // gets mode 0 here and mode 1 in the abnormal worker.
                    kit = GetKitModel(keyName);
                    if (kit == null) return;
                    PrintKitItemSheet(kit, 0);
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                // On an exception, the model being printed is removed from _kitModelList by
                // KitchenPrintTaskId so it does not stay in the list flagged as executing.
                GLog.Instance.WriteLog($"打印线程逻辑-新,TakId:{kit?.KitchenPrintTaskId}，异常:{ex.Message}", GLogEnum.error);
                //执行失败打印，将模型移除出队列
                if (kit != null && _kitModelList != null && _kitModelList.Any(c => c.KitchenPrintTaskId == kit.KitchenPrintTaskId)) _kitModelList.Remove(_kitModelList.Find(c => c.KitchenPrintTaskId == kit.KitchenPrintTaskId));
                return;
            }
            finally
            {
                // Runs on every exit after the key check, including the empty-queue return, so
                // this key's slot no longer holds a running task.
                _printTaskList[keyName] = null;//设置任务为null
            }
        }
        /// <summary>
        /// 异常打印线程
        /// </summary>
        /// <param name="kitKey"></param>
        private void PrintAbnormalTaskFuc(object kitKey)
        {
            // Runs the same claim-and-print loop as the new worker, over _kitModelAbnormalList and
            // _printAbnormalTaskList. It has no pause between models, and kitKey is not
            // null-checked here.
            string keyName = kitKey.ToString();
            KitPrintModel kit = null;
            try
            {
                GC.Collect();
                while (true)
                {
                    kit = GetAbnormalKitModel(keyName);
                    if (kit == null) return;
                    PrintKitItemSheet(kit, 1);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"异常打印线程逻辑-新,TakId:{kit?.KitchenPrintTaskId}，异常:{ex.Message}", GLogEnum.error);
                //执行失败打印，将模型移除出队列
                if (kit != null && _kitModelAbnormalList != null && _kitModelAbnormalList.Any(c => c.KitchenPrintTaskId == kit.KitchenPrintTaskId)) _kitModelAbnormalList.Remove(_kitModelAbnormalList.Find(c => c.KitchenPrintTaskId == kit.KitchenPrintTaskId));
                return;
            }
            finally
            {
                _printAbnormalTaskList[keyName] = null;//设置任务为null
            }
        }
        /// <summary>
        /// Returns and removes the first model, in list order, whose IP or printer name equals the
        /// key. Because AddKitModel appends, each printer's models come out in the order they were
        /// added. The lock is reentrant, so a call from PrintTaskFucOld, which already holds it,
        /// does not block.
        /// </summary>
        private KitPrintModel GetKitModelOld(string kitKey)
        {
            KitPrintModel kit = null;
            lock (_kitModelListOld)
            {
                kit = _kitModelListOld.FirstOrDefault(s => (s.Param.Ip != null && s.Param.Ip.Equals(kitKey)) || (s.Param.PrinterName != null && s.Param.PrinterName.Equals(kitKey)));
                if (kit != null)
                {
                    _kitModelListOld.Remove(kit);
                }
            }
            return kit;
        }
        /// <summary>
        /// 获取厨打队列任务模型(新)
        /// </summary>
        /// <param name="kitKey">IP|打印机名称</param>
        /// <returns></returns>
        private KitPrintModel GetKitModel(string kitKey)
        {
            // Returns the first model, in list order, that is not yet executing and whose IP or
            // printer name equals the key, and marks it as executing; it returns null when none
            // matches. The Any check only skips the scan when every model is already executing.
            KitPrintModel kit = null;
            if (_kitModelList != null)
            {
                if (_kitModelList.Any(c => c.IsExecute == false))
                {
                    foreach (var item in _kitModelList)
                    {
                        if (item.IsExecute == false)
                        {
                            //校验IP
                            if ((item.Param.Ip != null && item.Param.Ip.Equals(kitKey)) || (item.Param.PrinterName != null && item.Param.PrinterName.Equals(kitKey)))
                            {
                                kit = item;
                                item.IsExecute = true;
                                break;
                            }
                        }
                    }
                }
            }
            return kit;
        }
        /// <summary>
        /// 获取异常打印模型
        /// </summary>
        /// <param name="kitKey"></param>
        /// <returns></returns>
        private KitPrintModel GetAbnormalKitModel(string kitKey)
        {
            // Uses the same selection and flagging rule as GetKitModel, applied to the abnormal
            // list.
            KitPrintModel kit = null;
            if (_kitModelAbnormalList != null)
            {
                if (_kitModelAbnormalList.Any(c => c.IsExecute == false))
                {
                    foreach (var item in _kitModelAbnormalList)
                    {
                        if (item.IsExecute == false)
                        {
                            //校验IP
                            if ((item.Param.Ip != null && item.Param.Ip.Equals(kitKey)) || (item.Param.PrinterName != null && item.Param.PrinterName.Equals(kitKey)))
                            {
                                kit = item;
                                item.IsExecute = true;
                                break;
                            }
                        }
                    }
                }
            }
            return kit;
        }

        /// <summary>
        /// 添加到厨打队列任务(旧)
        /// </summary>
        /// <param name="kitModel"></param>
        private void AddKitModel(KitPrintModel kitModel)
        {
            //如果是打印厨打模板预览则直接执行
            if (m_isPrintPreView == true)
            {
                // A preview prints at once on the calling thread and bypasses both the queue and
                // the worker.
                PrintKitItemSheetOld(kitModel);
                return;
            }
            //生成队列进行打印
            //进队
            lock (_kitModelListOld)
            {
                // TCP printers are keyed by IP and Windows printers by printer name. A blank key
                // returns before enqueueing, so that model is not printed. Other printer types
                // start no worker here but are still added to the list.
                switch (kitModel.Param.PrinterType)
                {
                    case PrinterTypeEnum.TCP:
                        if (string.IsNullOrWhiteSpace(kitModel.Param.Ip))
                        {
                            return;
                        }
                        //如果没有对应的关键词
                        if (!_printTaskList.ContainsKey(kitModel.Param.Ip))
                        {
                            _printTaskList.Add(kitModel.Param.Ip, null);
                        }
                        //如果没有任务
                        if (_printTaskList[kitModel.Param.Ip] == null)
                        {
                            // A worker starts only when the slot is empty. It needs this lock to
                            // read the queue, so it waits until the Add below has finished and
                            // then finds this model.
                            _printTaskList[kitModel.Param.Ip] = Task.Factory.StartNew(PrintTaskFucOld, kitModel.Param.Ip);
                        }
                        break;
                    case PrinterTypeEnum.WIN:
                        if (string.IsNullOrWhiteSpace(kitModel.Param.PrinterName))
                        {
                            return;
                        }
                        //如果没有对应的关键词
                        if (!_printTaskList.ContainsKey(kitModel.Param.PrinterName))
                        {
                            _printTaskList.Add(kitModel.Param.PrinterName, null);
                        }
                        //如果没有任务
                        if (_printTaskList[kitModel.Param.PrinterName] == null)
                        {
                            _printTaskList[kitModel.Param.PrinterName] = Task.Factory.StartNew(PrintTaskFucOld, kitModel.Param.PrinterName);
                        }
                        break;
                    default:
                        break;
                }
                _kitModelListOld.Add(kitModel);
            }
        }
    }
}
