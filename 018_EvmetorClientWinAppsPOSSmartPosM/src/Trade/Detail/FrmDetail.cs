/*
 * Shows a settled sale order in a point-of-sale client, and lets the operator reprint it, reopen
 * it for a new settlement, or refund it in whole or in part. The form builds five child panels in
 * InitFace and keeps the order in the bean held by a FrmDetailProcessor, which Bean and SaleData
 * read through. A refund starts in OrderRefund. It takes the return lines selected in the sale
 * panel, copies header data onto them with SyncRefundData, and checks quantities with
 * ValidateRefund. It then lets FullRefund or PartialRefund rebuild the pay list before submitting,
 * saving locally, logging and printing. ResetAccount and SwitchWorkMode first reload the order
 * through GetServerOrderDetail, and ResetAccount reuses OrderRefund to reverse the whole bill
 * before it recreates an open desk order or opens FrmCookBook.
 */
using Microsoft.Common;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.CookBook;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.Child.ReturnInfo;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.Child.SaleInfo;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.ReturnCause;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail
{
    /// <summary>
    /// 消费详情、点菜界面
    /// </summary>
    public class FrmDetail : FlatMaskBase
    {
        /// <summary>
        /// Order reads and writes: ResetAccount creates and saves the reopened order with it,
        /// GetServerOrderDetail reloads by order number, and ValidateRefund reads the stored
        /// offline copy of the bill.
        /// </summary>
        private readonly SaleOrderProxy orderProxy = new SaleOrderProxy();
        /// <summary>
        /// Desk lookups by name; ResetAccount queries one desk for each comma-separated entry of
        /// the order's CardNo and later sets their state.
        /// </summary>
        private readonly DeskProxy deskProxy = new DeskProxy();
        /// <summary>
        /// Sends kitchen tickets when PrintOrder runs in PrintTicket mode; OrderRefund creates its
        /// own instance for cancel tickets.
        /// </summary>
        private readonly KitchenPrintProxy m_kitchenprintproxy = new KitchenPrintProxy();
        /// <summary>
        /// Receipt and label printer for PrintOrder's template modes; OrderRefund builds a separate
        /// instance for the refund receipt.
        /// </summary>
        private readonly PrintTemplate m_printtemplate = new PrintTemplate();
        /// <summary>
        /// Pay-mode codes whose refunds go back through PaymentTool.MobileReturn in FullRefund and
        /// PartialRefund; any other code, apart from GH in FullRefund, only gets a local pay line.
        /// </summary>
        private string[] _paycode = new string[] { "ZFB", "WX", "SXP", "EF", "SXP_ALI", "SXP_WX", "CITICIB", "SXP_UNIONPAY" };

        /// <summary>
        /// These panels are created in InitFace during OnLoad, so they stay null until the form has
        /// loaded; SwitchWorkMode, OrderRefund, RoundCheck, SetEnabled and PrintOrder all reach
        /// into them.
        /// </summary>
        public BaseInfo baseInfo;
        public TitlePanel titlePanel;
        public SalePanel salePanel;
        public ReturnPanel returnPanel;
        public ButtonsFooter footer;
        /// <summary>
        /// Created in the constructor with a reference back to this form; Bean and SaleData read
        /// through it, and GetServerOrderDetail replaces its OrderData.
        /// </summary>
        public FrmDetailProcessor processor;

        /// <summary>
        /// Exposed through IsRefundMode; only SwitchWorkMode changes it, flipping it each time its
        /// checks pass.
        /// </summary>
        private bool m_isRefundMode;

        private IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel bannerFooter;
        public System.Windows.Forms.Panel bodyicc;
        private System.Windows.Forms.Panel bannerWork;
        /// <summary>
        /// Host panels: InitFace docks the return, sale, base-info and title panels into
        /// ccReturnInfo, ccSaleInfo, ccBaseInfo and ccTitle.
        /// </summary>
        public System.Windows.Forms.Panel ccReturnInfo;
        public System.Windows.Forms.Panel ccSaleInfo;
        private System.Windows.Forms.Panel bodyocc;
        private System.Windows.Forms.Panel fixedBanner;
        public System.Windows.Forms.Panel ccBaseInfo;
        public System.Windows.Forms.Panel ccTitle;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmDetail()
        {
            // Builds the designer layout first; the processor is created after it, and the child
            // panels only later in OnLoad.
            InitializeComponent();
            processor = new FrmDetailProcessor(this);
        }

        /// <summary>
        /// 获取详情界面数据
        /// </summary>
        public FrmDetailBean Bean {
            get {
                return processor.Bean;
            }
        }

        /// <summary>
        /// 获取或者设置订单数据
        /// </summary>
        public SaleOrderData SaleData
        {
            get { return processor.Bean.OrderData; }
            set { processor.Bean.OrderData = value; }
        }


        /// <summary>
        /// 获取退菜标识
        /// </summary>
        public bool IsRefundMode {
            get {
                return m_isRefundMode;
            }
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Panels are built here rather than in the constructor; the Shown handler that calls
            // SelectInit fires later, after they exist.
            InitFace();
        }
        /// <summary>
        /// 键盘按键事件触发
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            switch (e.KeyCode)
            {
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Up:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// 点单打印
        /// </summary>
        public void PrintOrder()
        {
            // Every edit below goes to the object returned by Serial.Copy, not to
            // processor.Bean.OrderData directly.
            SaleOrderData _order = Serial.Copy(processor.Bean.OrderData) as SaleOrderData;

            try
            {
                // Defaults to PrintFormView when the footer's print-mode combo has no selection. A
                // selected value is parsed into PrintMode and saved as the TradePrintMode
                // parameter, so a value that does not parse throws here and ends in the catch
                // prompt.
                PrintMode _printMode = PrintMode.PrintFormView; //读取配置中的出品方式
                ComItemData comItem = this.footer.cmbPrintMode.comboBox.SelectedItem as ComItemData;
                if (comItem != null) {
                    _printMode = (PrintMode)Enum.Parse(typeof(PrintMode), comItem.Value);
                    SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("TradePrintMode", comItem.Value ?? "1", -1);
                }
                List<SaleItemData> _printData = new List<SaleItemData>();
                // Keeps only lines that still have quantity after returns. _cloneData is the same
                // object as f, so the quantity set here changes the item inside _order's list.
                // Example: SaleQuantity 3 with ReturnQuantity 1 prints 2; SaleQuantity 1 with
                // ReturnQuantity 0 prints 1.
                _order.ItemList.ForEach(f =>
                {
                    if (f.SaleQuantity - f.ReturnQuantity > 0)
                    {
                        SaleItemData _cloneData = f;

                        if (f.SaleQuantity > 1)
                        {
                            _cloneData.SaleQuantity = f.SaleQuantity - f.ReturnQuantity;
                        }
                        else
                        {
                            _cloneData.SaleQuantity = f.SaleQuantity;
                        }

                        _printData.Add(_cloneData);
                    }
                });

                // When every line has been fully returned, nothing is printed and no task is
                // started.
                if (_printData.Count == 0)
                {
                    SysUIAssistor.ShowPrompt("打印提示", "菜品已全部退完，无法打印", 0, 0, 0, null, false);
                    return;
                }

                // Recomputes the printed total from the kept lines only. Lines with no SaleAmount,
                // or with a non-normal discount, are priced as SalePrice × SaleQuantity plus the
                // attach amounts. Normal-discount lines with a SaleAmount use that amount plus the
                // attach amounts. Example: price 10, quantity 2, AttachAmount 3 and child amounts
                // 0 give 23.
                _order.SaleAmount = _printData.Where(f => f.SaleAmount == 0 || (f.SaleAmount != 0 && f.DiscountType != DiscountType.NormalDiscount)).Sum<SaleItemData>(f => f.SalePrice * f.SaleQuantity + f.AttachAmount + f.ChildAttachAmount + f.ChildddPriceAmount) + _printData.Where(f => f.SaleAmount != 0 && f.DiscountType == DiscountType.NormalDiscount).Sum<SaleItemData>(f => f.SaleAmount + f.AttachAmount + f.ChildAttachAmount + f.ChildddPriceAmount);

                // Printing runs on a thread-pool task, so the method returns at once and each mode
                // reports success or ErrMessage through its own prompt; the catch below covers
                // only the steps up to queueing the task.
                Task.Factory.StartNew(() =>
                {
                    switch (_printMode)
                    {
                        // Sends the kept lines to the kitchen printer as an order ticket, using
                        // the recomputed total on _order.
                        case PrintMode.PrintTicket:
                            {
                                Microsoft.Common.SQLResult<string> _res = m_kitchenprintproxy.KitPrint(_order, _printData,KitPrintType.Order, null);

                                if (string.IsNullOrEmpty(_res.ErrMessage))
                                {
                                    SysUIAssistor.ShowPromptWithOffset("已发送打印指令！");
                                }
                                else
                                {
                                    SysUIAssistor.ShowPromptWithOffset(_res.ErrMessage);
                                }
                                break;
                            }
                        case PrintMode.ReceiptTemplate:
                            {
                                Microsoft.Common.SQLResult<string> _res = m_printtemplate.TotalReceipt(_order, _printData, true);
                                if (string.IsNullOrEmpty(_res.ErrMessage))
                                {
                                    SysUIAssistor.ShowPromptWithOffset("已打印！");
                                }
                                else
                                {
                                    SysUIAssistor.ShowPromptWithOffset(_res.ErrMessage);
                                }
                                break;
                            }
                        // Default mode: prints a sale receipt of the kept lines under a
                        // reprint-receipt title.
                        case PrintMode.PrintFormView:
                            {
                                var res = m_printtemplate.SaleReceipt(_order, _printData, "重打印小票");
                                if (string.IsNullOrEmpty(res.ErrMessage))
                                {
                                    SysUIAssistor.ShowPromptWithOffset("已打印！");
                                }
                                else
                                {
                                    SysUIAssistor.ShowPromptWithOffset(res.ErrMessage);
                                }
                            }
                            break;
                        case PrintMode.ReceiptTemplateAndTicket:

                            break;
                        // Prints labels for the kept lines through PrintLabel.
                        case PrintMode.NormalTemplate:
                            Microsoft.Common.SQLResult<string> _res1 = m_printtemplate.PrintLabel(_order, _printData);
                            if (string.IsNullOrEmpty(_res1.ErrMessage))
                            {
                                SysUIAssistor.ShowPromptWithOffset("已打印！");
                            }
                            else
                            {
                                SysUIAssistor.ShowPromptWithOffset(_res1.ErrMessage);
                            }
                            break;
                    }
                });
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("打印异常", ex.Message, 0, 0, 0, null, false);
            }
        }

        /// <summary>
        /// 重新结账
        /// </summary>
        public void ResetAccount()
        {
            // 经理授权 
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.AntiSettlement && !SysEnvironment.LoginData.OperatorData.UserCode.Equals("1001")) { // 超级管理员
                // Operators without the anti-settlement grant, other than user code 1001, must
                // pass an Op_AntiSettlement authority dialog before anything else is checked.
                DialogResult quantSel = SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.Op_AntiSettlement), false, null, true);
                if (quantSel != DialogResult.OK)
                {
                    return;
                }
            }
            // Wct orders are blocked unless the tenant's ScanCodePayWay parameter is 2; when the
            // parameter is unset it reads as 1, which blocks.
            if (processor.Bean.OrderData.FromType == OrderFromType.Wct && SystemParamTool.GetValue("ScanCodePayWay", "1", SysEnvironment.LoginData.OperatorData.TenantId) != "2")
            {
                SysUIAssistor.ShowPromptWithOffset("微餐厅餐前支付的订单，不能重新结账");
                return;
            }

            // An unuploaded bill, an IPMS_GZ bill (on-account, per the prompt) and a failed server
            // reload each stop the flow before the confirmation dialog.
            if (SaleData.UploadStatus == UploadState.UnUpload)
            {
                SysUIAssistor.ShowPromptWithOffset("单据未上传，不能重新结账。");
                return;
            }

            if (processor.Bean.OrderData.PayList.Exists(f => f.PayMode.PayModeCode == "IPMS_GZ"))
            {
                SysUIAssistor.ShowPrompt("提示", "挂账单不允许重新结账", 0, 0, 0, null, false);
                return;
            }
            // Reloads the order from the server and redisplays it, so the refund below works on
            // current data; returns true without a reload when TradeUseOnline is 1.
            if (!GetServerOrderDetail())
            {
                return;
            }
            if (SysUIAssistor.ShowConfirmWithOffset("将会反结账!\r\n 是否继续操作?") != DialogResult.OK)
            {
                return;
            }

            try
            {
                // Reverses the whole bill. _isPart false forces the full-refund path. Tips stay
                // on, so the route prompt can appear. The reason dialog is skipped because
                // _isShowMemo is false, and no refund receipt is printed.
                if (OrderRefund(false, true, false, false))
                {
                    // After the refund, lines are put back in RecNo order, negative-amount lines
                    // have OriginalAmount and SaleAmount negated, and every line is reset to Init.
                    var items = processor.Bean.OrderData.ItemList.OrderBy(x => x.RecNo).ToList();
                    processor.Bean.OrderData.ItemList = items;
                    processor.Bean.OrderData.ItemList.ForEach(f =>
                    {
                        if (f.SaleRealAmount < 0)
                        {
                            f.OriginalAmount = -f.OriginalAmount;
                            f.SaleAmount = -f.SaleAmount;
                        }
                        // 将操作状态都调整为初始化 ，因为点菜界面中界面做了重新赋值
                        f.ActionType = SeleItemActionType.Init;
                    });
                    // Looks up only the first comma-separated desk name; whether it is found
                    // decides between rebuilding a desk order and opening FrmCookBook.
                    Microsoft.Common.SQLResult<List<DeskData>> deskRes = deskProxy.GetTableByDeskName(processor.Bean.OrderData.CardNo.Split(',')[0], ib: false);
                    // Only desk, mobile, Wct and WechatWaiter orders with a found desk are rebuilt
                    // as an open table order; all others fall through to FrmCookBook.
                    if (processor.Bean.OrderData.FromType == OrderFromType.Desk || processor.Bean.OrderData.FromType == OrderFromType.Mobile || processor.Bean.OrderData.FromType == OrderFromType.Wct || processor.Bean.OrderData.FromType == OrderFromType.WechatWaiter)
                    {
                        if (deskRes.Data != null && deskRes.Data.Count>0)
                        {
                            // Each listed desk is fetched again and appended to DeskList; the
                            // first one becomes the master with IsMaster "1".
                            string[] cardNos = processor.Bean.OrderData.CardNo.Split(',');
                            for (int i = 0; i < cardNos.Length; i++)
                            {
                                //已开台
                                DeskData desk = deskProxy.GetTableByDeskName(cardNos[i], ib: false).Data[0];

                                if (i == 0)
                                {
                                    desk.IsMaster = "1";
                                }
                                processor.Bean.OrderData.DeskList.Add(desk);                                      
                            }
                            // Wct orders reopen as ordered and the others as Using; PayList is
                            // cleared, so the new order carries no payments.
                            processor.Bean.OrderData.State = processor.Bean.OrderData.FromType == OrderFromType.Wct ? OrderState.已下单 : OrderState.Using;
                            processor.Bean.OrderData.PayList = null;
                            processor.Bean.OrderData.DeskData.MasterDesk = null;
                            foreach (SaleItemData item in processor.Bean.OrderData.ItemList)
                            {
                                // Spec attachment prices come off RetailPrice; for example retail
                                // 30 with a spec at 5 leaves 25.
                                foreach (var attachItem in item.AttachPropertyItemList)//规格
                                {
                                    if (attachItem.PropertyCode == "spec")
                                        item.ItemData.PriceData.RetailPrice -= attachItem.Price;
                                }
                                item.ProgressState = SaleItemProgressStatus.Cooked;//出品完成
                            }
                            #region 重新生成账单
                            // Creates the new order with the prefix from GetOrderNum, saves it,
                            // then marks every desk Using; any ErrMessage stops at that step with
                            // a prompt and leaves IsReceivedDeskOrder unset.
                            var _orderRes = orderProxy.CreateInitOrder(processor.Bean.OrderData, GetOrderNum(processor.Bean.OrderData.FromType));
                            if (!string.IsNullOrEmpty(_orderRes.ErrMessage))
                            {
                                SysUIAssistor.ShowPromptWithOffset(_orderRes.ErrMessage);
                                return;
                            }
                            var _saveRes = orderProxy.Save(processor.Bean.OrderData);

                            if (!string.IsNullOrEmpty(_saveRes.ErrMessage))
                            {
                                SysUIAssistor.ShowPromptWithOffset(_saveRes.ErrMessage);
                                return;
                            }
                            var stateRes = new DeskProxy().UpdataState(processor.Bean.OrderData.DeskList, DeskState.Using, DateTime.Now.ToShortDateString());

                            if (!string.IsNullOrEmpty(stateRes.ErrMessage))
                            {
                                SysUIAssistor.ShowPromptWithOffset(stateRes.ErrMessage);
                                return;
                            }
                            SysUIAssistor.ShowPromptWithOffset("账单已重新生成，可往桌台重新结账");
                            Close();
                            #endregion
                            // Set only after a successful rebuild; it still runs after Close
                            // because Close does not end the method.
                            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                            return;
                        }
                    }

                    // Fallback for other order sources, or when no desk is found: the refunded
                    // order opens in FrmCookBook as a dine-in sale with all discounts cleared, and
                    // this form closes whatever that dialog returns.
                    FrmCookBook cookBookMaster = new FrmCookBook();
                    cookBookMaster.Owner = this;
                    cookBookMaster.SaleOrder = processor.Bean.OrderData;
                    cookBookMaster.SaleOrder.SaleType = OrderType.eat;  // 结账后不能服下
                    cookBookMaster.SaleOrder.ItemList.ForEach(f =>
                    {
                        f.ActionType = SeleItemActionType.Init;
                        f.DiscountType = DiscountType.NormalDiscount;
                        f.DiscountReason = DiscountReason.None;
                    });

                    if (SysUIAssistor.ShowDialog(cookBookMaster) == DialogResult.OK)
                    {
                        SysUIAssistor.ShowPromptWithOffset("重新结账成功！");
                    }
                    Close();

                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                }
                
            }
            catch (Exception err)
            {
                // Exceptions from the refund or the rebuild surface as a prompt, and the form
                // stays open.
                SysUIAssistor.ShowPrompt("重新结账提示", err.Message);
            }
        }

        /// <summary>
        /// Order-number prefix passed to CreateInitOrder: Mobile gives MB, Wct gives WCT, every
        /// other source TF. FullRefund also treats any order number containing MB as a mobile
        /// order.
        /// </summary>
        public string GetOrderNum(OrderFromType fromType)
        {
            switch (fromType)
            {
                case OrderFromType.Mobile:
                    return "MB";
                case OrderFromType.Wct:
                    return "WCT";
                default:
                    return "TF";
            }
        }
        /// <summary>
        /// 退菜
        /// </summary>
        public bool SetReturnReason()
        {
            // Opens the reason dialog over the shared mask form; a result other than OK abandons
            // the refund.
            Microsoft.WinControls.Base.FlatMaskBase _mask = new FrmRetunCauseInfo();

            if (UIAssistor.ShowMaskDialog(SysEnvironment.MaskForm, _mask) != DialogResult.OK)
            {
                return false;
            }

            // The reason is written to the bean's order, and SyncRefundData copies it to the
            // return order from there, so this must run before SyncRefundData.
            processor.Bean.OrderData.ReturnReason = ((FrmRetunCauseInfo)_mask).InfoStr;

            return true;
        }

        /// <summary>
        /// 更新退单数据
        /// <param name="_returnOrder">退单数据</param>
        /// </summary>
        public void SyncRefundData(SaleOrderData _returnOrder)
        {
            // Header fields come from the Serial.Copy result of the current order. The return
            // order reuses the sale's OrderId and OrderNo, is typed Returned and marked paid, and
            // is stamped with the current time.
            SaleOrderData _data = Serial.Copy(processor.Bean.OrderData) as SaleOrderData;

            _returnOrder.SourceBillNo = _data.SourceBillNo;
            _returnOrder.SourceBillId = _data.SourceBillId;
            _returnOrder.OrderId = _data.OrderId;  //退单ID和正式账单ID相同
            _returnOrder.OrderNo = _data.OrderNo;
            _returnOrder.OperatorData = _data.OperatorData;
            _returnOrder.SaleType = OrderType.Returned;
            _returnOrder.MemberId = _data.MemberId; //会员ID
            _returnOrder.MemberInfo = _data.MemberInfo;
            _returnOrder.CardNo = _data.CardNo;
            _returnOrder.TakeNo = _data.TakeNo;
            _returnOrder.IsPackage = _data.IsPackage;
            _returnOrder.DiscountType = _data.DiscountType;
            _returnOrder.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _returnOrder.Memo = _data.Memo;
            _returnOrder.PayState = OrderPayState.hasPayed;//已结账状态
            _returnOrder.ReturnReason = _data.ReturnReason;
            _returnOrder.ReturnInfoList = _data.ReturnInfoList;
            _returnOrder.FromType = _data.FromType;
            _returnOrder.OrderDeliverType =_data.OrderDeliverType;
            // PayList starts as the copy's list, which RoundCheck and PartialRefund read and
            // FullRefund or PartialRefund replace. The SaleAmount summed next follows PrintOrder's
            // rule without the child amounts. With a return quantity of -2 at price 10 and no
            // attach amount it gives -20, and OrderRefund logs its negation as the refunded sum.
            _returnOrder.PayList = _data.PayList;

            // 在调用该函数时，Itemlist已经构建，可以直接计算
            _returnOrder.SaleAmount =_returnOrder.ItemList.Where(f => f.SaleAmount == 0 || (f.SaleAmount != 0 && f.DiscountType != DiscountType.NormalDiscount)).Sum(f => f.SalePrice * f.SaleQuantity + f.AttachAmount) +
                _returnOrder.ItemList.Where(f => f.SaleAmount != 0 && f.DiscountType == DiscountType.NormalDiscount).Sum(f =>
                f.SaleAmount + f.AttachAmount);
        }

        /// <summary>
        /// 转换界面为可用状态
        /// </summary>
        public void SwitchWorkMode()
        {
            // Without the refund grant, an Op_Return authority dialog must succeed first; after
            // that, IPMS_GZ bills and a failed server reload stop the switch.
            bool _refundGrantResult = SysEnvironment.LoginData.OperatorData.GrantOption.Refund;
            if (!_refundGrantResult)
            {
                DialogResult refundSel = SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.Op_Return), false, null, true);
                if (refundSel != DialogResult.OK)
                {
                    return;
                }
            }
            if (processor.Bean.OrderData.PayList.Exists(f => f.PayMode.PayModeCode == "IPMS_GZ"))
            {
                SysUIAssistor.ShowPrompt("提示", "挂账单不允许退款", 0, 0, 0, null, false);
                return;
            }
            if (!GetServerOrderDetail())
            {
                return;
            }

            // Each successful call flips the mode, so a second call returns to the normal view;
            // the title, footer and sale panels then redraw.
            m_isRefundMode = !m_isRefundMode;
            titlePanel.ResetFace();
            footer.ResetFace();
            salePanel.ResetFace();
            salePanel.SetEnabled();
        }
        

        /// <summary>
        /// 生成退单，退回支付方式并保存
        /// </summary>
        /// <param name="_isPart">是否是退货</param>
        /// <returns></returns>
        public bool OrderRefund(bool _isPart, bool _isShowtips = true, bool _isShowMemo = true, bool _isPrint = true)
        {
            // Returns false on any refusal or failure before money moves. After FullRefund or
            // PartialRefund succeed, it returns false only on an excess-quantity error from
            // RefundTrade or when the operator declines saving locally; otherwise it returns true.
            bool _result = false;
            if (SaleData.UploadStatus == UploadState.UnUpload)
            {
                SysUIAssistor.ShowPromptWithOffset("单据未上传，不能退款。");
                return _result;
            }
            // A bill already marked SaleStatus 1 can still take part refunds, but not a whole-bill
            // refund.
            if (SaleData.SaleStatus == "1" & !_isPart)
            {
                SysUIAssistor.ShowPromptWithOffset("单据已退货，不能整单退款。");
                return _result;
            }
            // The return lines are the quantities the operator selected in the sale panel; the
            // member is carried over only when the sale has one.
            SaleOrderData _returnOrder = salePanel.GetReturnData();
            if (SaleData.MemberId > 0)
            {
                _returnOrder.MemberId = SaleData.MemberId;
                _returnOrder.MemberInfo = SaleData.MemberInfo;
            }
            if (_returnOrder.ItemList.Count == 0)
            {
                SysUIAssistor.ShowPrompt("提示", "请在商品列表中选择数量后退菜!", 0, 0, 0, null, false);
                return false;
            }
            // The reason dialog appears only when both tips and memo are on; ResetAccount and
            // RoundCheck skip it.
            if (_isShowtips & _isShowMemo)
            {
                if (!SetReturnReason())
                {
                    return false;
                }
            }

            //更新退单数据
            SyncRefundData(_returnOrder);

            // Return quantities are summed against what remains on the sale. Example: a one-line
            // sale with 3 left and -3 returned sums to 0, so with equal line counts the refund
            // counts as whole.
            decimal _returnQuantity = _returnOrder.ItemList.Sum(f => f.SaleQuantity);
            decimal _leftQuantity = processor.Bean.OrderData.ItemList.Sum(f => f.SaleQuantity - f.ReturnQuantity);

            // Rejects quantities beyond what the stored order still allows; ValidateRefund shows
            // its own prompt.
            if (!ValidateRefund(_returnOrder).Data)
            {
                return false;
            }

            //只退单品表,不在末尾加折扣，服务费，抹零
            if ((processor.Bean.OrderData.ItemList.Count == _returnOrder.ItemList.Count && _leftQuantity + _returnQuantity == 0) || _isPart == false)//整单退
            {
                // Whole-bill path: false means refund by the original route, true means cash.
                bool _isReturnPayByRmb = false;

                // The route question is skipped only when there is exactly one refund-action pay
                // line and some pay line is CAS. Without tips it is never asked and the original
                // route is used.
                if (processor.Bean.OrderData.PayList.Where(f => f.PayAction == PayAction.refund).ToList().Count != 1 || !processor.Bean.OrderData.PayList.Any(f => f.PayMode.PayModeCode.Equals("CAS")))
                {
                    if (_isShowtips)
                    {
                        // Yes keeps the original route, No switches to cash, and Cancel aborts
                        // before any money moves.
                        DialogResult _result1 = System.Windows.Forms.MessageBox.Show(this, "整单退款可以将已支付的金额原路退回，是否原路退回 \r\n，是：原路退回 否：退回现金 取消：退出?",
                        "退款提示", MessageBoxButtons.YesNoCancel);

                        if (_result1 == DialogResult.Yes)
                        {
                            _isReturnPayByRmb = false;
                        }
                        else if (_result1 == DialogResult.No)
                        {
                            _isReturnPayByRmb = true;
                        }
                        else if (_result1 == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }

                }
                _result = FullRefund(_returnOrder, _isReturnPayByRmb);

            }
            else
            {
                // Part path: RoundCheck returns false when the operator declined, or when it has
                // already run the refund of the remainder itself. In both cases true is returned
                // here without a second refund.
                if (!RoundCheck(_returnOrder))
                {
                    return true;
                }
                // Builds the refund pay line for the returned part, with reversed offsets when
                // this return finishes the order.
                _result = PartialRefund(_returnOrder);
            }
            if (!_result)
            {
                return _result;
            }

            #region 完成退款处理，需等待询问完毕          

            // From here the refund has been made, so the result stays true unless submission fails
            // and local saving is declined.
            _result = true;

            #region 退款成功，保存退单一级菜品退单记录
            // One ReturnItemData per returned line, marked paid, Flag 1 and UnUpload, stamped with
            // the shift work time; these are inserted locally after the trade is submitted.
            List<ReturnItemData> _returnItemList = new List<ReturnItemData>();
            _returnOrder.ItemList.ForEach(f =>
            {
                ReturnItemData _returnItem = new ReturnItemData();
                _returnItem.BillNo = _returnOrder.OrderNo;
                _returnItem.TenantId = _returnOrder.TenantId;
                _returnItem.BranchId = _returnOrder.BranchId;
                _returnItem.ItemId = f.ItemId;
                _returnItem.ItemName = f.ItemData.ItemName;
                _returnItem.UnitName = f.UnitName;
                _returnItem.Price = f.SalePrice;
                _returnItem.Quantity = f.SaleQuantity;
                _returnItem.OperDate = Evmetor.Client.WinApps.POS.Common.SysEnvironment.WorkTime;
                _returnItem.Reason = _returnOrder.ReturnReason;
                _returnItem.IsPaid = "Y";
                _returnItem.Flag =1;
                _returnItem.DataStatus = ReturnItemDataStatus.UnUpload;
                _returnItemList.Add(_returnItem);
            });
            #endregion


            // Submits the return order online; the prompts below treat the money as already
            // refunded at this point.
            var returnResult = this.processor.Proxy.RefundTrade(_returnOrder);

            if (!string.IsNullOrEmpty(returnResult.ErrMessage))
            {
                // An excess-quantity error ends with false and no local save. Any other error lets
                // the operator keep the refund locally for a later F8 upload.
                if (returnResult.ErrMessage.Contains("已超出可退数量"))
                {
                    SysUIAssistor.ShowPrompt("金额已退,但在线提交退菜数据失败", returnResult.ErrMessage);
                    return false;
                }

                DialogResult res = SysUIAssistor.ShowConfirm("金额已退,但在线提交退菜数据失败\n"
                    + "是否保存退款数据到本地(交班会统计),等待离线上传(按F8)?", returnResult.ErrMessage);

                if (res != DialogResult.OK)
                {
                    return false;
                }
            }

            // Only with tips on is the success prompt shown and the order marked LocalUploaded
            // before the offline save.
            if (_isShowtips)
            {
                SysUIAssistor.ShowPromptWithOffset("退款成功");
                _returnOrder.UploadStatus = UploadState.LocalUploaded;
            }

            // Failures of the offline save and of the return-item insert are logged and do not
            // change the result.
            Microsoft.Common.SQLResult<SaleOrderData> _localRet2 = this.processor.Proxy.SaveToOffline(_returnOrder, false);

            if (!string.IsNullOrEmpty(_localRet2.ErrMessage))
            {
                GLog.Instance.WriteLog(_localRet2.ErrMessage, GLogEnum.System);

                if (_result)
                {
                    SysUIAssistor.ShowPromptWithOffset("退菜数据保存在本地失败,");
                }
            }

            var returnItemRes = new ReturnItemProxy().InsertList(_returnItemList);
            if (!string.IsNullOrEmpty(returnItemRes.ErrMessage))
            {
               GLog.Instance.WriteLog(returnItemRes.ErrMessage, GLogEnum.System);
            }
            #endregion

            //如果退单的订单是来自于万餐厅 则通知万餐厅退菜
            if (_returnOrder.FromType == OrderFromType.WTA)
            {
                // WTA orders are also cancelled through the takeaway proxy; its result is not
                // checked.
                var wctproxy = new WctTakeAwayProxy();
                wctproxy.CancelOrder(_returnOrder, true);
            }

            //1小时内下的单需要提示厨打
            var normalPrintReturn = processor?.Bean?.OrderData;

            // Offers a kitchen cancel ticket when DateTimeExtend.GetTotalSeconds gives under 3600
            // between now and the order's CreateTime: 3000 asks, 4200 does not.
            if (normalPrintReturn != null && DateTimeExtend.GetTotalSeconds(DateTime.Now, normalPrintReturn.CreateTime) < 3600
                && SysUIAssistor.ShowConfirm(string.Format("订单[{0}]为1小时内下的单是否需要退菜厨打", processor.Bean.OrderData.OrderNo)) == DialogResult.OK)
            {
                var KitchenPrintProxy = new KitchenPrintProxy();
                KitchenPrintProxy.KitPrint(processor.Bean.OrderData, _returnOrder.ItemList, KitPrintType.Cancel, null);
            }

            //打印退款单
            if (_isPrint)
            {
                // The refund receipt prints on a background task, and the cash box opens when any
                // pay line uses CAS; only a box failure whose Data is false is reported.
                Task.Factory.StartNew(() =>
                {
                    SaleOrderData _data1 = Serial.Copy(_returnOrder) as SaleOrderData;

                    PrintTemplate _printDriver = new PrintTemplate();
                    _printDriver.SaleReceipt(_data1, _data1.ItemList, "结账单");

                    if (_returnOrder.PayList.Any(f => f.PayMode.PayModeCode.Equals("CAS")))
                    {
                        Microsoft.Common.SQLResult<bool> _cashBoxRes = new Evmetor.Client.WinApps.POS.Service.Device.CashBoxProxy().OpenCashBox();
                        if (!string.IsNullOrEmpty(_cashBoxRes.ErrMessage) && _cashBoxRes.Data == false)
                        {
                            SysUIAssistor.ShowPrompt("开钱箱提示", _cashBoxRes.ErrMessage, 0, 0, 0, null, false);
                        }
                    }
                });
            }


            //记录整单或者部分退
            if (processor.Bean.OrderData.ItemList.Count == _returnOrder.ItemList.Count && _leftQuantity + _returnQuantity == 0 || _isPart == false)//整单退
            {
                // Whole versus part uses the same test as the refund branch. The logged amount is
                // the negated SaleAmount, so -25.5 is written as 25.5; part refunds also list the
                // item names joined by commas.
                SpecialOperLogService.WriteSpecialOperLog(string.Format("单号：{0}，进行了整单退款，金额：{1}元", _returnOrder?.OrderNo, (-_returnOrder.SaleAmount).ToString("#.##")), _returnOrder?.OrderNo, LogAction.Return, "", BillLogType.Sale);
            }
            else
            {
                SpecialOperLogService.WriteSpecialOperLog(string.Format("单号：{0}，进行了部分退款，退款菜品：{1}，金额：{2}元", _returnOrder?.OrderNo, string.Join(",", _returnOrder.ItemList.Select(f => f.ItemName)), (-_returnOrder.SaleAmount).ToString("#.##")), _returnOrder?.OrderNo, LogAction.Return, "", BillLogType.Sale);
            }
            return _result;
        }

        /// <summary>
        /// 整单退款
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_returnPayByRmb"></param>
        /// <returns></returns>
        public bool FullRefund(SaleOrderData _data, bool _returnPayByRmb = false)
        {
            // Loads all local pay modes first; each rebuilt pay line takes its PayMode from this
            // list by code, and a query error aborts.
            List<PayItemData> _payitemsres = new List<PayItemData>();
            var proxy = new PayModeProxy();
            PayModeQuery query = new PayModeQuery();
            var payRes = proxy.Select(query);
            if (!string.IsNullOrEmpty(payRes.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("退款失败", "查询本地支付方式时出现异常：" + payRes.ErrMessage, 0, 0, 0, null, false);
                return false;
            }

            bool _hasreturn = false;

            // Mobile orders, by source or by an MB order number, go through the mobile service
            // first unless cash was chosen. ReturnSaleOrderOfMB can switch to cash through
            // _returnPayByRmb. A true _hasreturn makes the loop below skip the per-line
            // original-route calls.
            if (_data.FromType == OrderFromType.Mobile || _data.OrderNo.Contains("MB"))//微信手机点
            {
                if (!_returnPayByRmb)
                {
                    //如果是微信或者支付宝订单获取当前数据库的支付状态
                    if (!ReturnSaleOrderOfMB(_data, ref _hasreturn, ref _returnPayByRmb))
                    {
                        return false;
                    }
                    if (_hasreturn)
                    {
                        //手机订单退单成功
                        GLog.Instance.WriteLog(string.Format("手机订单[{0}]完成退款", _data.OrderNo), GLogEnum.Exception);
                    }
                }

            }

            // CCB payments need an extra confirmation, since the prompt says they can only be
            // returned as cash; they are mapped to CAS further down.
            if (processor.Bean.OrderData.PayList.Any(f => f.PayMode.PayModeCode.Equals("CCB")) && !_returnPayByRmb)

            {
                if (SysUIAssistor.ShowConfirm("退款提示", "建行龙支付只能退现金,请确认") != DialogResult.OK)
                {
                    return false;
                }
            }

            // Iterates the form's own PayList, not _data.PayList, so the pay line objects changed
            // here are the bean's, and they become _data.PayList at the end.
            foreach (PayItemData _payItem in processor.Bean.OrderData.PayList) //整单退不用服务费和抹零
            {
                // Pay-action lines are the offsets: each amount is folded into SaleAmount, then
                // negated. Example: SaleAmount -100 with an offset of 5 becomes -95, and the line
                // becomes -5.
                if (_payItem.PayAction == PayAction.pay)
                {
                    _data.SaleAmount += _payItem.PayAmount;
                    _payItem.PayAmount = -_payItem.PayAmount;
                    _payItem.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _payItem.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    _payItem.PayMode = payRes.Data.FirstOrDefault(p => p.PayModeCode == _payItem.PayMode.PayModeCode);
                    _payitemsres.Add(_payItem);
                }
                else//退款流水
                {
                    // Refund-action lines get an external refund only on the original route, and
                    // only when no mobile refund was already done.
                    string returnway = _payItem.PayMode.PayModeCode;
                    string returnname = _payItem.PayMode.PayModeName;
                    if (!_returnPayByRmb && !_hasreturn)
                    {
                        //如果是支付宝，微信原路退回
                        if (_paycode.Contains(_payItem.PayMode.PayModeCode))
                        {
                            GLog.Instance.WriteLog(string.Format("订单[{0}]移动退款", _data.OrderNo), GLogEnum.CustomerProfessionalBehavior);
                            // MobileReturn receives the line's own PayAmount; a Cancel dialog
                            // result offers cash, a retry or exit.
                            var result = PaymentTool.MobileReturn(returnway, _payItem, _payItem.PayAmount, this);

                            if (!string.IsNullOrEmpty(result.ErrMessage))
                            {
                                SysUIAssistor.ShowPrompt(returnname + "退款失败", result.ErrMessage, 0, 0, 0, null, false);
                                return false;
                            }
                            if (result.Data.DialogResult == DialogResult.Cancel)
                            {
                                DialogResult _result1 = System.Windows.Forms.MessageBox.Show(this, "原路退回失败，是否线下处理 \r\n，是：退回现金 否：再试一次 取消：退出?",
                                   "退款提示", MessageBoxButtons.YesNoCancel);

                                if (_result1 == DialogResult.Yes)
                                {
                                    // Choosing cash here only changes the code used to pick the
                                    // PayMode below.
                                    returnway = "CAS";
                                }
                                else if (_result1 == DialogResult.No)
                                {
                                    // The retry reruns every pay line from the start with
                                    // _returnPayByRmb false. Offset lines processed in the
                                    // earlier pass are restored first; refund lines stay negated.
                                    RestoreOffsetPays(_data, _payitemsres);
                                    return FullRefund(_data, false); //再试一次
                                }
                                else if (_result1 == DialogResult.Cancel)
                                {
                                    return false;
                                }
                            }
                        }

                        //如果是工行原路退回
                        if ("GH" == _payItem.PayMode.PayModeCode)
                        {
                            GLog.Instance.WriteLog(string.Format("订单[{0}]工行退款", _data.OrderNo), GLogEnum.Exception);
                            // GH lines use ICBCReturn, with the same cash, retry or exit handling.
                            var result = PaymentTool.ICBCReturn(_payItem, _payItem.PayAmount);
                            if (!string.IsNullOrEmpty(result.ErrMessage))
                            {
                                SysUIAssistor.ShowPrompt(returnname + "退款失败", result.ErrMessage, 0, 0, 0, null, false);
                                return false;
                            }

                            if (result.Data.DialogResult == DialogResult.Cancel)
                            {
                                DialogResult _result1 = System.Windows.Forms.MessageBox.Show(this, "原路退回失败，是否线下处理 \r\n，是：退回现金 否：再试一次 取消：退出?",
                                   "退款提示", MessageBoxButtons.YesNoCancel);

                                if (_result1 == DialogResult.Yes)
                                {
                                    returnway = "CAS";
                                }
                                else if (_result1 == DialogResult.No)
                                {
                                    RestoreOffsetPays(_data, _payitemsres);
                                    return FullRefund(_data, false);//再试一次
                                }
                                else if (_result1 == DialogResult.Cancel)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // -Math.Abs keeps a rerun stable: 30 becomes -30, and a retry leaves -30 as
                    // -30.
                    _payItem.PayAmount = -Math.Abs(_payItem.PayAmount);
                    _payItem.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _payItem.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    // CCB lines and the cash choice both map to the CAS pay mode; FirstOrDefault
                    // yields null when that code is not in the local list.
                    if (returnway.Equals("CCB") || _returnPayByRmb)
                    {
                        returnway = "CAS";
                    }

                    _payItem.PayMode = payRes.Data.FirstOrDefault(p => p.PayModeCode == returnway);
                    _payitemsres.Add(_payItem);
                }
            }

            // The rebuilt list replaces the return order's pay list, and OrderRefund submits it.
            _data.PayList = _payitemsres;

            return true;
        }

        /// <summary>
        /// Puts already reversed offset lines back to their original sign and amount.
        /// </summary>
        private void RestoreOffsetPays(SaleOrderData _data, List<PayItemData> _payitems)
        {
            // Exact inverse of FullRefund's offset step. With the example there, -5 goes back to 5
            // and SaleAmount goes from -95 to -100. Refund-action lines in the list are left
            // untouched.
            foreach (PayItemData _offset in _payitems.Where(p => p.PayAction == PayAction.pay))
            {
                _offset.PayAmount = -_offset.PayAmount;
                _data.SaleAmount -= _offset.PayAmount;
            }
        }

        /// <summary>
        /// 生成退单，退回支付方式并保存
        /// </summary>
        /// <param name="_data">退单数据</param>
        /// <returns></returns>
        public bool PartialRefund(SaleOrderData _data)
        {
            // Produces one refund pay line for the returned part, preceded by reversed offsets
            // when this return finishes the order.
            PayModeProxy proxy = new PayModeProxy();

            List<PayItemData> _payitemsres = new List<PayItemData>();
            string returnway = string.Empty;

            #region 当使用服务费和抹零退款时不可销账退部分退 直接退现金
            // Pay-action lines are the offsets and refund-action lines the source payments, both
            // read from the PayList that SyncRefundData copied onto the return order.
            List<PayItemData> offsetPay = _data.PayList.Where(f => f.PayAction == PayAction.pay).ToList();
            List<PayItemData> sourcePay = _data.PayList.Where(f => f.PayAction == PayAction.refund).ToList();
            PayItemData _sourcePay = new PayItemData();
            // More than one source payment forces a cash refund through a fresh pay line carrying
            // the CAS pay mode; with exactly one, its code decides the route.
            if (sourcePay.Count > 1)
            {
                SysUIAssistor.ShowPrompt("退款提示", "单据存在组合支付，只能退现金");
                returnway = "CAS";
                var payRes = proxy.SelectById(new PayModeQuery { PayModeCode = "CAS" });
                if (!string.IsNullOrEmpty(payRes.ErrMessage) || payRes.Data == null)
                {
                    SysUIAssistor.ShowPrompt("退款失败", "查询本地支付方式时出现异常：" + payRes.ErrMessage, 0, 0, 0, null, false);
                    return false;
                }
                _sourcePay.PayMode = payRes.Data;
            }
            else
            {
                _sourcePay = sourcePay.FirstOrDefault();
                returnway = _sourcePay.PayMode.PayModeCode;
            }

            // A single GH source payment stops here.
            if ("GH" == returnway)
            {
                SysUIAssistor.ShowPrompt("退款失败", "工行支付暂不支持部分退款");
                return false;
            }

            // The Serial.Copy result of the current order supplies the original sale quantities
            // for the completion tests.
            SaleOrderData _data1 = Serial.Copy(processor.Bean.OrderData) as SaleOrderData;

            //服务费和抹零
            if (offsetPay.Count > 0)//是否有服务费和抹零抵消
            {
                // The return finishes the order when earlier returned quantities plus this
                // return's returnable quantities equal all sold quantities, e.g. 2 earlier plus 3
                // now against 5 sold. Only then are the offsets folded into SaleAmount, negated
                // and added, with PayModeId set from the line's PayId.
                if (_data.ReturnInfoList.Sum(y => Math.Abs(y.Quantity)) + _data.ItemList.Sum(y => Math.Abs(y.ReturnAbleQty)) == _data1.ItemList.Sum(y => Math.Abs(y.SaleQuantity)))
                {
                    foreach (var sourceOffset in offsetPay)
                    {
                        _data.SaleAmount += sourceOffset.PayAmount;

                        sourceOffset.PayAmount = -sourceOffset.PayAmount;
                        sourceOffset.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                        sourceOffset.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                        sourceOffset.PayMode.PayModeId = sourceOffset.PayId;
                        _payitemsres.Add(sourceOffset);
                    }
                }
            }
            #endregion
            // The mobile refund is asked for _data.PayAmount, while _sourcePay.PayAmount and the
            // recorded line use SaleAmount.
            decimal _totalRefundPayAmt = _data.PayAmount;
            _sourcePay.PayAmount = _data.SaleAmount;
            // Only codes in _paycode go through MobileReturn. Cancel offers cash, which swaps in
            // the CAS pay mode, a retry on the same data, or exit.
            if (_paycode.Contains(_sourcePay.PayMode.PayModeCode))
            {
                GLog.Instance.WriteLog(string.Format("订单[{0}]移动退款", _data.OrderNo), GLogEnum.CustomerProfessionalBehavior);
                var result = PaymentTool.MobileReturn(returnway, _sourcePay, _totalRefundPayAmt, this);

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt(_sourcePay.PayMode.CurrencyName + "退款失败", result.ErrMessage, 0, 0, 0, null, false);
                    return false;
                }
                if (result.Data.DialogResult == DialogResult.Cancel)
                {
                    DialogResult _result1 = System.Windows.Forms.MessageBox.Show(this, "原路退回金额[" + _data.SaleAmount.ToString() + "]失败，是否线下处理 \r\n，[是：退回现金] [否：再试一次] [取消：退出]?",
                        "退款提示", MessageBoxButtons.YesNoCancel);

                    if (_result1 == DialogResult.Yes)
                    {
                        returnway = "CAS";
                        var payRes = proxy.SelectById(new PayModeQuery { PayModeCode = "CAS" });
                        if (!string.IsNullOrEmpty(payRes.ErrMessage) || payRes.Data == null)
                        {
                            SysUIAssistor.ShowPrompt("退款失败", "查询本地支付方式时出现异常：" + payRes.ErrMessage, 0, 0, 0, null, false);
                            return false;
                        }
                        _sourcePay.PayMode = payRes.Data;
                    }
                    else if (_result1 == DialogResult.No)
                    {
                        // The retry calls PartialRefund again on the same data. Offsets reversed
                        // in this pass are restored before it runs.
                        RestoreOffsetPays(_data, _payitemsres);
                        return this.PartialRefund(_data);
                    }
                    else if (_result1 == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            //刷卡退款生成支付记录
            PayItemData _payItem = new PayItemData();
            // The recorded refund line is always negative: a SaleAmount of -42 or 42 both give
            // -42.
            _payItem.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _payItem.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            _payItem.PayAmount = -Math.Abs(_data.SaleAmount);
            _payItem.PayMode = _sourcePay.PayMode;
            // SCO lines also carry a PayScore. When the order is finished, it is the source score
            // minus the scores already used in earlier pay flows of this bill, e.g. 100 - 30 = 70.
            // Otherwise it is the whole part of the refund, so -25.8 gives 25.
            if (_sourcePay.PayMode.PayModeCode == "SCO")
            {
                if (_data.ReturnInfoList.Sum(y => Math.Abs(y.Quantity)) + _data.ItemList.Sum(y => Math.Abs(y.ReturnAbleQty)) == _data1.ItemList.Sum(y => Math.Abs(y.SaleQuantity)))
                {
                    _payItem.PayScore = 0;
                    var payflowRes = new OfflineOrderProxy().SelectPayflowBySourceBillNo(_data.OrderNo);
                    if (payflowRes.Data != null && payflowRes.Data.Count > 0)
                    {
                        _payItem.PayScore = _sourcePay.PayScore - payflowRes.Data.Sum(y => Math.Abs(y.PayScore)); //已抵消的积分
                    }
                }
                else
                {
                    _payItem.PayScore = (int)Math.Floor(Math.Abs(_data.SaleAmount));
                }
            }

            // Any offsets come first, then this refund line; the list replaces _data.PayList.
            _payitemsres.Add(_payItem);
            _data.PayList = _payitemsres;
            return true;
        }

        /// <summary>
        /// 部分退款时服务费和抹零退
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public bool RoundCheck(SaleOrderData _data)
        {
            // Acts only when offsets exist. If money returned earlier plus this return reaches the
            // total source payments while items would still remain, e.g. 60 + 45 against 100 paid,
            // the operator is asked to return everything.
            List<PayItemData> offsetPay = _data.PayList.Where(f => f.PayAction == PayAction.pay).ToList();
            List<PayItemData> sourcePay = _data.PayList.Where(f => f.PayAction == PayAction.refund).ToList();
            if (offsetPay.Count > 0) //服务费和抹零抵消
            {
                SaleOrderData _data1 = Serial.Copy(processor.Bean.OrderData) as SaleOrderData;
                if (_data.ReturnInfoList.Sum(y => Math.Abs(y.SaleMoney)) + Math.Abs(_data.SaleAmount) >= sourcePay.Sum(y => Math.Abs(y.PayAmount)))
                {
                    if ((_data.ReturnInfoList.Sum(y => Math.Abs(y.Quantity)) + _data.ItemList.Sum(y => Math.Abs(y.ReturnAbleQty)) < _data1.ItemList.Sum(y => Math.Abs(y.SaleQuantity))))
                    {
                        if (SysUIAssistor.ShowConfirm("本次退款会将剩余菜品全部退还，是否继续操作！") != DialogResult.OK)
                        {
                            return false;
                        }
                        // On consent, the sale panel selects all remaining items and OrderRefund
                        // runs again as a part refund without the reason dialog. False then tells
                        // the outer OrderRefund not to continue, since this inner call has handled
                        // the refund.
                        this.salePanel.ReturnAllData();
                        this.OrderRefund(true, true, false);
                        return false;
                    }
                }
            }

            // With no offsets, the amount limit not reached, or quantities already complete, the
            // caller goes on with PartialRefund.
            return true;
        }
        /// <summary>
        /// 设置操作按钮的使用状态
        /// </summary>
        public void SetEnabled()
        {
            // Delegates to the footer, so it needs InitFace to have run.
            footer.SetEnabled();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            #region 顶部信息栏
            // Each child panel receives this form, is docked to fill its host and is stored in its
            // public field; only the title panel is reset here.
            BaseInfo _baseInfo = baseInfo = new BaseInfo(this);
            _baseInfo.Dock = DockStyle.Fill;
            ccBaseInfo.Controls.Add(_baseInfo);

            contentPanel.BackColor = System.Drawing.Color.White;
            TitlePanel _titlePanel = titlePanel = new TitlePanel(this);
            _titlePanel.Dock = DockStyle.Fill;
            ccTitle.Controls.Add(_titlePanel);
            _titlePanel.ResetFace();
            #endregion
            #region 主内容区
            SalePanel _salePanel = salePanel = new SalePanel(this);
            _salePanel.Dock = DockStyle.Fill;
            ccSaleInfo.Controls.Add(_salePanel);
            #endregion
            #region 退款内容区
            ReturnPanel _returnPanel = returnPanel = new ReturnPanel(this);
            _returnPanel.Dock = DockStyle.Fill;
            ccReturnInfo.Controls.Add(_returnPanel);
            #endregion

            #region 底部按钮区
            ButtonsFooter _footer = footer = new ButtonsFooter(this);
            _footer.Dock = DockStyle.Fill;
            bannerFooter.Controls.Add(_footer);
            #endregion
        }

        /// <summary>
        /// 线上的订单原路退回
        /// </summary>
        /// <param name="_order">退单数据</param>
        /// <param name="_hasreturn"></param>
        /// <param name="_returnPayByRmb"></param>
        /// <returns></returns>
        private bool ReturnSaleOrderOfMB(SaleOrderData _order, ref bool _hasreturn, ref bool _returnPayByRmb)
        {
            // Refunds a mobile order by changing its online status through MobileProxy, after
            // first reading the latest server copy of the bill.
            MobileProxy proxy = new MobileProxy();
            JObject obj;
            // If the server copy cannot be read, the operator may go on with the local order's
            // data, which the prompt calls a cash refund; Cancel aborts.
            SQLResult<SaleOrderData> salerecord = new BillDataService().SelectByNo(_order.OrderNo);
            //线上获取该订单的数据，判断线上是否支付或未支付
            if (!string.IsNullOrEmpty(salerecord.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("手机订单[{0}]PayStatus[{1}]退款:获取最新的订单失败，{2}。", _order.OrderNo, _order.PayState.ToString(), salerecord.ErrMessage), GLogEnum.Exception);
                if (SysUIAssistor.ShowConfirmWithOffset(string.Format("获取线上订单[{0}]数据失败，将进行线下现金退款，是否继续？", _order.OrderNo), salerecord.ErrMessage, 0) == DialogResult.Cancel)
                {
                    return false;
                }
                else
                {
                    obj = proxy.DeConvertSaleOrderData(_order);
                }
            }
            else
            {
                obj = proxy.DeConvertSaleOrderData(salerecord.Data);
            }

            // Server status CheckOut means paid online, so the refund is requested with a pay type
            // taken from the first pay line's code. ZFB and SXP_ALI give AliPay; any other code
            // gives WeChat, and so does the SXP_WX default used when there are no pay lines.
            if ((int)obj["PayStatus"] == (int)MOrderStatus.CheckOut) //服务器标记的是已支付 则线上退款
            {
                string _payCode = "SXP_WX";
                if (_order.PayList != null && _order.PayList.Count > 0)
                {
                    _payCode = _order.PayList[0].PayMode.PayModeCode.ToUpper();
                }
                else
                {
                    GLog.Instance.WriteLog(string.Format("手机订单[{0}]线上退款出错:获取不到支付流水。", _order.OrderNo), GLogEnum.Exception);
                }
                PayType _payType = _payCode == "ZFB" ? PayType.AliPay : _payCode == "SXP_WX" ? PayType.WeChat : _payCode == "SXP_ALI" ? PayType.AliPay : PayType.WeChat;
                GLog.Instance.WriteLog(string.Format("手机订单[{0}]线上退款,payType[{1}]", _order.OrderNo, _payType.ToString()), GLogEnum.Exception);

                SQLResult<JObject> ret = proxy.UpdateOrderStatus(obj, MOrderStatus.Refund, _payType);
                // Each failure asks the operator. Yes switches to an offline refund and sets
                // _returnPayByRmb, so FullRefund maps lines to cash. No retries the same call, and
                // anything else aborts. The loop ends only on success, or on Yes with a successful
                // offline update.
                while (!string.IsNullOrEmpty(ret.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("手机订单[{0}]线上退款失败,原因[{1}]", _order.OrderNo, ret.ErrMessage), GLogEnum.Exception);
                    DialogResult _result1 = System.Windows.Forms.MessageBox.Show("原路退回失败，是否线下处理 \r\n，是：退回现金 否：再试一次 取消：退出?",
                        "手机退单提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (_result1 == DialogResult.Yes)
                    {
                        _returnPayByRmb = true;
                        GLog.Instance.WriteLog(string.Format("手机订单[{0}]线下退款", _order.OrderNo), GLogEnum.Exception);
                        SQLResult<JObject> cashRet = proxy.UpdateOrderStatus(obj, MOrderStatus.Refund, PayType.Offline);
                        if (string.IsNullOrEmpty(cashRet.ErrMessage))
                        {
                            break;
                        }
                        SysUIAssistor.ShowPrompt("手机订单退单提示", cashRet.ErrMessage, 0, 0, 0, null, false);
                        return false;
                    }
                    if (_result1 == DialogResult.No)
                    {
                        //再试一次
                        GLog.Instance.WriteLog(string.Format("手机订单[{0}]线上退款,payType[{1}]", _order.OrderNo, _payType.ToString()), GLogEnum.CustomerProfessionalBehavior);
                        ret = proxy.UpdateOrderStatus(obj, MOrderStatus.Refund, _payType);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                //该订单在线上未支付，按现金退款修改线上订单状态
                SQLResult<JObject> ret = proxy.UpdateOrderStatus(obj, MOrderStatus.Refund, PayType.Offline);
                // Orders not paid online are marked refunded offline; _returnPayByRmb is left
                // unchanged here.
                if (!string.IsNullOrEmpty(ret.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt("手机订单退单提示", ret.ErrMessage, 0, 0, 0, null, false);
                    return false;
                }
            }

            // Reached only after a successful status update; FullRefund then skips its own
            // per-line original-route refunds.
            _hasreturn = true;
            return true;
        }

        private void FrmDetail_Shown(object sender, EventArgs e)
        {
            // Wired to Shown in InitializeComponent, so it runs after OnLoad has built the panels.
            this.processor.SelectInit();
        }

        private bool GetServerOrderDetail()
        {
            try
            {
                // Refused while the network is down, so refund and reopen cannot proceed offline.
                if (SysEnvironment.IsBreakNetwork)
                {
                    SysUIAssistor.ShowPromptWithOffset("断网状态不能进行改操作。");
                    return false;
                }
                // With TradeUseOnline set to 1, the current data is used as is and nothing is
                // reloaded.
                if (EasyConfig.EasyConfigCy.Instance.Config?.environmentConfig?.TradeUseOnline == "1")
                {
                    return true;
                }
                // Replaces the bean's order with the server result, then passes the Serial.Copy
                // result to ShowData rather than the bean's own object.
                var r = orderProxy.SelectByNo(this.Bean.OrderData.OrderNo);
                if (!string.IsNullOrEmpty(r.ErrMessage))
                {
                    SysUIAssistor.ShowPromptWithOffset(r.ErrMessage);
                    return false;
                }
                this.processor.Bean.OrderData = r.Data;
                SaleOrderData _cloneData = Serial.Copy(this.processor.Bean.OrderData) as SaleOrderData;

                processor.ShowData(_cloneData);
            }
            catch (Exception err)
            {
                // Any exception counts as failure, so callers stop.
                SysUIAssistor.ShowPromptWithOffset("操作异常:" + err.Message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// 校验退菜数据
        /// </summary>
        /// <param name="refundOrder"></param>
        /// <returns></returns>
        private Microsoft.Common.SQLResult<bool> ValidateRefund(SaleOrderData refundOrder)
        {
            // Starts as false, so an exception caught below also rejects the refund.
            var res = new Microsoft.Common.SQLResult<bool>() { Data = false };
            try
            {
                string billno = refundOrder?.OrderNo;
                if (string.IsNullOrEmpty(billno))
                {
                    SysUIAssistor.ShowPrompt("退菜单号不能为空", "");
                    return res;
                }
                // Reads the stored offline copy of the same bill, with every status included.
                var offlineQuery = new OfflineOrderQuery();
                offlineQuery.TenantId = this.Bean.TenantId;
                offlineQuery.BillNo = billno;
                offlineQuery.Status = -1;//取全部状态单据
                Microsoft.Common.SQLResult<SaleOrderData> orderRefundRes = this.orderProxy.SelectOfflineById(offlineQuery);
                //处理退菜合并情况
                if (orderRefundRes?.Data?.ItemList != null && refundOrder.ItemList != null)
                {
                    decimal sumQuantity = 0;//已退数量合计
                    // For each return line, the remaining quantity is summed over stored lines
                    // with the same ItemName and RowNo, which covers merged lines. Example: 2 left
                    // and -3 returned gives -1, which rejects the refund.
                    foreach (var item in refundOrder.ItemList)
                    {
                        sumQuantity = orderRefundRes.Data.ItemList.FindAll(f => f.ItemName.Equals(item.ItemName) && f.RowNo == item.RowNo).Select(v => v.SaleQuantity - v.ReturnQuantity).Sum();
                        if ((sumQuantity) + item.SaleQuantity < 0)//相加后小于0等于退多
                        {
                            SysUIAssistor.ShowPrompt(string.Format("菜品[{0}]超出可退菜数量", item.ItemName), "", 0, 0, 0, null, false);
                            SmartLog.GLog.Instance.WriteLog(string.Format("订单[{0}]退菜[{1}]数量[{2}]超出剩余数量[{3}]", billno, item.ItemName, item.SaleQuantity.ToString("0.##"), sumQuantity.ToString("0.##")), SmartLog.GLogEnum.CustomerProfessionalBehavior);
                            return res;
                        }
                    }
                }
                // When no stored order or item list is found, nothing is checked and the refund is
                // allowed.
                res.Data = true;
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt(string.Format("退菜检测异常，原因:{0}", ex.Message), "", 0, 0, 0, null, false);
            }
            return res;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a title label; a work area with a fixed top banner (base info above the
        /// title strip) over a body where the sale panel sits above the return panel; and a footer
        /// strip. It also hooks Shown to FrmDetail_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new System.Windows.Forms.Label();
            bannerWork = new System.Windows.Forms.Panel();
            bodyocc = new System.Windows.Forms.Panel();
            bodyicc = new System.Windows.Forms.Panel();
            ccReturnInfo = new System.Windows.Forms.Panel();
            ccSaleInfo = new System.Windows.Forms.Panel();
            fixedBanner = new System.Windows.Forms.Panel();
            ccTitle = new System.Windows.Forms.Panel();
            ccBaseInfo = new System.Windows.Forms.Panel();
            bannerFooter = new System.Windows.Forms.Panel();
            contentPanel.SuspendLayout();
            bannerWork.SuspendLayout();
            bodyocc.SuspendLayout();
            bodyicc.SuspendLayout();
            fixedBanner.SuspendLayout();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.BorderColor = System.Drawing.Color.Empty;
            contentPanel.Controls.Add(bannerWork);
            contentPanel.Controls.Add(lblTitle);
            contentPanel.Controls.Add(bannerFooter);
            contentPanel.Size = new System.Drawing.Size(699, 720);
            contentPanel.Controls.SetChildIndex(bannerFooter, 0);
            contentPanel.Controls.SetChildIndex(lblTitle, 0);
            contentPanel.Controls.SetChildIndex(bannerWork, 0);
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            lblTitle.Location = new System.Drawing.Point(305, 22);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(88, 26);
            lblTitle.TabIndex = 2;
            lblTitle.Text = "查看详情";
            // 
            // bannerWork
            // 
            bannerWork.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bannerWork.Controls.Add(bodyocc);
            bannerWork.Controls.Add(fixedBanner);
            bannerWork.Location = new System.Drawing.Point(3, 62);
            bannerWork.Name = "bannerWork";
            bannerWork.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            bannerWork.Size = new System.Drawing.Size(693, 575);
            bannerWork.TabIndex = 176;
            // 
            // bodyocc
            // 
            bodyocc.Controls.Add(bodyicc);
            bodyocc.Dock = System.Windows.Forms.DockStyle.Fill;
            bodyocc.Location = new System.Drawing.Point(15, 181);
            bodyocc.Name = "bodyocc";
            bodyocc.Size = new System.Drawing.Size(663, 394);
            bodyocc.TabIndex = 6;
            // 
            // bodyicc
            // 
            bodyicc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bodyicc.AutoSize = true;
            bodyicc.Controls.Add(ccReturnInfo);
            bodyicc.Controls.Add(ccSaleInfo);
            bodyicc.Location = new System.Drawing.Point(0, 0);
            bodyicc.Name = "bodyicc";
            bodyicc.Size = new System.Drawing.Size(663, 374);
            bodyicc.TabIndex = 4;
            // 
            // ccReturnInfo
            // 
            ccReturnInfo.Dock = System.Windows.Forms.DockStyle.Top;
            ccReturnInfo.Location = new System.Drawing.Point(0, 163);
            ccReturnInfo.Name = "ccReturnInfo";
            ccReturnInfo.Size = new System.Drawing.Size(663, 168);
            ccReturnInfo.TabIndex = 5;
            // 
            // ccSaleInfo
            // 
            ccSaleInfo.Dock = System.Windows.Forms.DockStyle.Top;
            ccSaleInfo.Location = new System.Drawing.Point(0, 0);
            ccSaleInfo.Name = "ccSaleInfo";
            ccSaleInfo.Size = new System.Drawing.Size(663, 163);
            ccSaleInfo.TabIndex = 6;
            // 
            // fixedBanner
            // 
            fixedBanner.Controls.Add(ccTitle);
            fixedBanner.Controls.Add(ccBaseInfo);
            fixedBanner.Dock = System.Windows.Forms.DockStyle.Top;
            fixedBanner.Location = new System.Drawing.Point(15, 0);
            fixedBanner.Name = "fixedBanner";
            fixedBanner.Size = new System.Drawing.Size(663, 181);
            fixedBanner.TabIndex = 5;
            // 
            // ccTitle
            // 
            ccTitle.BackColor = System.Drawing.Color.White;
            ccTitle.Dock = System.Windows.Forms.DockStyle.Top;
            ccTitle.Location = new System.Drawing.Point(0, 135);
            ccTitle.Name = "ccTitle";
            ccTitle.Size = new System.Drawing.Size(663, 45);
            ccTitle.TabIndex = 6;
            // 
            // ccBaseInfo
            // 
            ccBaseInfo.Dock = System.Windows.Forms.DockStyle.Top;
            ccBaseInfo.Location = new System.Drawing.Point(0, 0);
            ccBaseInfo.Name = "ccBaseInfo";
            ccBaseInfo.Size = new System.Drawing.Size(663, 135);
            ccBaseInfo.TabIndex = 5;
            // 
            // bannerFooter
            // 
            bannerFooter.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bannerFooter.Location = new System.Drawing.Point(12, 643);
            bannerFooter.Name = "bannerFooter";
            bannerFooter.Size = new System.Drawing.Size(678, 75);
            bannerFooter.TabIndex = 2;
            // 
            // FrmDetail
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(719, 740);
            IsShowCloseButton = true;
            Name = "FrmDetail";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "点菜";
            Shown += FrmDetail_Shown;
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            bannerWork.ResumeLayout(false);
            bodyocc.ResumeLayout(false);
            bodyocc.PerformLayout();
            bodyicc.ResumeLayout(false);
            fixedBanner.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
