/*
 * Reopens a refunded order for checkout again. InitData creates a fresh order through
 * SaleOrderProxy and copies the old order's header fields and item list into it; InitFace then
 * embeds a borderless FrmMain sales screen and refills its cart from those items. Save, which the
 * inner screen can call through its Action delegate, reads the edited order back from that screen,
 * stores it with AddPremium and Update, checks the settle-accounts grant and opens the payment
 * dialog. A successful payment uploads data and closes the form with OK, while a confirmed Escape
 * or return click closes it with Cancel.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item; 
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CustDisplay;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.CookBook
{
    using FrmMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain;

    public partial class FrmCookBook : FrmBase
    {
        public String Caller { set; get; }

        public DeskData DeskData { set; get; }

        public SaleOrderData SaleOrder { set; get; }

        public List<SaleItemData> ItemList { set; get; }

        /// <summary>
        /// The embedded sales screen created in InitFace; GetData reads the order back from it, so
        /// Save works only after InitFace has run.
        /// </summary>
        public FrmMain innerForm;

        /// <summary>
        /// Used by Save for both AddPremium and Update; InitData creates its own proxy instead.
        /// </summary>
        SaleOrderProxy orderProxy = new SaleOrderProxy();

        public FrmCookBook()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitData sets DialogResult to Cancel when the new order can't be created, and
            // checking it here keeps InitFace from building the screen around a missing order.
            InitData();
            if (this.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            InitFace();
        }

        private void frm_keyDown(object sender, KeyEventArgs e)
        {
            // Escape asks the same confirmation as the return label; only an OK answer sets
            // Cancel, which closes the dialog, and all other keys are ignored.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    if (SysUIAssistor.ShowConfirmWithOffset("该订单已经退款，取消将不会重新结账，确定取消窗口？", "", 30, null, true) != DialogResult.OK)
                    {
                        return;
                    }

                    this.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    break;
            }
        }

        private void buttons_click(object sender, MouseEventArgs e)
        {
            // The format arguments are reordered: {1} is the control name, {2} its text and {0}
            // the module path, so the log reads name, text, then path.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Trade.CookBook.FrmCookBook", (sender as Control).Name, (sender as Control).Text));
            // Dispatch goes by the control's Name string, so renaming a control in the designer
            // drops it out of this switch.
            string ctlName = (sender as Control).Name;
            switch (ctlName)
            {
                case "btnSave":
                    Save();
                    return;
                case "btnReturn":
                    if (SysUIAssistor.ShowConfirmWithOffset("该订单已经退款，取消将不会重新结账，确定取消窗口？", "", 30, null, true) != DialogResult.OK)
                    {
                        return;
                    }

                    this.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    break;


            }

        }

        private void InitFace()
        {
            // KeyPreview lets this form's KeyDown see keys such as Escape before the embedded
            // screen's controls handle them.
            this.KeyPreview = true;
            this.KeyDown += frm_keyDown;

            // A populated bannerWork means the screen is already built, so a second call doesn't
            // create another FrmMain.
            if (this.bannerWork.Controls.Count > 0)
            {
                return;
            }

            FrmMain work = this.innerForm = new FrmMain();
            work.Bean.SaleOrder = this.SaleOrder;
            work.Caller = "trade";
            work.FormBorderStyle = FormBorderStyle.None;
            // A Form can be added to another control's Controls only after TopLevel is set to
            // false.
            work.TopLevel = false;
            work.Dock = DockStyle.Fill;
            // Hands Save to the inner screen so that its own checkout action runs this form's
            // Save.
            work.Action = new FrmMain.DelegateProcess(this.Save);
            this.bannerWork.Controls.Add(work);
            // Load builds the inner screen; Mono raises it only once the form has a handle, which
            // showing a form doesn't create before its window is shown.
            IntPtr handle = work.Handle;
            work.Visible = true;
            ItemProxy _itemProxy = new ItemProxy();
            // Each item of the old order goes into the new cart; ItemList is the list InitData
            // took from the old order and must not be null here.
            ItemList.ForEach(f =>
            {

                // Items without a positive category id go into the cart unchanged, skipping the
                // fresh lookup and the price reset below.
                if (f.ItemCategoryId <= 0)
                {
                    innerForm.chooseView.cart.AddItem(f);
                    return;
                }
                //重新查询item数据
                ItemQuery _itemQuery = new ItemQuery();
                _itemQuery.TenantId = SysEnvironment.TenantData.TenantId;
                _itemQuery.ItemId = f.ItemId;
                _itemQuery.IsAttachChildItem = "1";
                _itemQuery.IsAttachProperty = "1";
                // Asks for child items and properties as well; when the lookup finds nothing, the
                // item keeps its old ItemData.
                SQLResult<ItemData> _itemResult = _itemProxy.SelectById(_itemQuery);

                if (_itemResult.Data != null)
                {
                    f.ItemData = _itemResult.Data;
                }
                // Discount types below PackageItem get their sale price reset to the original
                // price before being added, dropping any earlier price.
                if (f.DiscountType < Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.DiscountType.PackageItem)
                {
                    f.SalePrice = f.OriginalPrice;
                    innerForm.chooseView.cart.AddItem(f);
                }
                else
                {
                    // All other types are added at their current price, except SetMealItem lines,
                    // which are left out of the cart.
                    if (
                            f.DiscountType != Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.DiscountType.SetMealItem
                        )
                    {
                        innerForm.chooseView.cart.AddItem(f);
                    }
                }
            });

            // Recomputes the inner screen's order once, after every item is in the cart.
            work.RefreshOrder();
        }
        private void InitData()
        {
            // The prefix is the first two characters of the old order number, passed to
            // CreateInitOrder; for example "MB1234" gives "MB", and an OrderNo shorter than two
            // characters throws here.
            string _pre = SaleOrder.OrderNo.Substring(0, 2);
            SQLResult<SaleOrderData> _orderResult = new SaleOrderProxy().CreateInitOrder(null, _pre);
            // A non-empty ErrMessage means failure: the user is told, and Cancel is set so OnLoad
            // skips InitFace.
            if (!string.IsNullOrEmpty(_orderResult.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("初始化订单数据失败", _orderResult.ErrMessage);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            // Only these header fields carry over from the old order; fields not set here, such as
            // OrderNo, keep the values CreateInitOrder returned.
            _orderResult.Data.FromType = SaleOrder.FromType;
            _orderResult.Data.CardNo = SaleOrder.CardNo;
            _orderResult.Data.TakeNo = SaleOrder.TakeNo;
            _orderResult.Data.AreaName = SaleOrder.AreaName;
            _orderResult.Data.ConsumerCount = SaleOrder.ConsumerCount;
            _orderResult.Data.Memo = SaleOrder.Memo;
            _orderResult.Data.SaleType = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderType.SaleOrder;
            // The item list must be taken before the next line replaces SaleOrder, because
            // afterwards only the new order is reachable from this form.
            ItemList = SaleOrder.ItemList;

            SaleOrder = _orderResult.Data;
        }

        private void Save()
        {
            // GetData returns the inner screen's own order object, so the state change below
            // applies to the order that screen holds.
            SaleOrderData _data = GetData();
            // Orders numbered "MB…" keep their current state, and all others are marked
            // Pay (paid).
            if (!_data.OrderNo.StartsWith("MB"))
            {
                _data.State = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderState.Pay;
            }
            if (!ValidateData(_data))
            {
                return;
            }
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {
                // AddPremium runs before Update; a failure in either shows the error and returns
                // with the form still open, never reaching payment.
                result = orderProxy.AddPremium(_data);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(this, result.ErrMessage, result);
                    return;
                }

                result = orderProxy.Update(_data);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(this, result.ErrMessage, result);
                    return;
                }
                // This check comes after the order is saved: an operator without the
                // SettleAccounts grant must pass the FrmGaveAuthority dialog, and refusing it
                // stops before payment while the saved changes stay in place.
                if (
                     !SysEnvironment.LoginData.OperatorData.GrantOption.SettleAccounts)
                {
                    if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.PosOperatorGrant.EditDeskOrder, 0), false, null, true) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // The payment form is taken from FrmPay.Instance and given this order before it is
                // shown.
                FrmPay payForm = FrmPay.Instance;
                payForm.Bean.SaleOrder = _data;
                // Sends the amount to the customer display with "0.##", so 25.50 shows as "25.5"
                // and 25.00 as "25".
                CustDisplayProxy.ShowToCustDisppay(0, "", "", "", _data.SaleAmount.ToString("0.##"));

                // Only an OK payment uploads data and continues; any other result returns and
                // leaves this form open.
                if (payForm.ShowDialog() == DialogResult.OK)
                {
                   //上传信息
                    new DataExchangeProxy().UploadData(true);
                }
                else
                {
                    return;
                }

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(this, result.ErrMessage, result);
                    return;
                }
                // Clears the order's pending action before closing with OK.
                _data.AuxData.Action = string.Empty;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception _ex)
            {
                // Any exception from the proxies or dialogs is logged as an error and shown, and
                // the form stays open.
                GLog.Instance.WriteLog(string.Format("Trade->FrmCookBook->1:[{0}]", _ex.Message), GLogEnum.Error);
                MessageBox.Show("Trade->FrmCookBook->1:" + _ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private SaleOrderData GetData()
        {
            // Works on the inner screen's order object itself, giving it a new SaleManData and
            // stamping the current operator and update time.
            SaleOrderData saleData = innerForm.Bean.SaleOrder;

            saleData.SaleManData = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SaleMan.SaleManData();

            saleData.OperatorData = SysEnvironment.LoginData.OperatorData;
            saleData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // SaleAmount is rebuilt from zero as the sum of four amount fields over the top-level
            // items; for example, 20 + 3 + 2 + 0 gives 25 for one item, and child items add
            // nothing directly.
            saleData.SaleAmount = 0;
            foreach (SaleItemData _item in saleData.ItemList)
            {
                // Only top-level items get the order number, while every item and every child is
                // marked Cooked.
                _item.OrderNo = saleData.OrderNo;
                saleData.SaleAmount += _item.SaleRealAmount + _item.AttachAmount + _item.ChildAttachAmount + _item.ChildddPriceAmount;
                _item.ProgressState = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SaleItemProgressStatus.Cooked;
                if (_item.ChildItems != null)
                {
                    foreach (SaleItemData _child in _item.ChildItems)
                    {
                        _child.ProgressState = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SaleItemProgressStatus.Cooked;
                    }
                }
            }

            return saleData;
        }

        private bool ValidateData(SaleOrderData _orderData)
        {
            return true;
        }
    }
}
