/*
 * Opens a desk, or a group of joined desks, for a sale: the dialog takes a headcount, lets the
 * user add linked desks, then saves the order and marks its desks open. InitFace prepares the form
 * from MasterDesk, which callers must set before showing it. AddDesks fills m_linkList through the
 * desk picker, and GetOrder merges that list with the existing or newly created order. Confirm
 * saves, updates desk state, reprices joined orders through refreshOrder and closes with OK.
 * GetOrder may replace MasterDesk when a chosen desk already belongs to another group.
 */
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common.Extensoin;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.OpenDesk
{
    public partial class FrmOpen : Microsoft.WinControls.Base.FlatDialogBase
    {
        /// <summary>
        /// Compared against "addOrder" and "createOrder" in SetEnabled and GetOrder; either value
        /// switches the dialog to headcount-only mode and forces a new order.
        /// </summary>
        public String Action { get; set; }

        /// <summary>
        /// 窗口标题
        /// </summary>
        public String Title
        {
            get { return this.lblPrompt.Text; }
            set { this.lblPrompt.Text = value; }
        }

        /// <summary>
        /// 当前营业日
        /// </summary>
        public String CurrentDate { get; set; }

        /// <summary>
        /// 时段
        /// </summary>
        public String TimeSegment { get; set; }

        /// <summary>
        /// 当前主桌
        /// </summary>
        public DeskData MasterDesk { get; set; }

        private SaleOrderProxy proxy = new SaleOrderProxy();

        /// <summary>
        /// Desks linked to the master desk; replaced by AddDesks, reset by the clear button, and
        /// extended in place by GetOrder.
        /// </summary>
        private List<DeskData> m_linkList = new List<DeskData>();

        private DeskProxy deskProxy = new DeskProxy();

        private SaleOrderData m_resultOrder = null;

        /// <summary>
        /// Set only at the end of a successful Confirm; stays null when the dialog is cancelled or
        /// any save step fails.
        /// </summary>
        public SaleOrderData ResultOrder { get { return m_resultOrder; } }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmOpen()
        {
            InitializeComponent();
        }

        #region 事件
        protected override void OnActivated(EventArgs e)
        {
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitFace runs after the base load and dereferences MasterDesk at once, so MasterDesk
            // must be non-null before the form is shown.
            InitFace();
        }

        /// <summary>
        /// 窗口键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void frm_keyDown(object sender, KeyEventArgs e)
        {
            // Reached through KeyPreview set in InitFace, so Enter and Escape act from any control
            // on the form.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    Confirm();
                    break;
                case Keys.Escape:
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
            }
        }

        /// <summary>
        /// 键盘事件
        /// </summary>
        /// <param name="_keyboard"></param>
        /// <param name="_key"></param>
        /// <param name="_keyCode"></param>
        /// <returns></returns>
        private bool keyBoard_keyPress(Microsoft.WinControls.Default.KeyBoard.KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            bool result = false;

            // Returns true only for the "enter" and "cancel" codes, which confirm or cancel the
            // dialog; every other key returns false.
            switch (_keyCode)
            {
                case "enter":
                    result = true;
                    Confirm();
                    break;
                case "cancel":
                    result = true;

                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
            }

            return result;
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void buttons_click(object sender, MouseEventArgs e)
        {
            // Logs the sender's name and text before dispatching; only "btnAdd" has an action.
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]:{2}",
                                                    (sender as Control).Name,
                                                    (sender as Control).Text,
                                                    "SaleDesk.OpenDesk.FrmOpen"), GLogEnum.BTN_INFO);
            switch ((sender as Control).Name)
            {
                case "btnAdd":
                    AddDesks();
                    break;
            }
        }

        /// <summary>
        /// 选择桌台前查询过滤条件
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_action"></param>
        /// <param name="_data"></param>
        void frmSelectDesk_beforeLoadDesk(object _sender, string _action, object _data)
        {
            // Passed to the desk picker as BeforeLoadDesk, so it runs each time the picker builds
            // its query; _data must be a DeskQuery.
            DeskData _masterDesk = this.MasterDesk;

            DeskQuery _query = _data as DeskQuery;
            _query.BillDate = this.CurrentDate;
            _query.TimeSegment = this.TimeSegment;
            // The master desk's own id is passed as RemoveId.
            _query.RemoveId = this.MasterDesk.DeskId;
            if (_masterDesk.OrderData != null &&
                _masterDesk.OrderData.DeskList != null && _masterDesk.OrderData.DeskList.Count > 0)
            {
                // Ids come from the order's desk list, with "IsMaster" and "0" as the filter
                // arguments; when the result is non-empty it becomes an OrWhere "@deskId in (...)"
                // clause.
                string _ids = Microsoft.Common.Entity.GetDistinctValueString(_masterDesk.OrderData.DeskList, "DeskId", "IsMaster", "0", false);
                if (!string.IsNullOrEmpty(_ids))
                {
                    _query.OrWhere = string.Format("@deskId in ({0})", _ids);
                }
            }
        }

        /// <summary>
        /// 删除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtDesks_deleting(object sender, EventArgs e)
        {
            // Clearing the read-only desk box does not empty it: it shows the master desk name
            // alone and drops every linked desk.
            txtDesks.Text = this.MasterDesk.DeskName;
            m_linkList = new List<DeskData>();
        }

        #endregion

        #region UI
        private void InitFace()
        {
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(frm_keyDown);

            // A child desk that knows its master is swapped for that master, so the dialog always
            // works on the group's master desk.
            if (MasterDesk.IsMaster == "0" && MasterDesk.MasterDesk != null)
            {
                MasterDesk = MasterDesk.MasterDesk;
            }

            DeskData _masterDesk = this.MasterDesk;
            if (_masterDesk.OrderData != null)
            {
                // An existing order prefills its headcount; SetEnabled may later blank it in
                // headcount-only mode.
                txtConsumer.Text = _masterDesk.OrderData.ConsumerCount.ToString();
            }

            txtConsumer.TextBox.ImeMode = ImeMode.Off;

            //初始化数据
            if (_masterDesk.OrderData != null)
            {
                // Linked desks are loaded only when an order already exists; otherwise m_linkList
                // stays the empty list from its initializer.
                m_linkList = _masterDesk.OrderData.DeskList.GetChildList<DeskData>("IsMaster", "0");
            }
            // The desk list can change only through btnAdd or the clear button, never by typing.
            txtDesks.TextBox.ReadOnly = true;
            txtDesks.Text = GetDeskNames();
            txtDesks.CustomDeleteHandler = txtDesks_deleting;

            // Keypad keys pass through keyBoard_keyPress, so the keypad's enter and cancel keys
            // behave like Enter and Escape.
            this.keyBoard.BeforeKeyPress = keyBoard_keyPress;
            SysUIAssistor.SetKeyboardStyle(this.keyBoard, false);

            //根据界面状态设置控件是否可编辑
            this.SetEnabled();
        }

        #endregion

        /// <summary>
        /// Returns the order it was given in every case, not the proxy's result; an error is shown
        /// or logged and the method still returns normally.
        /// </summary>
        private SaleOrderData refreshOrder(SaleOrderData _orderData)
        {
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            SaleOrderProxy _proxy = new SaleOrderProxy();
            try
            {
                _result = _proxy.AddPremium(_orderData);

                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(this, _result.ErrMessage, _result);
                    return _orderData;
                }

                // SaleAmount is rebuilt from the item list after AddPremium; for example items
                // with real amounts 20 and 30, attach amounts 5 and 0 and no child amounts give
                // 55.
                _orderData.SaleAmount = 0;

                foreach (var item in _orderData.ItemList)
                {
                    _orderData.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                }

                // The recomputed total is written back only when AddPremium succeeded.
                _result = _proxy.Update(_orderData);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(this, _result.ErrMessage, _result);
                    return _orderData;
                }
                return _orderData;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(String.Format("FrmOpen->1:[{0}]", ex.Message), GLogEnum.ERROR);
                MessageBox.Show("FrmOpen->1:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return _orderData;
            }
        }

        private void AddDesks()
        {
            // The picker is seeded with the current links and the query filter above; its result
            // replaces the links only when it closes with OK.
            FrmSelectDesk _frmSelectDesk = new FrmSelectDesk();
            _frmSelectDesk.Action = "open-desk";
            _frmSelectDesk.SelectedDeskTitle = "选中桌台：";
            _frmSelectDesk.SourceOrderTitle = "";
            _frmSelectDesk.SelectedOrderTitle = "";
            _frmSelectDesk.SelectMode = SelecteMode.DeskList;

            if (m_linkList != null)
            {
                _frmSelectDesk.InitDeskList = m_linkList;
            }
            _frmSelectDesk.BeforeLoadDesk = frmSelectDesk_beforeLoadDesk;

            if (SysUIAssistor.ShowDialog(_frmSelectDesk, true) != System.Windows.Forms.DialogResult.OK)
            {
                // Focus returns to the headcount box on cancel and on success, so numeric input
                // goes there next.
                txtConsumer.Focus();
                return;
            }
            m_linkList = _frmSelectDesk.ResultDeskList;
            txtDesks.Text = GetDeskNames();
            GLog.Instance.WriteLog(string.Format("加桌后[{0}]", txtDesks.Text), GLogEnum.BTN_INFO);
            txtConsumer.Focus();
        }

        private void Confirm()
        {
            // An empty or zero headcount becomes 1, so "" or "0" yields 1 while "3" is kept;
            // txtConsumer accepts only numbers, so the parse sees digits.
            if (String.IsNullOrEmpty(txtConsumer.Text.Trim()) || int.Parse(txtConsumer.Text.Trim()) == 0)
            {
                txtConsumer.Text = "1";
            }

            // GetOrder returns null only when a new order could not be created; that error has
            // already been shown.
            SaleOrderData order = this.GetOrder();
            if (order == null)
            {
                return;
            }
            // Steps run in a fixed order: save, then mark desks open, then reprice; each failure
            // stops the sequence and leaves the dialog open.
            SQLResult<SaleOrderData> _result = proxy.Save(order);
            if (!String.IsNullOrEmpty(_result.ErrMessage))
            {
                GLog.Instance.WriteLog(String.Format("FrmOpen->2:[{0}]", _result.ErrMessage), GLogEnum.ERROR);
                MessageBox.Show("FrmOpen->2:" + _result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk.DeskProxy _deskProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk.DeskProxy();
            // Every desk in the saved order's desk list is set to Open with the current short date
            // string.
            var _stateResult = _deskProxy.UpdataState(order.DeskList, DeskState.Open, DateTime.Now.ToShortDateString());

            if (!String.IsNullOrEmpty(_stateResult.ErrMessage))
            {
                GLog.Instance.WriteLog(String.Format("FrmOpen->3:[{0}]", _stateResult.ErrMessage), GLogEnum.ERROR);
                MessageBox.Show("FrmOpen->3:" + _stateResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Repricing runs only for an order that already has a DeskId and spans more than one
            // desk.
            if (order.DeskList.Count > 1 && order.DeskId > 0)
            {
                _result.Data = this.refreshOrder(order);
            }

            // A new order is appended to MasterDesk.OrderList; MasterDesk here may be the master
            // that GetOrder switched to.
            if (order.AuxState.ModifyStatus == "add")
            {
                MasterDesk.OrderList.Add(_result.Data);
            }
            this.m_resultOrder = _result.Data;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        //合桌时，设置桌份选择开桌
        public void OpenDeskSub(string ConsumerNum)
        {
            // Used when joining desks: sets the headcount and confirms straight away without user
            // input.
            txtConsumer.Text = ConsumerNum.Trim();
            Confirm();
        }

        #region 私有方法
        private void SetEnabled()
        {
            // Headcount-only mode: the headcount box is blanked, the desk box disabled and the add
            // button hidden.
            if (this.Action == "addOrder" || this.Action == "createOrder")
            {
                this.lblPrompt.Text = "请设置用餐人数";
                this.txtConsumer.Text = "";
                this.lblDesks.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);

                this.txtDesks.IsShowClearButton = false;
                this.txtDesks.Enabled = false;
                this.btnAdd.Visible = false;
            }

        }

        /// <summary>
        /// 根据选择的桌台，获取桌台显示的名称
        /// </summary>
        /// <returns></returns>
        private string GetDeskNames()
        {
            // Joins names in link order, skipping any that equal the master's; master "A1" with
            // links A2, A1, A3 gives "A1,A2,A3".
            DeskData _masterDesk = this.MasterDesk;

            List<DeskData> _addList = this.m_linkList;

            string vDeskName = _masterDesk.DeskName;
            if (_addList == null || _addList.Count == 0)
            {
                return vDeskName;
            }

            foreach (DeskData item in _addList)
            {
                if (item.DeskName != _masterDesk.DeskName)
                {
                    vDeskName += "," + item.DeskName;
                }
            }
            return vDeskName;
        }

        /// <summary>
        /// 根据 开桌操作行为，加桌选项，获得当前桌台开桌数据
        /// </summary>
        /// <returns>当前开桌台订单实体</returns>
        private SaleOrderData GetOrder()
        {
            DeskData _originDesk = this.MasterDesk;
            List<DeskData> _openList = this.m_linkList;
            // The first linked desk that has a master, or that has child desks, decides the new
            // MasterDesk; the loop stops there.
            foreach (var item in _openList)
            {
                if (item.MasterDesk != null)
                {
                    this.MasterDesk = item.MasterDesk;
                    break;
                }
                else if (item.IsExistChildDesk)
                {
                    this.MasterDesk = item;
                    break;
                }
            }

            DeskData _masterDesk = this.MasterDesk;

            _masterDesk.IsMaster = "1";

            SaleOrderData _thisOrder = null;
            // Outside headcount-only mode, the existing order comes from the first desk matching
            // the master desk's name.
            if (this.Action != "addOrder" && this.Action != "createOrder")
            {
                SQLResult<List<DeskData>> _result = deskProxy.GetTableByDeskName(_masterDesk.DeskName, ib: false);

                _thisOrder = _result.Data != null && _result.Data.Count > 0 ? _result.Data[0].OrderData : null;
            }

            // With no existing order a fresh one is created and flagged "add"; Confirm relies on
            // this flag.
            if (null == _thisOrder)
            {
                _thisOrder = CreateInitOrder();
                if (null == _thisOrder)
                    return null;
                _thisOrder.FromType = OrderFromType.Common;
                _thisOrder.State = OrderState.Open;
                _thisOrder.AuxState.ModifyStatus = "add";
            }
            else
            {
                _thisOrder.AuxState.ModifyStatus = "update";
            }

            // Stamped with local time in "yyyy-MM-dd HH:mm:ss" format.
            _thisOrder.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            _thisOrder.ConsumerCount = int.Parse(txtConsumer.Text);

            foreach (SaleItemData item in _thisOrder.ItemList)
            {
                // Every item on the order is reset to WaitAccount.
                item.ProgressState = SaleItemProgressStatus.WaitAccount;
            }

            var _linkList = _openList;
            // Compared by reference, so any linked desk other than the master object is marked as
            // a child.
            foreach (var item in _linkList)
            {
                if (item != _masterDesk)
                {
                    item.IsMaster = "0";
                }
            }
            // The master is put at the front when its id is missing from the list.
            if (!_linkList.Exists(f => f.DeskId == _masterDesk.DeskId))
            {
                _linkList.Insert(0, _masterDesk);
            }

            if (_originDesk.DeskId != this.MasterDesk.DeskId)
            {
                // A replaced origin desk goes just before the last entry, so [M] becomes [O, M]
                // and [M, B] becomes [M, O, B].
                _linkList.Insert(_linkList.Count - 1, _originDesk);
            }
            if (null != _thisOrder)
            {
                // For a standalone origin desk, desks already on the order but missing from the
                // list are appended, keeping earlier links.
                if (!_originDesk.IsExistChildDesk && _originDesk.MasterDesk == null)
                {
                    foreach (var link in _thisOrder.DeskList)
                    {
                        if (!_linkList.Exists(f => f.DeskId == link.DeskId))
                        {
                            _linkList.Add(link);
                        }
                    }
                }
            }


            // Desks on the order's old list but absent from the new one count as removed; their
            // own orders are found by desk name, given a master desk, updated and repriced.
            foreach (var removedesk in _thisOrder.DeskList)
            {
                if (!_linkList.Exists(f => f.DeskId == removedesk.DeskId))
                {
                    SaleOrderQuery _query = new SaleOrderQuery();
                    _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _query.CardNo = removedesk.DeskName;
                    _query.IsAttachItems = "1";
                    _query.IsAttachMemberInfo = "1";
                    _query.IsAttachDesks = "1";
                    _query.IsAscOrderBy = "1";

                    List<SaleOrderData> _resultData = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk.DeskProxy().SelectMasterDeskOrders(_query).Data;
                    if (_resultData.Count > 0)
                    {
                        foreach (var _order in _resultData)
                        {
                            // The first desk of each found order is marked as its master.
                            _order.DeskList[0].IsMaster = "1";
                            SQLResult<SaleOrderData> _result = proxy.Update(_order);
                            if (!string.IsNullOrEmpty(_result.ErrMessage))
                            {
                                SysUIAssistor.ShowErrorMessage(this, _result.ErrMessage, _result);
                                continue;
                            }
                            refreshOrder(_result.Data);
                        }
                    }
                }
            }

            // The desk list is replaced only now, because the loop above needed the old list for
            // comparison.
            _thisOrder.DeskList = _linkList;

            return _thisOrder;
        }

        // 创建订单
        private SaleOrderData CreateInitOrder()
        {
            SaleOrderProxy _proxy = new SaleOrderProxy();
            // On error the message is logged and shown and null is returned, which makes GetOrder
            // and Confirm stop.
            SQLResult<SaleOrderData> _result = _proxy.CreateInitOrder(null, "TF");
            if (!String.IsNullOrEmpty(_result.ErrMessage))
            {
                GLog.Instance.WriteLog(String.Format("FrmOpen->4:[{0}]", _result.ErrMessage), GLogEnum.ERROR);
                MessageBox.Show("FrmOpen->4:" + _result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return _result.Data;
        }
        #endregion

        private void FrmOpen_Shown(object sender, EventArgs e)
        {
            // The headcount box gets focus when the form first appears.
            this.txtConsumer.Focus();
        }
    }
}
