/*
 * Runs the checkout dialog for a sale order. It loads the payment panels and adds any odd-amount
 * pay item, then saves the order the form has built. Save first calls ValidateData and GetData. It
 * then handles mobile-order checks, a server commit for certain pay modes, the offline save,
 * return-item records and the mobile status update. After that it updates the displays and calls
 * PrintOrder before returning OK to the form. State is shared through Bean.SaleOrder, which
 * GetData changes in place, the static SystemParmProxy.ib_DataDown flag and
 * LocalDALCacheData.Instance.IsReceivedDeskOrder, which is set when a save is aborted.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Payment.Main.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Odd;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CustDisplay;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main
{
    /// <summary>
    /// PBclass: FrmPayProcessor
    /// Desc: 结账处理类
    /// </summary>
    public class FrmPayProcessor : FrmBaseProcessor<FrmPay, FrmPayBean, SaleOrderProxy>
    {
        #region 构造函数
        /// <summary>
        /// The constructor does not assign Bean.SaleOrder here, yet GetData and Save read it
        /// without a null check, so it must be set before saving.
        /// </summary>
        public FrmPayProcessor(FrmPay _face)
        {
            this.Face = _face;
            this.Bean = new FrmPayBean();
            this.Proxy = new SaleOrderProxy();
        }
        /// <summary>
        /// Only forwards to InitData.
        /// </summary>
        public void SelectInit()
        {
            InitData();
        }
        #endregion
        /// <summary>
        /// 初始化支付方式
        /// </summary>
        public void InitData()
        {
            FrmPay faceFrmPay = this.Face;
            // When the shared static ib_DataDown flag is true, the payment-selection and other
            // panels reload their data. The flag is then reset, so the reload happens only once
            // each time the flag is set.
            if (SystemParmProxy.ib_DataDown == true)
            {
                faceFrmPay.paySelectPanel.InitData(null);
                faceFrmPay.other.InitData();
                SystemParmProxy.ib_DataDown = false;
            }

            SaleOrderData dataSaleOrder = this.Bean.SaleOrder;
            // Odd-amount trimming runs only for a non-return order that has a pay list and whose
            // RoundAmount is still zero.
            if (dataSaleOrder != null && dataSaleOrder.SaleType != OrderType.RETURN && dataSaleOrder.PayList != null && dataSaleOrder.RoundAmount == 0)
            {
                // The amount returned by TrimOdd becomes an odd pay item in the summary panel, and
                // the value it returns is kept in Bean.OddAmount.
                decimal decOddAmount = OddFace.TrimOdd(dataSaleOrder);
                this.Bean.OddAmount = faceFrmPay.paySummary.CreatPayItem_Odd(decOddAmount, true, null);
            }

        }

      

       
        #region 保存功能
        /// <summary>
        /// 保存功能
        /// </summary>
        public void Save()
        {
            // Declared outside the try so the catch block can pass it to ShowErrorMessage.
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            var proxyMobile = new MobileProxy();
            try
            {
                // A failed validation returns before the wait message is shown.
                if (!ValidateData())
                {
                    return;
                }
                SysUIAssistor.ShowMessage(this.Face, "正在保存，请稍候.............", 200, 0, true);

                // GetData marks the order submitted and paid and fills in a missing number. An
                // order that still has no number ends the save.
                SaleOrderData data = GetData();
                if (string.IsNullOrEmpty(data.OrderNo))
                {
                    return;
                }

                GLog.Instance.WriteLog(string.Format("订单[{0}]确认结账，应收金额{1}", data.OrderNo, data.SaleAmount.ToString("0.###")), GLogEnum.Server);

                //判断是否是手机端订单，手机端订单会在保存前判断订单是否已结账，或订单是否拆分
                if (data.FromType == OrderFromType.手机订单)
                {
                    // A mobile order already stored as an offline bill counts as settled: the user
                    // is told, its local data is deleted and nothing is uploaded.
                    if (proxyMobile.ExistOfflineBill(data.OrderNo))
                    {
                        //如果手机订单为离线单则直接删除订单，不上传
                        SysUIAssistor.ShowPrompt(string.Format("手机订单[{0}]已结账！", data.OrderNo));
                        proxyMobile.DeleteSaleOrderData(data.OrderNo);
                        return;
                    }

                    //判断是否是同一人拆单
                    var mobileRes = proxyMobile.IsSameUpdateTime(data);

                    // Any error message from IsSameUpdateTime aborts the save after a prompt and
                    // sets IsReceivedDeskOrder.
                    if (!string.IsNullOrEmpty(mobileRes.ErrMessage))
                    {
                        SysUIAssistor.ShowPrompt(mobileRes.ErrMessage);
                        LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                        return;
                    }
                }
                // Mobile orders, and orders with any payment whose mode code is SAV, SCO, COU or
                // GZK, are committed through SaleOrderService.SavCommit before the local save.
                // Other orders skip this step.
                if (data.FromType == OrderFromType.手机订单 || data.PayList.FindAll(f => f.PayMode.PayModeCode == "SAV"
                            || f.PayMode.PayModeCode == "SCO"
                            || f.PayMode.PayModeCode == "COU"
                            || f.PayMode.PayModeCode == "GZK").Count() > 0)
                {
                    SQLResult<bool> r = new SaleOrderService().SavCommit(data, false);
                    if (!string.IsNullOrEmpty(r.ErrMessage))
                    {
                        // If the error says this sale order already exists, the proxy deletes the
                        // order before the prompt. Any commit error ends the save.
                        if (r.ErrMessage.Contains(string.Format("销售单[{0}]已存在", data.OrderNo)))
                        {
                            base.Proxy.Delete(data);
                        }
                        SysUIAssistor.ShowPrompt(r.ErrMessage);
                        LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                        return;
                    }
                    // Memberstatus becomes 1 only after SavCommit returns no error.
                    data.Memberstatus = 1;
                }

                    // For returns, each item line becomes a ReturnItemData record stamped with the
                    // order number, tenant, branch, work time and return reason, and marked paid
                    // with Normal status. The list is built before the offline save so that a
                    // failed save can still log it. For sales it stays empty.
                    List<ReturnItemData> _returnItemList = new List<ReturnItemData>();
                if (data.SaleType == OrderType.RETURN)
                {
                    data.ItemList.ForEach(f =>
                    {
                        ReturnItemData itemData = new ReturnItemData();
                        itemData.BillNo = data.OrderNo;
                        itemData.TenantId = data.TenantId;
                        itemData.BranchId = data.BranchId;
                        itemData.ItemId = f.ItemId;
                        itemData.ItemName = f.ItemData.ItemName;
                        itemData.UnitName = f.UnitName;
                        itemData.Price = f.SalePrice;
                        itemData.Quantity = f.SaleQuantity;
                        itemData.OperDate = SysEnvironment.WorkTime;
                        itemData.Reason = data.ReturnReason;
                        itemData.IsPaid = "Y";
                        itemData.Flag = 1;
                        itemData.DataStatus = ReturnItemDataStatus.Normal;
                        _returnItemList.Add(itemData);
                    });

                       
                }
                // The offline save decides the rest. An error with null Data stores the return
                // records with Error status and stops. An error with non-null Data continues, and
                // the error is shown again after printing.
                result = base.Proxy.SaveToOffline(data, false);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowPrompt(result.ErrMessage);
                        if (result.Data==null)
                        {
                            foreach (var item in _returnItemList)
                            {
                                item.DataStatus = ReturnItemDataStatus.Error;
                            }
                            new ReturnItemProxy().InsertList(_returnItemList);
                        return;
                        }
                }
                // Return records reach this point with Normal status, both on success and on an
                // error that returned Data.
                if (_returnItemList!=null&&_returnItemList.Count>0)
                {
                    new ReturnItemProxy().InsertList(_returnItemList);

                }

                // Orders whose number contains "MB" have their mobile status set to 已结账 on a
                // background task that is not awaited.
                if (data.OrderNo.Contains("MB"))
                {
                    Task.Factory.StartNew(() =>
                    {
                        new MobileProxy().UpdateOrderStatus(data, MOrderStatus.已结账, SmartPosPro.LocalDAL.Mobile.PayType.Offline);
                    });
                }

                #region 客户显示
                if (data.SaleType != OrderType.RETURN)
                {
                    // Payments with action Pay are summed into cashAmount and those with 退款 into
                    // onlineAmount; other actions are ignored. For example, Pay entries of 50 and
                    // 20 with no 退款 entries give 70 and 0.
                    decimal cashAmount = 0;
                    decimal onlineAmount = 0;
                    if (data.PayList != null)
                    {
                        foreach (var p in data.PayList)
                        {
                            if (p.PayAction == PayAction.Pay)
                            {
                                cashAmount += p.PayAmount;
                            }
                            else if (p.PayAction == PayAction.退款)
                            {
                                onlineAmount += p.PayAmount;
                            }
                            
                        }
                    }

                    // The second screen is updated only if its static form instance exists.
                    if (FrmSecondScreen.Frm != null)
                    {
                        FrmSecondScreen.Frm.RefreshUI(data, false);
                        FrmSecondScreen.Frm.CheckOut(cashAmount, onlineAmount);
                    }

                    // onlineAmount is formatted with up to two decimals, so 12.50 is shown as
                    // "12.5".
                    CustDisplayProxy.ShowToCustDisppay(2, "", "", "", onlineAmount.ToString("0.##"));

                }
                #endregion
                //打印消费单
                PrintOrder(data);
                // The wait message is hidden once PrintOrder has started its background tasks.
                // Those tasks may still be running.
                SysUIAssistor.HideMessage(this.Face, true);
                // An offline-save error that came back with Data is shown here, and the dialog
                // gets no OK result.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(this.Face, result.ErrMessage, null);
                }
                else
                {
                    // When the ClosePay setting enables its view, a modal wait form blocks until
                    // it closes, and only then is OK returned.
                    var proxyClosePay = new OtherSettingProxy("ClosePay");
                    if(proxyClosePay.ClosePay.IsClosePayViewEnabled)
                    {
                        FrmPayWait payWaitForm = new FrmPayWait();
                        payWaitForm.ShowDialog();
                    }
                    this.Face.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above is shown on the form together with the current
                // save result.
                SysUIAssistor.ShowErrorMessage(this.Face, ex.Message, result);
            }
        }
        #endregion

        #region 获取单据数据
        /// <summary>
        /// 获取单据数据
        /// </summary>
        public SaleOrderData GetData()
        {
            FrmPay objFrmPay = this.Face;
            SaleOrderData data = this.Bean.SaleOrder;
            // Each call overwrites state, pay state and bill date on the bean's own order object.
            data.State = OrderState.已提交;
            data.PayState = OrderPayState.已支付;
            data.BillDate = SysEnvironment.WorkTime;
            if (string.IsNullOrEmpty(data.OrderNo))
            {
                // A missing order number is filled in by CreateInitOrder with the prefix argument
                // "FF".
                Proxy.CreateInitOrder(data, "FF");
            }
            // When Bean.OrderList is null or empty, the source fields hold only this order's id
            // and number, each wrapped in single quotes. For example, number A1 becomes 'A1'.
            if (this.Bean.OrderList == null || Bean.OrderList.Count == 0)
            {
                data.SourceIds = "'" + data.OrderId + "'";
                data.SourceNos = "'" + data.OrderNo + "'";
            }
            return data;
        }

        #endregion

        #region 验证数据
        /// <summary>
        /// 验证数据
        /// </summary>
        public bool ValidateData()
        {
            FrmPay objFrmSale = this.Face;

            bool valid = true;
            // The initial true is always overwritten, so the result comes entirely from the
            // summary panel's check.
            valid = objFrmSale.paySummary.ValidateData();
            return valid;
        }
        #endregion
        /// <summary>
        /// For Scan orders, the dish-out record is saved first, then kitchen, label and
        /// total-receipt printing start as separate background tasks. For every order, one more
        /// task opens the cash box when needed and prints the sale receipt titled 结账单.
        /// </summary>
        private void PrintOrder(SaleOrderData _data)
        {
            if (_data.FromType==OrderFromType.Scan)
            {
                //记录出品状态
                 new  DishOutProxy().DishoutSave(_data, _data.ItemList.ToList(), "Y", "");

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Returns are sent to the kitchen as Cancel and sales as AddItem.
                        // Exceptions are only logged, so checkout is not interrupted.
                        new KitchenPrintProxy().KitPrint(_data,_data.ItemList, _data.SaleType == OrderType.RETURN ? KitPrintType.Cancel : KitPrintType.AddItem, null);
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog(string.Format("厨打失败：{0}", ex), GLogEnum.Error);
                    }

                });
                //打印标签
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (_data.SaleType != OrderType.RETURN)
                        {
                            // Labels are printed only for non-return orders.
                            new PrintTemplate().PrintLabel(_data, _data.ItemList, true, 1);
                        }
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog(string.Format("标签打印失败：{0}", ex), GLogEnum.Error);
                    }
                });
                Task.Factory.StartNew(() =>
                {
                    // Total-receipt errors are shown unless the message contains 未开启.
                    var resPrintTotal = new PrintTemplate().TotalReceipt(_data, _data.ItemList, true, false, tryagain: 1);
                    //打印小票
                    if (!string.IsNullOrEmpty(resPrintTotal.ErrMessage) && !resPrintTotal.ErrMessage.Contains("未开启"))
                    {
                        SysUIAssistor.ShowErrorMessage(resPrintTotal.ErrMessage);
                    }
                });
            }
            Task.Factory.StartNew(() =>
            {
                //开钱箱
                if (_data.PayList.Any(f => f.PayMode.PayModeCode.Equals("CAS")))
                {
                    // The cash box opens only when a payment has mode code CAS. A prompt appears
                    // only when there is an error message and Data is false.
                    var resOpen = new Service.Device.CashBoxProxy().OpenCashBox();
                    if (!string.IsNullOrEmpty(resOpen.ErrMessage) && !resOpen.Data)
                    {
                        SysUIAssistor.ShowPrompt("开钱箱提示", resOpen.ErrMessage);
                    }
                }

                // The sale receipt is printed for every order, whatever its FromType. Errors
                // containing 未开启 are not shown.
                var resPrint = new PrintTemplate().SaleReceipt(_data, _data.ItemList, "结账单", tryagain: 1);
                if (!string.IsNullOrEmpty(resPrint.ErrMessage) && !resPrint.ErrMessage.Contains("未开启"))
                {
                    SysUIAssistor.ShowErrorMessage(resPrint.ErrMessage);
                }
            });
        }
    }
}
