/*
 * Processes pushed mobile and scan-code orders for the POS. AddItem saves each newly arrived bill,
 * turns bills whose card number is bound to a table into table bills and records the table, then
 * can auto-confirm unconfirmed bills. UpdateItem saves newly placed bills and prints their label,
 * kitchen and total tickets on background tasks. It also commits paid, accepted bills and then
 * deletes their local copy. DeleteItem removes local copies. Each helper builds a new MobileProxy
 * and forwards to it, so no state is kept between calls apart from
 * LocalDALCacheData.Instance.IsReceivedDeskOrder, which all three handlers set to true.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Base;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Mobile;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Table;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Check;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Client;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.Mobile;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.Table;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    public class PushMobileOrderProxy : BasePushProxy
    {



        public PushMobileOrderProxy()
        {
        }

        /// <summary>
        /// 新增单据
        /// </summary>
        /// <param name="_items">推送单据集合</param>
        /// <param name="_rabbitClientArgs">推送参数</param>
        protected override void AddItem(List<JObject> _items, RabbitClientArgs _rabbitClientArgs)
        {
            var otherSettingProxy = new OtherSettingProxy("NULL");

            // The whole batch is logged before any check, so it is logged even when the show-scan
            // setting then stops processing.
            GLog.Instance.WriteLog("扫码订单:推送新菜" + JsonConvert.SerializeObject(_items), GLogEnum.MobileOrder);
            try
            {
                // The show-scan setting is rechecked for each bill. Its return leaves the whole
                // method. Later bills, the sound, auto-confirm and the IsReceivedDeskOrder flag
                // are all skipped. A bill that already exists is skipped on its own.
                foreach (JObject _bill in _items)
                {
                    if (!otherSettingProxy.GetShowScan())
                    {
                        GLog.Instance.WriteLog($"新增扫码订单[{_bill["BillNo"].ToString()}],但关闭显示扫点餐推送", GLogEnum.MobileOrder);
                        return;
                    }
                    // ExistBill looks in both the stored bills and the offline bills waiting for
                    // upload, so a push that repeats a known bill number is not inserted a second
                    // time.
                    if (ExistBill(_bill["BillNo"].ToString()))
                    {
                        continue;
                    }
                    // A non-null result means the card number belongs to a table. BillType is
                    // changed in place on the JObject, so the changed value is also what
                    // AddMobileData stores and what the auto-confirm loop below sees.
                    if (GetTableByCardNo(_bill["CardNo"].ToString()) != null)
                    {
                        _bill["BillType"] = (int)BillType.Table;
                    }
                    // The table record is written only when the bill was stored. The "2" operation
                    // type is passed through to MobileProxy unchanged.
                    if (AddMobileData(_bill))
                    {
                        SaveTableByMobileOrder(_bill, "2");
                    }
                }
                //音效提示
                SysTool.playSound(3);
            }
            catch (Exception ex)
            {
                // An exception stops the remaining bills and the sound, but execution still
                // continues to auto-confirm and to the IsReceivedDeskOrder flag.
                GLog.Instance.WriteLog("手机订单保存失败，原因：" + ex.Message, GLogEnum.Debug);
            }

            //自动确认设置
            //判断手机订单的接单方式
            if (MobileProxy.ReceivingType)
            {
                try
                {
                    // This loop walks the original _items, including bills skipped above as
                    // duplicates. Only bills whose trimmed MobileOrderStatus is "0" qualify, and
                    // an exception on one bill ends the loop for the rest.
                    _items.ForEach(_bill =>
                    {
                        //如果手机订单是未确认状态，并且后台【手机点餐】参数设置了自动确认，就自动确认
                        if (_bill["MobileOrderStatus"].ToString().Trim() == "0")
                        {
                            // Assigning to the lambda parameter replaces only the local reference,
                            // so the list keeps its original JObject and the returned object goes
                            // no further.
                            _bill = AuotoComfrim(_bill);
                        }
                    });
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog("手机订单自动接单失败，原因：" + ex.Message, GLogEnum.Debug);
                }
            }

            // This runs after any batch that passed the show-scan check, even if nothing was
            // stored or an exception was caught above.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        /// <param name="_items">推送单据集合</param>
        /// <param name="_rabbitClientArgs">推送参数</param>
        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            var otherSettingProxy = new OtherSettingProxy("NULL");
            // Unlike AddItem and DeleteItem, the setting is checked once for the whole batch,
            // before anything is logged.
            if (!otherSettingProxy.GetShowScan())
            {
                GLog.Instance.WriteLog($"更新扫码订单,但关闭显示扫点餐推送", GLogEnum.MobileOrder);
                return;
            }
            GLog.Instance.WriteLog("扫码订单:推送修改菜" + JsonConvert.SerializeObject(items), GLogEnum.MobileOrder);
            try
            {

                // FreshUI is reset to false and set back to true below only when at least one new
                // bill is stored in this batch.
                _rabbitClientArgs.FreshUI = false;
                items.ForEach(_bill =>
                {
                    // Only bills that MobileProxy reports as new and that are not already queued
                    // for offline upload are printed and stored here.
                    if (IsNewMobileBill(_bill) && !ExistOfflineBill(_bill["BillNo"].ToString()))
                    {
                        //语音提示，最后统一打印
                        var _newsaleflows = NewSaleFlows(_bill);
                        // NewSaleFlows may return null or an empty list; either case skips
                        // printing but the bill is still stored.
                        if (_newsaleflows != null && _newsaleflows.Count > 0)
                        {
                            // The three print jobs start only for accepted bills and run in
                            // parallel on the thread pool, so their order is not fixed. A failure
                            // in one is only logged by LogTaskError and does not stop the others
                            // or the bill loop.
                            if (_bill["MobileOrderStatus"].ToString() == ((int)MOrderStatus.Acceptd).ToString())
                            {
                                //打印标签
                                Task.Factory.StartNew(() =>
                                {
                                    MobileProxy mobileSer = new MobileProxy();
                                    mobileSer.PrintLabel(_bill, _newsaleflows);
                                }).ContinueWith(LogTaskError);
                                //打印厨打
                                Task.Factory.StartNew(() =>
                                {
                                    PrintKitBill(_bill, _newsaleflows);
                                }).ContinueWith(LogTaskError);

                                Task.Factory.StartNew(() =>
                                {
                                    PrintTotalBill(_bill, _newsaleflows);
                                }).ContinueWith(LogTaskError);
                            }
                        }
                        // The bill is stored whatever happened with printing, and the returned
                        // success flag is not checked.
                        AddMobileData(_bill);
                        _rabbitClientArgs.FreshUI = true;
                        if (IsTableBill(_bill))
                        {
                            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                        }
                    }
                    // The payment task runs for every bill in the batch, new or not. Its
                    // exceptions happen off this thread, so the catch below never sees them and
                    // LogTaskError logs them instead.
                    Task.Factory.StartNew(() =>
                    {
                        //已付款的直接打印
                        if (_bill["PayStatus"].ToString() == ((int)MPayStatus.Done).ToString() && !string.IsNullOrEmpty(_bill["PayFlows"].ToString()))
                        {
                            //已接单的才能上传
                            if (_bill["MobileOrderStatus"].ToString() == ((int)MOrderStatus.Acceptd).ToString())
                            {
                                GLog.Instance.WriteLog($"手机订单[{_bill["BillNo"].ToString()}]已接单且已付款，流转到订单上传中", GLogEnum.MobileOrder);
                                // The status is updated, the local copy deleted and the receipt
                                // printed only after the commit succeeds.
                                if (CommitMobileOrder(_bill) && UpdateOrderStatus(_bill, MOrderStatus.Paid))
                                {
                                    DelLocalMobileBill(_bill["BillNo"].ToString());
                                    PrintBill(_bill);
                                }
                            }

                        }
                    }).ContinueWith(LogTaskError);
                });
            }
            catch (Exception ex)
            {
                // Only failures raised on this thread land here; a throw from one bill ends the
                // ForEach for the remaining bills.
                GLog.Instance.WriteLog("手机订单更新失败，原因：" + ex.Message, GLogEnum.Debug);
            }

        }

        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="items">推送单据集合</param>
        /// <param name="_rabbitClientArgs">推送参数</param>
        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            var otherSettingProxy = new OtherSettingProxy("NULL");

            foreach (JObject _bill in items)
            {
                // The setting is read again for each bill; a return leaves the remaining bills
                // undeleted and skips the batch log line below.
                if (!otherSettingProxy.GetShowScan())
                {
                    GLog.Instance.WriteLog($"删除扫码订单[{_bill["BillNo"].ToString()}],但关闭显示扫码点餐推送", GLogEnum.MobileOrder);
                    return;
                }
                // The delete result is ignored. IsTableBill is then asked about the pushed
                // JObject, not about the stored record.
                DelLocalMobileBill(_bill["BillNo"].ToString());
                if (IsTableBill(_bill))
                {
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                }
            }
            GLog.Instance.WriteLog("扫码订单:删除订单" + JsonConvert.SerializeObject(items), GLogEnum.MobileOrder);
        }


        #region 订单处理

        /// <summary>
        /// 是否通过卡被占用
        /// </summary>
        /// <param name="_cardno"></param>
        /// <returns></returns>
        public JObject GetTableByCardNo(string _cardno)
        {
            // Returns the table bound to the card, or null; AddItem treats any non-null result as
            // a table bill.
            MobileProxy mobileSer = new MobileProxy();
            return mobileSer.GetTableByCardNo(_cardno);
        }

        public bool AddMobileData(JObject _bill)
        {
            MobileProxy mobileSer = new MobileProxy();
            return mobileSer.AddMobileData(_bill);
        }

        public bool DelLocalMobileBill(string _billNo)
        {
            MobileProxy mobileSer = new MobileProxy();
            return mobileSer.DeleteSaleOrderData(_billNo);
        }

        public void SaveTableByMobileOrder(JObject _bill, string _tableOperType)
        {
            MobileProxy mobileSer = new MobileProxy();
            mobileSer.SaveTableByMobileOrder(_bill, _tableOperType);
        }

        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="_bill"></param>
        /// <returns></returns>
        private bool UpdateOrderStatus(JObject _bill, MOrderStatus _status)
        {
            MobileProxy mobileSer = new MobileProxy();
            // Every status change is sent with PayType.Mobile. Success means the result's
            // ErrMessage is null or empty.
            return string.IsNullOrEmpty(mobileSer.UpdateOrderStatus(_bill, _status, PayType.Mobile).ErrMessage) ? true : false;
        }
        private bool CommitMobileOrder(JObject _bill)
        {
            MobileProxy mobileSer = new MobileProxy();
            // The pushed JObject is first converted to a sale order model; the commit counts as
            // successful when its ErrMessage is null or empty.
            var model = mobileSer.ConvertToSaleOrderData(_bill);
            return string.IsNullOrEmpty(mobileSer.CommitMobileOrder(model).ErrMessage) ? true : false;
        }

        /// <summary>
        /// Used as the continuation of every background print and commit task. Only faulted tasks
        /// are logged, with the innermost exception's message; cancelled and completed tasks pass
        /// silently.
        /// </summary>
        private void LogTaskError(Task _task)
        {
            if (_task.IsFaulted)
            {
                GLog.Instance.WriteLog("手机订单后台任务失败，原因：" + _task.Exception.GetBaseException().Message, GLogEnum.Debug);
            }
        }

        public JObject AuotoComfrim(JObject _bill)
        {
            MobileProxy mobileSer = new MobileProxy();
            return mobileSer.AutoComfrim(_bill);
        }

        /// <summary>
        /// 单据存在
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        private bool ExistBill(string _billno)
        {
            MobileProxy mobileSer = new MobileProxy();
            // True when the bill is in either store, whereas ExistOfflineBill below checks only
            // the offline store.
            return mobileSer.ExistBill(_billno) || mobileSer.ExistOfflineBill(_billno);
        }
        /// <summary>
        /// 判断是否存在待上传订单
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        private bool ExistOfflineBill(string _billno)
        {
            MobileProxy mobileSer = new MobileProxy();
            return mobileSer.ExistOfflineBill(_billno);
        }

        /// <summary>
        /// 是否是已下单但是没有打印的订单
        /// </summary>
        /// <param name="_bill"></param>
        /// <returns></returns>
        private bool IsNewMobileBill(JObject _bill)
        {
            MobileProxy mobileSer = new MobileProxy();
            return mobileSer.IsNewMobileBill(_bill);
        }

        private List<JObject> NewSaleFlows(JObject _bill)
        {
            MobileProxy mobileSer = new MobileProxy();
            return mobileSer.NewSaleFlows(_bill);
        }


        private bool IsTableBill(JObject _bill)
        {
            MobileProxy mobileSer = new MobileProxy();
            return mobileSer.IsTableBill(_bill);
        }
        /// <summary>
        /// 打印厨打
        /// </summary>
        /// <param name="_bill"></param>
        /// <param name="_newsaleflows"></param>
        private void PrintKitBill(JObject _bill, List<JObject> _newsaleflows)
        {
            MobileProxy mobileSer = new MobileProxy();
            mobileSer.PrintKitBill(_bill, _newsaleflows);
        }

        //打印账单
        private void PrintTotalBill(JObject _bill, List<JObject> _newsaleflows)
        {
            MobileProxy mobileSer = new MobileProxy();
            // Forwards to MobileProxy.PrinTotaltBill with the same new sale lines that drive the
            // kitchen print.
            mobileSer.PrinTotaltBill(_bill, _newsaleflows);
        }

        /// <summary>
        /// 打印收款
        /// </summary>
        /// <param name="_bill"></param>
        private void PrintBill(JObject _bill)
        {
            MobileProxy mobileSer = new MobileProxy();
            mobileSer.PrintBill(_bill);
        }

        #endregion
    }
}
