/*
 * Hosts the dish-ordering sale screen as a borderless child form. On first load it builds a
 * ChooseView that fills the form, and shows any order the bean already holds. FrmMainProcessor,
 * created in the constructor, owns the FrmMainBean whose SaleOrder the screen reads. Keys arrive
 * two ways: PreviewKeys handles a fixed set of quantity keys, and ProcessShortcut routes paging
 * and arrow keys by CurDg and maps other keys through the configured shortcut table to cart,
 * order, payment and data actions. The public refresh and switch methods delegate to chooseView,
 * which is null until OnLoad has run.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.ShortcutKey;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index
{
    public partial class FrmMain : FrmBaseChild
    {
        public delegate void DelegateProcess();

        /// <summary>
        /// Set while a shortcut from the table is being handled. A key that arrives meanwhile is
        /// dropped rather than queued, and the finally block always clears the flag.
        /// </summary>
        private bool m_isProcessingKey;
        /// <summary>
        /// Built once by InitFace. OnLoad treats a non-null value as proof that the screen already
        /// exists.
        /// </summary>
        public ChooseView chooseView;
        private FrmMainProcessor processor;
        /// <summary>
        /// When "desk", the Bill shortcut does nothing.
        /// </summary>
        public string Caller { get; set; }
        /// <summary>
        /// "2" sends paging and up/down keys to chooseView itself and ignores left/right. Any other
        /// value, including the "1" set on first load, sends them to chooseList.
        /// </summary>
        public string CurDg { get; set; }
        public FrmMain.DelegateProcess Action;

        /// <summary>
        /// Reads through the processor, which creates the bean in the constructor. The order found
        /// by FrmMainBean's constructor is therefore available before OnLoad.
        /// </summary>
        public FrmMainBean Bean
        {
            get
            {
                return this.processor.Bean;
            }
        }

        public bool IsInit { get; set; }

        public FrmMain()
        {
            this.InitializeComponent();
            this.processor = new FrmMainProcessor(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Mono raises Load again when the form's handle is recreated under a new parent (the
            // desk's dish form): the screen is built once.
            if (this.chooseView != null)
            {
                return;
            }
            this.InitFace();
            // Set only on the first load; a repeated Load returns above and keeps the current
            // CurDg.
            CurDg = "1";
        }

        public void Mainrefresh()
        {
            this.chooseView.chooseList.ResetView();
        }

        Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.ShortcutKey.ShortcutKeyProxy m_shortcutKeyProxy = new SmartPosPro.Proxy.Setting.ShortcutKey.ShortcutKeyProxy(false);

        /// <summary>
        /// Navigation keys are routed directly. Any other key becomes a shortcut only if it is not
        /// a number or letter and has a text form. That text is upper-cased and matched against the
        /// configured ShortcutKeyData.Keys, and the match's Code names the FunctionKeys action to
        /// run.
        /// </summary>
        protected override void ProcessShortcut(Keys key)
        {
            switch (key)
            {
                case Keys.Prior:
                case Keys.Next:
                case Keys.Up:
                case Keys.Down:
                    if (CurDg == "2")
                        this.chooseView.ProcessKey(key);
                    else
                        this.chooseView.chooseList.ProcessKey(key);
                    break;
                case Keys.Left:
                case Keys.Right:
                    if (CurDg != "2")
                        this.chooseView.chooseList.ProcessKey(key);
                    break;
                default:
                    // Numbers and letters are returned early so they are never consumed as
                    // shortcuts here.
                    if (SysTool.IsNumberOrLetter(key))
                    {
                        return;
                    }

                    string strKey = SysTool.ToTextKey(key);

                    if (strKey == null)
                    {
                        GLog.Instance.WriteLog(string.Format("正在处理按键，无法反应键盘[{0}]", strKey));
                        return;
                    }

                    // A re-entrant key is ignored instead of starting a second handler on top of
                    // the first.
                    if (m_isProcessingKey)
                    {
                        return;
                    }

                    try
                    {
                        m_isProcessingKey = true;

                        GLog.Instance.WriteLog(string.Format("SaleDefault:键盘[{0}]", strKey));

                        string upperKey = strKey.ToUpper();

                        // FirstOrDefault means the first entry wins when two share the same key
                        // text. With no match, nothing runs apart from the finally block.
                        SmartPosPro.LocalMode.Setting.ShortcutKey.ShortcutKeyData data = new SmartPosPro.Proxy.Setting.ShortcutKey.ShortcutKeyProxy(false).ShortcutKeyDatas.FirstOrDefault(
                                                                                                                who => who.Keys == upperKey);
                        if (data != null)
                        {
                            // Enum.Parse throws for a code that names no FunctionKeys member. The
                            // catch below logs it and the key has no effect.
                            FunctionKeys code = (FunctionKeys)Enum.Parse(typeof(FunctionKeys), data.Code);
                            FrmIndex mainform = UIAssistor.GetTopForm(this) as FrmIndex;
                            switch (code)
                            {
                                case FunctionKeys.Bill:
                                    if (Caller == "desk")  //如果是点单调起的界面,则不使用此快捷键
                                    {
                                        return;
                                    }
                                    // && binds tighter than ||, so the test is true in three
                                    // cases: search text is present, the keyboard query popup is
                                    // visible, or the order has items and its number does not
                                    // start with "FF". Any of these confirms the current list
                                    // item; otherwise Bill pays.
                                    if (!string.IsNullOrEmpty(chooseView.chooseList.wsSearch.Text) //文本框有输入
                                        || (chooseView.chooseList.keyBoardQuery.PopupForm != null
                                                && chooseView.chooseList.keyBoardQuery.PopupForm.Visible //键盘搜索窗口是展示的
                                                    || (Bean.SaleOrder != null && !Bean.SaleOrder.OrderNo.StartsWith("FF") //购物车列表有菜
                                                            && Bean.SaleOrder.ItemList.Count > 0)))
                                    {
                                        chooseView.chooseList.ItemEnter();
                                        chooseView.cart.cartList.SetEnabled();
                                    }
                                    else
                                    {
                                        chooseView.cart.Pay();
                                    }
                                    break;
                                case FunctionKeys.WX:
                                    chooseView.cart.Pay("WX");
                                    break;
                                case FunctionKeys.ZFB:
                                    chooseView.cart.Pay("ZFB");
                                    break;
                                case FunctionKeys.SXP:
                                    chooseView.cart.Pay("SXP");
                                    break;
                                case FunctionKeys.SaveOrder:
                                    chooseView.cart.header.defaultHeader.SaveOrder();
                                    break;
                                case FunctionKeys.TakeOrder:
                                    chooseView.cart.header.defaultHeader.SelectOrder();
                                    break;
                                case FunctionKeys.NumberAdd:
                                    this.chooseView.cart.leftPanel.DispatchAction("btnIncrease");
                                    break;
                                case FunctionKeys.NumberSub:
                                    this.chooseView.cart.leftPanel.DispatchAction("btnSubtract");
                                    break;
                                case FunctionKeys.NumberModify:
                                    this.chooseView.cart.cartList.SetQuantity();
                                    this.chooseView.cart.cartList.SetEnabled();
                                    this.chooseView.cart.cartList.SecondScreenRefresh(true);
                                    break;
                                case FunctionKeys.Flavor:
                                    this.chooseView.cart.leftPanel.DispatchAction("btnTaste");
                                    break;
                                case FunctionKeys.AddFood:
                                    this.chooseView.cart.leftPanel.DispatchAction("btnIngredient");
                                    break;
                                case FunctionKeys.Del:
                                    this.chooseView.cart.leftPanel.DispatchAction("btnDelete");
                                    break;
                                case FunctionKeys.Give:
                                    this.chooseView.cart.leftPanel.DispatchAction("btnReward");
                                    break;
                                case FunctionKeys.Discount:
                                    this.chooseView.cart.leftPanel.DispatchAction("btnDiscount");
                                    break;
                                case FunctionKeys.ReturnOrder:
                                    this.chooseView.cart.leftPanel.DispatchAction("btnReturn");
                                    break;
                                case FunctionKeys.LockScreen:
                                    SmartPos.Index.Controls.AssistDialogs.FrmLockScreen frmLock = new SmartPos.Index.Controls.AssistDialogs.FrmLockScreen();
                                    UIAssistor.ShowMaskDialog(mainform, frmLock);
                                    break;
                                case FunctionKeys.DataDown:
                                    // Only a master POS may download. The prompt path returns
                                    // inside try, so finally still clears the flag and restores
                                    // focus.
                                    if (!new SQLiteSyncSaleProxy().IsMasterPos)
                                    {
                                        SysUIAssistor.ShowPrompt(string.Format("请在主收银中进行数据下传"));
                                        return;
                                    }
                                    // The task only marshals back to the UI thread through Invoke.
                                    // The handler therefore returns at once, and finally clears
                                    // m_isProcessingKey before the dialog opens. FormDataRefresh
                                    // is hooked to the dialog's DownLoadDataCallBack.
                                    Task.Factory.StartNew(() =>
                                    {
                                        this.Invoke(new Action(() =>
                                        {
                                            FrmDown _SynDataForm = new FrmDown(this, true);

                                            _SynDataForm.DownLoadDataCallBack += this.FormDataRefresh;
                                            SysUIAssistor.ShowMaskFlatDialog(_SynDataForm, false, null, true);

                                        }));
                                    });
                                    break;
                                case FunctionKeys.OpenCashBox:
                                    mainform.OpenCashBox();
                                    break;
                                case FunctionKeys.DataUp:
                                    // Same deferred pattern as DataDown, but without the master
                                    // check or a callback.
                                    Task.Factory.StartNew(() =>
                                    {
                                        this.Invoke(new Action(() =>
                                        {
                                            SysUIAssistor.ShowMaskFlatDialog(new FrmUploadOrders(), false, null, true);

                                        }));
                                    });
                                    break;
                                case FunctionKeys.LoginToWeb:
                                    mainform.menuBanner.LoginToWeb();
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
						// Any exception from a handler is logged as an error and not rethrown, so
						// a failing shortcut leaves the screen usable.
						GLog.Instance.WriteLog(string.Format("键盘监听异常:[{0}]", ex.Message), GLogEnum.Error);
					}
                    finally
                    {
                        m_isProcessingKey = false;
                        // Focus returns to chooseView after every table lookup, whether or not a
                        // shortcut matched.
                        this.chooseView.SetFocus();
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns true for the five listed codes and for Shift+D8, telling the caller the key was
        /// consumed; every other key returns false. The first switch only decides handled and the
        /// second performs the action, so a new code must be added to both.
        /// </summary>
        public override bool PreviewKeys(Keys _keyData)
        {
            bool handled = false;
            switch ((int)_keyData)
            {
                case 107:
                case 187:
                case 189:
                case 109:
                case 106:
                    handled = true;
                    break;
            }
            switch ((int)_keyData)
            {
                case 107:
                case 187:
                    this.chooseView.cart.leftPanel.DispatchAction("btnIncrease");
                    break;
                case 109:
                case 189:
                    this.chooseView.cart.leftPanel.DispatchAction("btnSubtract");
                    break;
                case 106:
                    this.chooseView.cart.cartList.SetQuantity();
                    break;
                default:
                    // Keys.ToString renders a flag combination as "D8, Shift". This therefore
                    // matches D8 with only Shift held; adding Ctrl or Alt changes the string and
                    // the test fails.
                    if (_keyData.ToString() == "D8, Shift")
                    {
                        this.chooseView.cart.cartList.SetQuantity();
                        handled = true;
                    }
                    break;
            }
            return handled;
        }

        public void SwitchView()
        {
            this.chooseView.SwitchView();
        }

        public void RefreshOrder()
        {
            this.chooseView.RefreshOrder();
        }

        /// <summary>
        /// Categories are reloaded before the list refreshes its data. The cart is then redrawn and
        /// focus goes to the list.
        /// </summary>
        public override void ReloadData()
        {
            this.chooseView.LoadCategories();
            this.chooseView.chooseList.RefreshData(true);
            this.chooseView.RefreshSaleCart();
            this.chooseView.chooseList.SetFocus();
        }

        /// <summary>
        /// An empty string means there is nothing to warn about. A warning is returned only when
        /// the current order holds at least one item.
        /// </summary>
        public override string GetCloseTip()
        {
            if (Bean.SaleOrder == null || Bean.SaleOrder.ItemList.Count <= 0)
            {
                return string.Empty;
            }

            return "注意：【点菜】界面还有未保存的数据！";
        }

        public void SwitchWeightInfoBox()
        {
            this.chooseView.SwitchWeightInfoBox();
        }

        private void InitFace()
        {
            this.chooseView = new ChooseView(this);
            this.chooseView.Dock = DockStyle.Fill;
            this.chooseView.InitUI();
            this.Controls.Add(this.chooseView);
            this.chooseView.BringToFront();
            this.chooseView.SetFocus();
            // The bean may already hold an assigned order found at construction; this redraws the
            // view with it.
            if(Bean.SaleOrder != null)
            {
                this.chooseView.RefreshOrder();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // The null checks cover a cart whose parts have not been built. bottomPanel is
            // refreshed before the base Shown handling runs.
            if (chooseView.cart != null && chooseView.cart.bottomPanel != null)
            {
                chooseView.cart.bottomPanel.Refresh();
            }
            base.OnShown(e);
        }
    }
}
