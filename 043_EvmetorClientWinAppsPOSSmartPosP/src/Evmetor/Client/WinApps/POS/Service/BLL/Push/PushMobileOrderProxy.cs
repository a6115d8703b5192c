/*
 * Handles pushed mobile (scan-to-order) bill messages for the add, update and delete cases, each
 * given as a list of bill JSON objects. Every storage, lookup and print step is handed to a new
 * MobileProxy instance per call. Each handler checks the show-scan setting and stops when it is
 * off. Add saves bills not yet held locally, links dine-in bills to their table and can
 * auto-confirm unconfirmed ones. Update saves newly arrived bills, prints them once the server has
 * accepted them, and uploads, then deletes, paid and accepted ones on background tasks; delete
 * removes local copies. Results are reported through the RabbitClientArgs FreshUI flag and the
 * shared IsReceivedDeskOrder cache flag.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    /// <summary>
    /// 推送手机订单接口
    /// </summary>
    public class PushMobileOrderProxy : BasePushProxy
    {
        /// <summary>
        /// 新增推送手机订单
        /// </summary>
        /// <param name="_items"></param>
        /// <param name="_rabbitClientArgs"></param>
        protected override void AddItem(List<JObject> _items, RabbitClientArgs _rabbitClientArgs)
        {
            // The setting reader is created once per push, but GetShowScan is still called again
            // for every bill in the loop.
            OtherSettingProxy _otherSettingProxy = new OtherSettingProxy("NULL");

            // The whole incoming list is logged before any check, so pushes dropped by the setting
            // still appear in the log.
            GLog.Instance.WriteLog("扫码订单:推送新菜" + JsonConvert.SerializeObject(_items), GLogEnum.MobileOrder);

            // One try covers the whole loop, so an exception on one bill (for example a missing
            // BillNo or CardNo field, whose null value makes ToString throw) abandons the rest of
            // the list and the sound, but execution still goes on to auto-confirm.
            try
            {
                //新订单
                foreach (JObject _bill in _items)
                {
                    //不显示扫码订单，则不新增订单
                    if (!_otherSettingProxy.GetShowScan())
                    {
                        // The log names only the current bill, since the return below ends the
                        // method at this point.
                        GLog.Instance.WriteLog(string.Format("新增扫码订单[{0}],但关闭显示扫点单推送", _bill["BillNo"].ToString()), GLogEnum.MobileOrder);
                        // Return, not continue: this leaves the whole method, so the sound,
                        // auto-confirm and IsReceivedDeskOrder steps below are skipped, while
                        // bills saved earlier in this loop stay saved.
                        return;
                    }

                    // A bill already held online or offline is skipped; later bills in the same
                    // push are still saved.
                    if (ExistBill(_bill["BillNo"].ToString()))
                    {
                        continue;
                    }

                    //根据桌台卡号，设置订单类型，堂食
                    if (GetTableByCardNo(_bill["CardNo"].ToString()) != null)
                    {
                        // BillType 1 marks a dine-in bill. It is set on the JObject before
                        // AddMobileData so that the saved record carries it; bills whose card
                        // number has no table keep the type they arrived with.
                        _bill["BillType"] = 1;
                    }

                    //更新手机订单
                    if (AddMobileData(_bill))
                    {
                        //保存桌台订单信息
                        SaveTableByMobileOrder(_bill, "2");
                    }
                }

                //播放声音
                SysTool.playSound(3);
            }
            catch (Exception ex)
            {
                //数据异常，不往下执行
                GLog.Instance.WriteLog("手机订单保存失败，原因：" + ex.Message, GLogEnum.Exception);
            }

            //自动确认
            if (MobileProxy.ReceivingType)
            {
                // Auto-confirm walks the full pushed list, including bills the loop above skipped
                // as already held, and acts only on those whose MobileOrderStatus is 0. It runs
                // even when the save loop threw.
                try
                {
                    _items.ForEach(_bill =>
                    {
                        //只处理未确认订单
                        if (_bill["MobileOrderStatus"].ToString().Trim() == "0")
                        {
                            _bill = AuotoComfrim(_bill);
                        }
                    });
                }
                catch (Exception ex)
                {
                    //数据异常，不往下执行
                    GLog.Instance.WriteLog("手机订单自动接单失败，原因：" + ex.Message, GLogEnum.Exception);
                }
            }

            // Set after both phases so the desk-order view knows new data arrived. It is reached
            // even when either try block failed, but not after the show-scan return.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
        }


        /// <summary>
        /// 手机订单更新推送
        /// </summary>
        /// <param name="items"></param>
        /// <param name="_rabbitClientArgs"></param>
        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            OtherSettingProxy _otherSettingProxy = new OtherSettingProxy("NULL");
            // Here the setting is checked once for the whole list and before logging, so a dropped
            // update push leaves no copy of its data in the log.
            if (!_otherSettingProxy.GetShowScan())
            {
                GLog.Instance.WriteLog(string.Format("更新扫码订单,但关闭显示扫点单推送"), GLogEnum.MobileOrder);
                return;
            }

            GLog.Instance.WriteLog("扫码订单:推送修改菜" + JsonConvert.SerializeObject(items), GLogEnum.MobileOrder);

            // FreshUI is cleared first and raised only when a new bill is added below, so a push
            // made only of status changes does not refresh the screen.
            try
            {
                //【订单更新时不用刷新界面，在手机订单管理界面处理】
                _rabbitClientArgs.FreshUI = false;

                // Each bill goes through two independent steps: the new-bill save and print, then
                // a background upload task that is started for every bill whether or not the first
                // step applied.
                items.ForEach(_bill =>
                {

                    //1、新订单且本地不存在该订单，则新增订单并打印
                    if (IsNewMobileBill(_bill) && !ExistOfflineBill(_bill["BillNo"].ToString()))
                    {
                        //打印订单
                        List<JObject> _newsaleflows = NewSaleFlows(_bill);
                        // NewSaleFlows may return null or an empty list; then nothing prints, but
                        // the bill is still saved below.
                        if (_newsaleflows != null && _newsaleflows.Count > 0)
                        {
                            //预打订单
                            if (_bill["MobileOrderStatus"].ToString() == ((int)MOrderStatus.服务器已接单).ToString())
                            {
                                //打印标签
                                Task.Factory.StartNew(() =>
                                {
                                    // The label, kitchen and total prints run on separate tasks
                                    // with no set order between them; their exceptions are logged
                                    // by LogTaskError, not seen by the catch below.
                                    new MobileProxy().PrintLabel(_bill, _newsaleflows);
                                }).ContinueWith(LogTaskError);

                                //打印厨打
                                Task.Factory.StartNew(() =>
                                {
                                    PrintKitBill(_bill, _newsaleflows);
                                }).ContinueWith(LogTaskError);

                                //打印总单
                                Task.Factory.StartNew(() =>
                                {
                                    PrintTotalBill(_bill, _newsaleflows);
                                }).ContinueWith(LogTaskError);
                            }
                        }

                        //新增手机订单
                        AddMobileData(_bill);

                        //刷新界面[因为界面未展示 手机订单信息及统计提示信息]
                        _rabbitClientArgs.FreshUI = true;

                        //桌台订单变更
                        if (IsTableBill(_bill))
                        {
                            // Only table bills raise the desk-order flag; other new bills only
                            // refresh the UI.
                            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                        }
                    }

                    // The upload task is not awaited, so UpdateItem returns before uploads finish,
                    // and the task's exceptions reach LogTaskError rather than the catch below.
                    Task.Factory.StartNew(() =>
                    {
                        //已支付且已确认的订单进行上传、本地删除
                        if (_bill["PayStatus"].ToString() == "1" && !string.IsNullOrEmpty(_bill["PayFlows"].ToString()))
                        {                            
                            // Reached only for PayStatus "1" with a non-empty PayFlows; a paid
                            // bill whose status is not server-accepted is left as it is.
                            if (_bill["MobileOrderStatus"].ToString() == ((int)MOrderStatus.服务器已接单).ToString())
                            {
                                // The status is updated, the local copy deleted and the receipt
                                // printed only after the upload succeeds.
                                GLog.Instance.WriteLog($"手机订单[{_bill["BillNo"].ToString()}]已接单且已付款，流转到订单上传中", GLogEnum.MobileOrder);
                                //上传支付订单，更改手机订单状态为订单上传中
                                if (CommitMobileOrder(_bill) && UpdateOrderStatus(_bill, MOrderStatus.已结账))
                                {
                                    //删除本地手机订单
                                    DelLocalMobileBill(_bill["BillNo"].ToString());
                                    //打印订单
                                    PrintBill(_bill);
                                }
                            }
                        }

                    }).ContinueWith(LogTaskError);

                });
            }
            catch (Exception ex)
            {
                //数据异常，不往下执行
                GLog.Instance.WriteLog("手机订单更新失败，原因：" + ex.Message, GLogEnum.Exception);
            }

        }

        /// <summary>
        /// 手机订单删除推送
        /// </summary>
        /// <param name="items"></param>
        /// <param name="_rabbitClientArgs"></param>
        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            OtherSettingProxy _otherSettingProxy = new OtherSettingProxy("NULL");

            // The setting is read again for each bill. The first time it is off, the method
            // returns, so the remaining bills are kept and the final log line is not written.
            foreach (JObject _bill in items)
            {
                if (!_otherSettingProxy.GetShowScan())
                {
                    GLog.Instance.WriteLog(string.Format("删除扫码订单[{0}],但关闭显示扫码点餐推送", _bill["BillNo"].ToString()), GLogEnum.MobileOrder);
                    return;
                }

                //删除本地手机订单
                DelLocalMobileBill(_bill["BillNo"].ToString());

                // Only table bills raise the desk-order flag; DeleteItem never changes FreshUI.
                if (IsTableBill(_bill))
                {
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                }
            }


            // Logged last, so this entry appears only when every bill was processed; an empty list
            // logs an empty array.
            GLog.Instance.WriteLog("扫码订单:删除订单" + JsonConvert.SerializeObject(items), GLogEnum.MobileOrder);
        }

        /// <summary>
        /// 根据卡号判断是否堂食订单
        /// </summary>
        /// <param name="_cardno"></param>
        /// <returns></returns>
        public JObject GetTableByCardNo(string _cardno)
        {
            // AddItem treats a non-null result as meaning the card number belongs to a table,
            // which makes the bill dine-in.
            return new MobileProxy().GetTableByCardNo(_cardno);
        }

        /// <summary>
        /// 新增手机订单
        /// </summary>
        /// <param name="_bill">手机订单</param>
        /// <returns></returns>
        public bool AddMobileData(JObject _bill)
        {
            // AddItem uses the boolean result to decide whether to link the table, while
            // UpdateItem ignores it.
            return new MobileProxy().AddMobileData(_bill);
        }

        /// <summary>
        /// 删除本地手机订单
        /// </summary>
        /// <param name="_billNo">单号</param>
        /// <returns></returns>
        public bool DelLocalMobileBill(string _billNo)
        {
            // Called from both the paid-upload path and delete pushes, and neither looks at the
            // boolean result.
            return new MobileProxy().DeleteSaleOrderData(_billNo);
        }

        /// <summary>
        /// 保存桌台与手机订单关联
        /// </summary>
        /// <param name="_bill">手机订单</param>
        /// <param name="_tableOperType">桌台操作类型  0 开台  1.点菜 2.新订单</param>
        public void SaveTableByMobileOrder(JObject _bill, string _tableOperType)
        {
            // AddItem passes "2", the new-order operation type listed in the parameter comment.
            new MobileProxy().SaveTableByMobileOrder(_bill, _tableOperType);
        }

        /// <summary>
        /// 更改手机订单状态
        /// </summary>
        /// <param name="_bill">单据</param>
        /// <param name="_status">订单状态</param>
        /// <returns></returns>
        private bool UpdateOrderStatus(JObject _bill, MOrderStatus _status)
        {
            // Success is judged only by an empty or null ErrMessage; the pay type sent is always
            // PayType.Other.
            if (string.IsNullOrEmpty(new MobileProxy().UpdateOrderStatus(_bill, _status, PayType.Other).ErrMessage))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 上传支付订单
        /// </summary>
        /// <param name="_bill">单据</param>
        /// <returns></returns>
        private bool CommitMobileOrder(JObject _bill)
        {
            MobileProxy _mobileProxy = new MobileProxy();
            // The JSON bill is converted to SaleOrderData by the same proxy instance that then
            // uploads it; an empty or null ErrMessage counts as success.
            SaleOrderData _saleOrderData = _mobileProxy.ConvertToSaleOrderData(_bill);

            if (string.IsNullOrEmpty(_mobileProxy.CommitMobileOrder(_saleOrderData).ErrMessage))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Continuation for the fire-and-forget tasks above. It logs faulted tasks only, and
        /// GetBaseException unwraps the AggregateException to its innermost error so that the real
        /// message is logged.
        /// </summary>
        private void LogTaskError(Task _task)
        {
            if (_task.IsFaulted)
            {
                GLog.Instance.WriteLog("手机订单后台任务失败，原因：" + _task.Exception.GetBaseException().Message, GLogEnum.Exception);
            }
        }

        /// <summary>
        /// 自动确认
        /// </summary>
        /// <param name="_bill">流水单据</param>
        /// <returns></returns>
        public JObject AuotoComfrim(JObject _bill)
        {
            return new MobileProxy().AutoComfrim(_bill);
        }

        /// <summary>
        /// 判断手机订单是否已存在
        /// </summary>
        /// <param name="_billno">单据号</param>
        /// <returns></returns>
        private bool ExistBill(string _billno)
        {
            MobileProxy _mobileProxy = new MobileProxy();

            // Short-circuits, so the offline lookup runs only when the first lookup finds nothing.
            return _mobileProxy.ExistBill(_billno) || _mobileProxy.ExistOfflineBill(_billno);
        }

        /// <summary>
        /// 判断手机订单是否已存在
        /// </summary>
        /// <param name="_billno">单据号</param>
        /// <returns></returns>
        private bool ExistOfflineBill(string _billno)
        {
            MobileProxy _mobileProxy = new MobileProxy();

            // UpdateItem uses this offline-only check, while AddItem uses ExistBill, which tries
            // both lookups.
            return _mobileProxy.ExistOfflineBill(_billno);
        }

        /// <summary>
        /// 判断是否新订单
        /// </summary>
        /// <param name="_bill">订单</param>
        /// <returns></returns>
        private bool IsNewMobileBill(JObject _bill)
        {
            return new MobileProxy().IsNewMobileBill(_bill);
        }

        /// <summary>
        /// 获取新点的菜
        /// </summary>
        /// <param name="_bill"></param>
        /// <returns></returns>
        private List<JObject> NewSaleFlows(JObject _bill)
        {
            return new MobileProxy().NewSaleFlows(_bill);
        }

        /// <summary>
        /// 判断是否桌台订单
        /// </summary>
        /// <param name="_bill"></param>
        /// <returns></returns>
        private bool IsTableBill(JObject _bill)
        {
            return new MobileProxy().IsTableBill(_bill);
        }

        /// <summary>
        /// 打印厨打单
        /// </summary>
        /// <param name="_bill"></param>
        /// <param name="_newsaleflows"></param>
        private void PrintKitBill(JObject _bill, List<JObject> _newsaleflows)
        {
            new MobileProxy().PrintKitBill(_bill, _newsaleflows);
        }

        /// <summary>
        /// 打印总单
        /// </summary>
        /// <param name="_bill"></param>
        /// <param name="_newsaleflows"></param>
        private void PrintTotalBill(JObject _bill, List<JObject> _newsaleflows)
        {
            new MobileProxy().PrinTotaltBill(_bill, _newsaleflows);
        }

        /// <summary>
        /// 打印订单
        /// </summary>
        /// <param name="_bill"></param>
        private void PrintBill(JObject _bill)
        {
            // Passes null as the second argument, where the label, kitchen and total prints pass
            // the newly ordered sale flows.
            new MobileProxy().PrintBill(_bill, null);
        }

    }
}
