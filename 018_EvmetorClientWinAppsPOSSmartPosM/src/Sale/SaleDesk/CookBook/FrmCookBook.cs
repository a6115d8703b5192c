/*
 * Hosts an embedded FrmMain sale screen inside the bannerWork panel so a user can pick dishes for
 * one order or for several table orders, then saves those picks into every target order. InitUI
 * must run before RefreshData, Save or the key handler, because only InitFace creates innerForm.
 * Save is reached by Enter, by btnSave or through the inner form's Action callback. It runs a
 * sell-off check, then has GetData append the picked items to each order, then adds premiums, runs
 * promotion calculation, saves through SaleOrderProxy and records dish-out data. Closing with any
 * result other than OK clears the embedded cart.
 */
using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Default;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SysBase; 
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com; 
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq; 
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder; 
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.CookBook
{
  /// <summary>
  /// 点菜
  /// </summary>
  public class FrmCookBook : Evmetor.Client.WinApps.POS.SysBase.Base.FrmBase
  {
    /// <summary>
    /// Embedded sale screen built by InitFace. It stays null until InitUI has run, so OnClosing,
    /// RefreshData, Save and the Enter handler all depend on that call having happened first.
    /// </summary>
    public Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain innerForm;//内部FORM
    #region ATT
    /// <summary>
    /// 订单代理类
    /// </summary>
    private SaleOrderProxy orderProxy = new SaleOrderProxy();

    private static FrmCookBook m_instance;

    /// <summary>
    /// The first access creates the form. Every later access sets the static IsCache to true, so
    /// callers can tell a reused instance from a fresh one.
    /// </summary>
    public static FrmCookBook Instance
    {
      get
      {
        if (m_instance == null)
        {
          m_instance = new FrmCookBook();
        }
        else
        {
          IsCache = true;
        }
        return m_instance;
      }
    }

    /// <summary>
    /// GetData reads this value. "saleOrder" stamps the new items as PC and sets the order state to
    /// GF, while any other value, including null, stamps them as WCT.
    /// </summary>
    public string Caller { get; set; }
    /// <summary>
    /// 是否缓存
    /// </summary>
    private static bool m_isCache = false;

    private SaleOrderData m_oriorder;

    private SaleOrderData m_order;

    /// <summary>
    /// Orders that receive the picked items. When the list is null or empty, GetData falls back to
    /// SaleOrder alone.
    /// </summary>
    private List<SaleOrderData> m_orderlist;


    /// <summary>
    /// 配置数据字典
    /// </summary>
    private EasyConfig.Model.Config m_config = EasyConfig.EasyConfigCy.Instance.Config;

    /// <summary>
    /// 台位数据
    /// </summary>
    public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskData DeskData { get; set; }
    /// <summary>
    /// 订单数据
    /// </summary>
    public SaleOrderData SaleOrder
    {
      get
      {
        return m_order;
      }
      set
      {
        m_order = value;
      }
    }

    public List<SaleOrderData> SaleOrderList
    {
      get
      {
        return m_orderlist;
      }
      set
      {
        m_orderlist = value;
      }
    }

    public SaleOrderData OriSaleOrder
    {
      get
      {
        return m_oriorder;
      }
      set
      {
        m_oriorder = value;
      }
    }
    /// <summary>
    /// 是否缓存
    /// </summary>
    public static bool IsCache
    {
      get
      {
        return m_isCache;
      }
      set
      {
        m_isCache = value;
      }
    }
    #endregion

    #region 构造函数
    public FrmCookBook()
    {
      InitializeComponent();
    }
    #endregion

    #region 重写函数 窗体布局
    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams newParam = base.CreateParams;
        // 0x2000000 is the Win32 WS_EX_COMPOSITED extended style, which has Windows paint the form
        // and its child controls double-buffered, bottom to top, to cut flicker.
        newParam.ExStyle |= 0x2000000;
        return newParam;
      }
    }
    #endregion

    #region 重写函数 窗体是否确定关闭
    /// <summary>
    /// The base handler runs first. A Cancel from Escape or btnReturn, or any other non-OK close,
    /// then clears the embedded cart.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);
      if (this.DialogResult != DialogResult.OK)
      {
        innerForm.chooseView.cart.Clear(false, "");
      }
    }
    #endregion

    #region 事件

    #region 窗体键盘事件
    /// <summary>
    /// Enter saves only when the search box is empty and the cart grid has at least one row. In
    /// every other case Enter goes to the choose list's ItemEnter, including an empty search box
    /// with an empty cart. Escape sets Cancel, which closes a modal dialog.
    /// </summary>
    private void frm_keyDown(object sender, KeyEventArgs e)
    {
      switch ( e.KeyCode)
      {
        case Keys.Return://响应回车，查询输入框内数据或结算订单
          #region 查询输入框内数据或结算订单
          if (string.IsNullOrEmpty(innerForm.chooseView.chooseList.wsSearch.Text)
            && innerForm.chooseView.cart.cartList.dg.RowCount > 0)//输入框无内容，代表可结账
          {
            Save();
          }
          else//响应回车，查询输入框内
          {
            innerForm.chooseView.chooseList.ItemEnter();
          }
          break;
          #endregion
        case Keys.Escape:
          DialogResult = DialogResult.Cancel;
          break;
      }
    }
    #endregion

    #region 按钮事件
    /// <summary>
    /// Dispatches on the control's Name, so the cases must match the names set in
    /// InitializeComponent. The action is logged before it is handled.
    /// </summary>
    private void buttons_click(object sender, MouseEventArgs e)
    {
      GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmTempItem", (sender as Control).Name, (sender as Control).Text), GLogEnum.UserAction);
      switch ((sender as Control).Name)
      {
        case "btnSave"://保存
          Save();
          break;
        case "btnReturn"://返回
          DialogResult = DialogResult.Cancel;
          break;
      }
    }
    #endregion
    #endregion
       
    public void InitUI()
    {
      InitFace();
    }
    /// <summary>
    /// KeyPreview lets the form see keys before focused child controls do. Removing the handler
    /// before adding it keeps exactly one subscription however often InitUI is called.
    /// </summary>
    private void InitFace()
    {
      KeyPreview = true;
      this.KeyDown -= new KeyEventHandler(frm_keyDown);
      this.KeyDown += new KeyEventHandler(frm_keyDown);
      // Once the inner form sits in bannerWork, later calls stop here. After that, data reaches
      // the inner form only through RefreshData.
      if (this.bannerWork.Controls.Count > 0)
        return;
      
      #region 加载容器【消费管理】内容


      FrmMain form = innerForm = new FrmMain();

      form.Bean.DeskData = DeskData;

      SaleOrderData _order = Microsoft.Common.Serial.Copy(this.SaleOrder) as SaleOrderData;
      // The copied order keeps its items only when the config exists, ConfirmBeforeMakeOrder is
      // "1", the order came from WCT3 and its state is not CMF. For example, an unconfirmed WCT3
      // order opens with its items in the cart, and the same order opens empty once Save has set
      // it to CMF.
      if (m_config == null || m_config.wct3Config == null || m_config.wct3Config.ConfirmBeforeMakeOrder != "1" || _order.FromType != OrderFromType.WCT3 || _order.State == OrderState.CMF)
      {
        _order.ItemList.Clear();
      }
      form.Bean.SaleOrder = _order;
      form.Bean.SaleOrderList = SaleOrderList;

      innerForm.IsInit = false;

      form.Caller = "desk";

      form.FormBorderStyle = FormBorderStyle.None;
      form.TopLevel = false;
      form.Dock = DockStyle.Fill;

      // Load builds the inner screen; Mono raises it only once the form has a handle, which
      // showing a form without a parent doesn't create.
      IntPtr handle = form.Handle;
      form.Visible = true;
      // Lets the inner screen trigger this form's Save.
      form.Action = Save;

      form.chooseView.cart.IskitPrint = false;

      #endregion

      // The control is added after all setup. A non-empty bannerWork is what makes later InitFace
      // calls return early.
      this.bannerWork.Controls.Add(form);
    }

    /// <summary>
    /// 刷新页面数据
    /// </summary>
    public void RefreshData()
    {
      // Reuses the existing inner form and applies the same item-keeping rule as InitFace.
      FrmMain form = innerForm;
      form.Bean.DeskData = DeskData;
      SaleOrderData _order = Microsoft.Common.Serial.Copy(this.SaleOrder) as SaleOrderData;
      if (m_config == null || m_config.wct3Config == null || m_config.wct3Config.ConfirmBeforeMakeOrder != "1" || _order.FromType != OrderFromType.WCT3 || _order.State == OrderState.CMF)
      {
        _order.ItemList.Clear();
      }
      form.Bean.SaleOrder = _order;

      innerForm.IsInit = true;
      form.Caller = "desk";
      form.Action = Save;
      form.chooseView.cart.IskitPrint = false;

      form.CurDg = "1"; //此时如果改成其他值, 会出现一些菜品不等于整单属性
    }

    /// <summary>
    /// 保存订单
    /// </summary>
    private void Save()
    {
      // Sets the table count for the sell-off check. It is the number of orders in SaleOrderList,
      // with a floor of 1: a null list gives 1, an empty list gives 1, and three orders give 3.
      int tableNum = 1;
      if (SaleOrderList != null)
      {
        tableNum = SaleOrderList.Count();
      }

      if (tableNum == 0)
      {
        tableNum = 1;
      }

      // Checks the inner form's picks before anything is merged. A false result leaves every order
      // unsaved.
      if (!SelectSaleNewStatus(innerForm.Bean.SaleOrder.ItemList, decimal.Zero, tableNum, false).Data)
      {
        return;
      }

      // Each order is processed in turn. A failure returns at once, so orders saved earlier in the
      // loop stay saved and later ones are never reached.
      List<SaleOrderData> _orderlist = GetData();
      foreach (SaleOrderData _orderData in _orderlist)
      {
        // Orders whose number starts with "MB" keep their state, including a GF set by GetData.
        // All other orders become KF.
        if (!_orderData.OrderNo.StartsWith("MB"))
        {
          _orderData.State = OrderState.KF;
        }
        if (!ValidateData(_orderData))
        {
          return;
        }

        //输入保存订单数据
        SQLResult<SaleOrderData> m_result = new SQLResult<SaleOrderData>();
        try
        {
          //判断是否已存在赠送商品，不存在added-- 
          bool _isvlist = _orderData.ItemList.Where(x => x.Memo == "Premium").FirstOrDefault() == null;
          m_result = orderProxy.AddPremium(_orderData);

          if (!string.IsNullOrEmpty(m_result.ErrMessage))
          {
            SysUIAssistor.ShowErrorMessage(this, m_result.ErrMessage, m_result);
            return;
          }

          if (_isvlist)
          {
            //挪出新赠送菜品集合
            var _premiumlist = _orderData.ItemList.Where(x => x.Memo == "Premium");
            if (_premiumlist != null && _premiumlist.Count() > 0)
            {
              _orderData.ItemNewList.AddRange(_premiumlist);
            }
          }

          #region 促销检查
          // Promotion calculation for an add. Its error aborts the save for this order and all
          // remaining ones.
          var _calcResult = CalculateFace.Calculate(_orderData, "add");
          if (!string.IsNullOrEmpty(_calcResult.ErrMessage))
          {
            SysUIAssistor.ShowTopErrorMessage(_calcResult.ErrMessage);
            return;
          }
          #endregion

          _orderData.SaleAmount = 0;
          // Recomputed after promotions. For example, an item with SaleRealAmount 30, AttachAmount
          // 2, ChildAttachAmount 1 and ChildddPriceAmount 0 adds 33 to the total.
          _orderData.SaleAmount =
            _orderData.ItemList.Sum(x => x.SaleRealAmount + x.AttachAmount + x.ChildAttachAmount+ x.ChildddPriceAmount);

          // Uses the same condition InitFace uses to keep items. Saving a pending WCT3 order marks
          // it CMF, so the next open starts with an empty cart.
          if (m_config != null && m_config.wct3Config != null && m_config.wct3Config.ConfirmBeforeMakeOrder == "1" && _orderData.FromType == OrderFromType.WCT3 && _orderData.State != OrderState.CMF)
          {
            _orderData.State = OrderState.CMF;
          }

          m_result = orderProxy.Save(_orderData);
          if (!string.IsNullOrEmpty(m_result.ErrMessage))
          {
            SysUIAssistor.ShowErrorMessage(this, m_result.ErrMessage, m_result);
            return;
          }
          _orderData.AuxData.Action = string.Empty;
          // ItemList holds the old and new items, while ItemNewList holds only this round's items,
          // as GetData filled it. The difference is therefore the number of earlier non-premium
          // dishes. For example, 4 existing dishes plus 2 new ones give 6 and 2, so _isNew is true
          // and _index is 4.
          int _NotPremiumCount = _orderData.ItemList.Where(f => f.Memo != "Premium").Count();
          int _NotPremiumCountOld = _orderData.ItemNewList.Where(f => f.Memo != "Premium").Count();

          bool _isNew = _NotPremiumCount != _NotPremiumCountOld;
          int _index = _NotPremiumCount - _NotPremiumCountOld;

          //获取sellgift的订单菜品
          var _newitemlist = m_result.Data.ItemNewList.Where(f => f.RowNo >= _index && f.Memo != "Premium" && f.ProgressState != SaleItemProgressStatus.CX);
          // Reloads the stored order and copies SaleItemId by matching RowNo. If a row has no
          // stored match, Find returns null, and the resulting exception goes to the catch below
          // after the order has already been saved.
          SQLResult<SaleOrderData> order = orderProxy.SelectByOrderNo(_orderData.OrderNo,false);

          if (string.IsNullOrEmpty(order.ErrMessage))
          {
            _newitemlist.ToList().ForEach(f => f.SaleItemId = order.Data.ItemList.Find(c=>c.RowNo==f.RowNo).SaleItemId);
          }

          //加入备餐数据
          new DishOutProxy().DishoutSave(_orderData, _newitemlist.ToList(), (_isNew ? "Y" : ""), "");

          //关闭窗体。
          DialogResult = DialogResult.OK;
        }
        catch (Exception ex)
        {
          // The exception is logged and shown, and the loop stops without touching the remaining
          // orders.
          GLog.Instance.WriteLog(string.Format("FrmCookBook:[{0}]", ex.Message), GLogEnum.Exception);
          MessageBox.Show("FrmCookBook:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
      }
      // This is reached only when no order returned early or threw an exception.
      innerForm.chooseView.cart.cartList.dg.DataSource = null;
    }

    #region 【售罄】 售罄状态（0正常，2售罄，3起售
    /// <summary>
    /// 判断是否售罄  true.售罄。false.正常
    /// </summary>
    /// <param name="_Alllist"></param>
    /// <param name="_sellQuantity"></param>
    /// <param name="_tableNum"></param>
    /// <returns></returns>
    private SQLResult<bool> SelectSaleNewStatus(List<SaleItemData> _Alllist, decimal _sellQuantity, int _tableNum, bool _isIgnoreSaleState = false)
    {

      // Loads the tenant's sell-off rules with qty 0. A load error shows a message and returns
      // false. Each item is then checked against the whole list, and the first failing result is
      // returned unchanged. An empty list returns true, and Save proceeds only when Data is true.
      SQLResult<bool> m_Result = new SQLResult<bool>() { Data = true };

      //获取售卖规则
      SellOffDao _sellOffDao = new SellOffDao();
      SellOffQuery _sellOffQuery = new SellOffQuery();
      _sellOffQuery.qty = 0;
      _sellOffQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
      var _sellOffList = _sellOffDao.Select(_sellOffQuery);
      if (!string.IsNullOrWhiteSpace(_sellOffList.ErrMessage))
      {
        m_Result.Data = false;
        m_Result.ErrMessage = _sellOffList.ErrMessage;
        SysUIAssistor.ShowErrorMessage(m_Result.ErrMessage);
        return m_Result;
      }

      foreach (SaleItemData _item in _Alllist)
      {
        var m_SellResult = SellAssistor.SelectAllNewStatus(_item.ItemData, _Alllist, _sellOffList.Data, _sellQuantity, _tableNum, _isIgnoreSaleState);
        if (!m_SellResult.Data)
        {
          return m_SellResult;
        }
      }
      m_Result.Data = true;
      return m_Result;
    }

    #endregion

    #region 【数据验证与默认根据】

    /// <summary>
    /// 数据赋值
    /// </summary>
    /// <returns></returns>
    private List<SaleOrderData> GetData()
    {
      // Chooses the target orders: SaleOrderList when it has entries, otherwise a new list holding
      // SaleOrder alone.
      List<SaleOrderData> _orderlist = SaleOrderList;
      //判断点菜还是换台
      if (_orderlist == null || _orderlist.Count == 0)
      {
        if (this.SaleOrder != null)
        {
          _orderlist = new List<SaleOrderData>();
          _orderlist.Add(SaleOrder);
        }
      }

      // The picked items come from the inner form's order, and each one is stamped with a source
      // based on Caller.
      SaleOrderData _orderData = innerForm.Bean.SaleOrder;

      //转数
      if (_orderData.ItemList != null)
      {
        foreach (SaleItemData item in _orderData.ItemList)
        {
          switch (Caller)
          {
            case "saleOrder":
              item.FromType = OrderFromType.PC;//该方法只在【预下单】里做调用
              break;
            case "desk":
              item.FromType = OrderFromType.WCT; //该方法只在【台位管理】里做调用
              break;
            default:
              item.FromType = OrderFromType.WCT; //该方法只在【台位管理】里做调用
              break;
          }
        }
      }
      foreach (SaleOrderData _orderData1 in _orderlist)
      {
        //对折扣的处理暂不严密：还有打折规则。台位管理没有
        //上述满赠、第二份半价后，对原有菜品的折扣后处理。
        #region 对原有菜品的后续折扣逻辑 
        List<SaleItemData> addlist = Clone<SaleItemData>(_orderData.ItemList);
        _orderData1.ItemList.AddRange(addlist);   //增加新菜
        _orderData1.ItemNewList.Clear();
        _orderData1.ItemNewList.AddRange(addlist);
        // Removes member pricing from every item, old and new: rate back to 100, price back to
        // OriginalPrice, and any "Member" apply results dropped from Tag. Orders that have a
        // member are then recalculated, and a calculation error is only logged.
        _orderData1.ItemList.ForEach(delegate (SaleItemData i)
        {
          if (i.DiscountType == DiscountType.MemberDiscount)
          {
            i.DiscountReason = DiscountReason.None; // 非会员折扣
            i.DiscountType = DiscountType.None; // 非会员折扣
            i.DiscountRate = 100; // 会员折扣率
            i.SalePrice = i.OriginalPrice;
            if (i.Tag != null)
            {
              i.Tag = (i.Tag as List<ApplyResultData>).Where(l => l.Source != "Member").ToList();
            }
          }
        });

        if (_orderData1.MemberInfo != null && !string.IsNullOrEmpty(CalculateFace.Calculate(_orderData1, "add").ErrMessage))
        {
          GLog.Instance.WriteLog(string.Format("订单{0}会员费用计算错误", _orderData1.OrderNo), GLogEnum.Exception);
        }

        #endregion 对原有菜品的后续折扣逻辑
        // Resets the sales person, sets the logged-in operator and stamps the update time.
        _orderData1.SaleManData = new SmartPosPro.LocalMode.BaseInfo.SaleMan.SaleManData();
        _orderData1.OperatorData = SysEnvironment.LoginData.OperatorData;
        _orderData1.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        //订单处理
        _orderData1.SaleAmount = 0;
        foreach (SaleItemData _itemData in _orderData1.ItemList)
        {
          _itemData.OrderNo = _orderData1.OrderNo;
          _orderData1.SaleAmount += _itemData.SaleRealAmount + _itemData.AttachAmount + _itemData.ChildAttachAmount+ _itemData.ChildddPriceAmount;
          if (_itemData.ChildItems != null)
          {
            foreach (var c in _itemData.ChildItems)
            {
              c.ProgressState = SaleItemProgressStatus.DF;
            }
          }
        }

        if (Caller == "saleOrder")
        {
          _orderData1.State = OrderState.GF;
        }

        // An empty CardNo is filled with the name and area of the DeskList entry whose DeskId
        // matches the order. If nothing matches, the value stays empty.
        if (string.IsNullOrEmpty(_orderData1.CardNo))
        {
          var _d = _orderData1.DeskList.Find(f => f.DeskId == _orderData1.DeskId);
          if (_d != null)
          {
            _orderData1.CardNo = _d.DeskName;
            _orderData1.AreaName = _d.AreaName;
          }
        }
        // TakeNo and Memo are copied from the inner form's order to every target order.
        _orderData1.TakeNo = _orderData.TakeNo;

        _orderData1.Memo = _orderData.Memo;
      }
      return _orderlist;
    }

    /// <summary>
    /// Deep copy through a BinaryFormatter round trip in memory. Every type in the graph must be
    /// serializable, and the result is null when the deserialized object is not a List&lt;T&gt;.
    /// </summary>
    public static List<T> Clone<T>(object List)
    {
      using (Stream objStream = new MemoryStream())
      {
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter sr = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        sr.Serialize(objStream, List);
        objStream.Seek(0, SeekOrigin.Begin);
        return sr.Deserialize(objStream) as List<T>;
      }
    }
    /// <summary>
    /// 检查订单是否符合保存条件
    /// </summary>
    /// <param name="_orderData"></param>
    /// <returns></returns>
    private bool ValidateData(SaleOrderData _orderData)
    {
      return true;
    }

    /// <summary>
    /// 把菜单上数据传给手机
    /// </summary>
    private bool MobileBillAddItems(SaleOrderData _saleOrderData)
    {
      // Every item is set to XD before conversion, and that change remains even when the mobile
      // call fails. On an error message the method shows it and returns false.
      bool result = true;
      MobileProxy _mobileProxy = new MobileProxy();
      foreach (var _item in _saleOrderData.ItemList)
      {
        _item.ProgressState = SaleItemProgressStatus.XD;
      }
      List<JObject> obj = _mobileProxy.DeConvertSaleItemDatas(_saleOrderData.ItemList).ToObject<List<JObject>>();

      SQLResult<string> m_Result = _mobileProxy.MobileBillAddItems(_saleOrderData.OrderNo, obj, true);
      if (!string.IsNullOrEmpty(m_Result.ErrMessage))
      {
        SysUIAssistor.ShowErrorMessage(m_Result.ErrMessage);
        result = false;
      }

      return result;
    }
    #endregion

    /// <summary>
    /// Disposes the designer's component container before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region 窗体设计器生成的代码
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel bannerWork;
    private Microsoft.WinControls.Default.TitlePanel bannerTop;
    private System.Windows.Forms.Label btnSave;
    private System.Windows.Forms.Label btnReturn;
    private Microsoft.WinControls.LineSpeator sp;
    private System.Windows.Forms.Panel cc;

    /// <summary>
    /// The two labels act as buttons, both wired to buttons_click through MouseClick. Their Name
    /// values are the keys that handler switches on.
    /// </summary>
    private void InitializeComponent()
    {
      this.bannerWork = new System.Windows.Forms.Panel();
      this.bannerTop = new Microsoft.WinControls.Default.TitlePanel();
      this.btnSave = new System.Windows.Forms.Label();
      this.btnReturn = new System.Windows.Forms.Label();
      this.sp = new Microsoft.WinControls.LineSpeator();
      this.cc = new System.Windows.Forms.Panel();
      this.bannerTop.SuspendLayout();
      this.cc.SuspendLayout();
      this.SuspendLayout();
      // 
      // bannerWork
      // 
      this.bannerWork.BackColor = System.Drawing.Color.White;
      this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bannerWork.Location = new System.Drawing.Point(0, 65);
      this.bannerWork.Name = "bannerWork";
      this.bannerWork.Padding = new System.Windows.Forms.Padding(5, 5, 0, 2);
      this.bannerWork.Size = new System.Drawing.Size(1106, 671);
      this.bannerWork.TabIndex = 159;
      // 
      // bannerTop
      // 
      this.bannerTop.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
      this.bannerTop.CloseButtonStyle = Microsoft.WinControls.Default.CloseButtonStyle.None;
      this.bannerTop.Controls.Add(this.btnSave);
      this.bannerTop.Controls.Add(this.btnReturn);
      this.bannerTop.Controls.Add(this.sp);
      this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.bannerTop.Location = new System.Drawing.Point(0, 0);
      this.bannerTop.Name = "bannerTop";
      this.bannerTop.Size = new System.Drawing.Size(1106, 65);
      this.bannerTop.TabIndex = 157;
      // 
      // btnSave
      // 
      this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSave.Cursor = System.Windows.Forms.Cursors.Default;
      this.btnSave.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.btnSave.ForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
      this.btnSave.Location = new System.Drawing.Point(411, 6);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(275, 52);
      this.btnSave.TabIndex = 162;
      this.btnSave.Text = "请选择菜品";
      this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnSave.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
      // 
      // btnReturn
      // 
      this.btnReturn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.btnReturn.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(232, 233, 238);
      this.btnReturn.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_back_white;
      this.btnReturn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnReturn.Location = new System.Drawing.Point(13, 5);
      this.btnReturn.Name = "btnReturn";
      this.btnReturn.Size = new System.Drawing.Size(84, 52);
      this.btnReturn.TabIndex = 161;
      this.btnReturn.Text = " 取消";
      this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnReturn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
      // 
      // sp
      // 
      this.sp.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
      this.sp.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.sp.LineColorA = System.Drawing.Color.LightGray;
      this.sp.LineColorB = System.Drawing.Color.White;
      this.sp.LinePattern = null;
      this.sp.Location = new System.Drawing.Point(0, 63);
      this.sp.Name = "sp";
      this.sp.OffsetLength = 0;
      this.sp.ShadowColor = System.Drawing.Color.Empty;
      this.sp.ShadowType = Microsoft.WinControls.SplitShadowType.None;
      this.sp.ShadowWidth = 0;
      this.sp.Size = new System.Drawing.Size(1106, 2);
      this.sp.TabIndex = 160;
      // 
      // cc
      // 
      this.cc.BackColor = System.Drawing.Color.White;
      this.cc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.cc.Controls.Add(this.bannerWork);
      this.cc.Controls.Add(this.bannerTop);
      this.cc.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cc.Location = new System.Drawing.Point(0, 0);
      this.cc.Name = "cc";
      this.cc.Size = new System.Drawing.Size(1108, 738);
      this.cc.TabIndex = 160;
      // 
      // FrmCookBook
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1108, 738);
      this.ControlBox = false;
      this.Controls.Add(this.cc);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmCookBook";
      this.Text = "点菜";
      this.bannerTop.ResumeLayout(false);
      this.cc.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
