namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main
{
    using Microsoft.Common;
    using Microsoft.WinControls.Base;
    using Evmetor.Client.WinApps.POS.SmartLog;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
    using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Payment.Main.Child;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Odd;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CustDisplay;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
    using Evmetor.Client.WinApps.POS.SmartPos.Properties;
    using Evmetor.Client.WinApps.POS.SysBase.Com;
    using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class FrmPay : FlatDialogBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PaySelectPanel paySelectPanel;
        public FrmPayProcessor processor;
        /// <summary>
        /// 当前数据产生时间
        /// </summary>
        private DateTime m_startTime = DateTime.Now;
        public DiscountPanel discountPanel;
        public OtherPanel other;
        public PayNewSummary paySummary;

        private MemberProxy _memberproxy = new MemberProxy();

        private OtherSettingProxy otherSettingProxy = new OtherSettingProxy("CodePayOpen");
        private SaleOrderProxy _saleOrderProxy = new SaleOrderProxy();
        private MemberCouponProxy _memberCouponProxy = new MemberCouponProxy();
        #region 单例
        /// <summary>
        /// 单例
        /// </summary>
        private static FrmPay m_instance;

        public FrmPay()
        {
            InitializeComponent();
            IsShowCloseButton = false;
            if (!DesignMode)
            {
                this.CreateFace();
            }
            this.KeyPreview = true;

            processor = new FrmPayProcessor(this);
            m_startTime = DateTime.Now;
        }

        public static FrmPay Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new FrmPay();
                }
                m_isInitedData = false;
                return m_instance;
            }
        }

        public FrmPayBean Bean
        {
            get
            {
                return processor.Bean;
            }
        }

        public bool IsPrintedBill { get; set; }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle = cp.ExStyle | 0x2000000;
                return cp;
            }

        }

        #endregion

        #region 页面

        /// <summary>
        /// 是否已经初始画界面
        /// </summary>
        private bool m_isInitedFace = false;
        /// <summary>
        /// 是否已经初始化数据
        /// </summary>
        private static bool m_isInitedData = false;
        private bool m_isProcessing = false;
        private bool m_isProcessingKey = false;

        /// <summary>
        /// 显示时刷新数据
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (m_isInitedFace)
            {
                paySummary.ClearContent();
            }

            //如果未初始化数据，进行数据初始化，这里可以从缓存中获取
            if (!m_isInitedData && m_isInitedFace)
            {
                this.InitData();
            }

            paySummary.SetFocus();
        }

        public EventHandler AfterShow;
        protected override void OnActivated(EventArgs e)
        {
            if (!m_isInitedFace)
            {
                m_isInitedFace = true;
                this.InitFace();
            }

            paySummary.SetFocus();
            //如果未初始化数据，进行数据初始化，这里可以从缓存中获取
            if (!m_isInitedData)
            {
                m_isInitedData = true;
                this.InitData();
            }

            if (AfterShow != null)
            {
                AfterShow(this, null);
            }
        }

        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmPay", (sender as Control).Name, (sender as Control).Text), GLogEnum.INFO);
            string name = (sender as Control).Name;
            if (name == "btnReturn")
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 重写ProcessCmdKey方法
        /// </summary>
        /// <param name="_msg"></param>
        /// <param name="_keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message _msg, Keys _keyData)
        {
            if (m_isProcessingKey)
            {
                GLog.Instance.WriteLog(string.Format("正在处理FrmPay按键，无法反应[{0}]", _keyData), GLogEnum.INFO);
                return false;
            }
            m_isProcessingKey = true;
            try
            {
                GLog.Instance.WriteLog(string.Format("FrmPay.FrmPay按键[{0}]", _keyData), GLogEnum.INFO);
                IntPtr hDC = WinApi.GetWindowDC(_msg.HWnd);
                if (hDC.ToInt32() != 0)
                {
                    bool handled = this.PreviewKeys(_keyData);
                    WinApi.ReleaseDC(_msg.HWnd, hDC);
                    if (handled)
                    {
                        _msg.Result = IntPtr.Zero;
                        return true;
                    }
                }
            }
            catch (System.Exception e)
            {
                GLog.Instance.WriteLog(string.Format("FrmPay按键[{1}]异常:[{0}]", e.Message, _keyData), GLogEnum.ERROR);
            }
            finally
            {
                m_isProcessingKey = false;
                if (paySummary.txtCash != null)
                {
                    paySummary.txtCash.Focus();
                }
            }
            return false;
        }

        /// <summary>
        /// 预览按键
        /// </summary>
        /// <param name="_keyData"></param>
        /// <returns></returns>
        public bool PreviewKeys(Keys _keyData)
        {
            bool ret = (_keyData == Keys.Return) || (_keyData == Keys.Enter);
            switch (_keyData)
            {
                case Keys.Escape://退出
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case Keys.Enter:
                    this.Save();
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void CreateFace()
        {
            //设置分割线
            spLine.LinePattern = new float[] { 2, 2 };

            paySelectPanel = new PaySelectPanel(this);
            areaLeft.Controls.Add(paySelectPanel);
            paySelectPanel.Dock = DockStyle.Top;
            paySelectPanel.BringToFront();

            discountPanel = new DiscountPanel(this);
            areaLeft.Controls.Add(discountPanel);
            discountPanel.Dock = DockStyle.Top;
            discountPanel.BringToFront();

            other = new OtherPanel(this);
            areaLeft.Controls.Add(other);
            other.Dock = DockStyle.Top;
            other.BringToFront();

            paySummary = new PayNewSummary(this);
            paySummary.Dock = DockStyle.Fill;
            areaRight.Controls.Add(paySummary);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            paySelectPanel.InitFace();
            discountPanel.InitFace();
            other.InitFace();
            paySummary.InitFace();
            paySelectPanel.payList.Call = "Pay";
            m_isInitedFace = true;
        }

        /// <summary>
        /// 初始化数据，适合缓存数据初始化操作
        /// </summary>
        private void InitData()
        {
            processor.SelectInit();
            paySummary.ShowData(false);
            paySelectPanel.ShowData();
            this.SetEnabled();
            m_isInitedData = true;
        }

        /// <summary>
        /// 创建新订单
        /// </summary>
        /// <param name="_order">返回新订单</param>
        /// <returns>创建成功返回true，失败返回false</returns>
        private SaleOrderData CreateInitOrder(SaleOrderData _order, string _pix)
        {
            SaleOrderProxy proxy = new SaleOrderProxy();
            var sqlRst = proxy.CreateInitOrder(_order: _order, _prefix: _pix);
            if (!string.IsNullOrEmpty(sqlRst.ErrMessage))
            {
                SmartLog.GLog.Instance.WriteLog(string.Format("FrmPay:[{0}]", sqlRst.ErrMessage), GLogEnum.ERROR);
                MessageBox.Show("FrmPay:" + sqlRst.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            else
            {
                return sqlRst.Data;
            }
        }
        #endregion

        #region 计算优惠
        /// <summary>
        /// 一单多结情况下，设置合并订单
        /// </summary>
        /// <param name="_orderList"></param>
        public void SetMergeOrder(List<SaleOrderData> _orderList)
        {
            if (_orderList == null || _orderList.Count == 0)
            {
                return;
            }
            //将取到的订单放入FrmPayBean中
            this.Bean.OrderList = _orderList;
            //创建合并订单
            SaleOrderData mergeOrder = CreateInitOrder(_order: null, _pix: "TF");
            if (mergeOrder == null) return;
            //合并单，添加商品列表
            foreach (SaleOrderData curOrder in _orderList)
            {
                foreach (var data in curOrder.ItemList)
                {
                    mergeOrder.ItemList.Add(data);
                }

                //订单支付方式列表
                foreach (var _sod in curOrder.PayList)
                {
                    mergeOrder.PayList.Add(_sod);
                }

                //当前订单顾客数
                mergeOrder.ConsumerCount += curOrder.ConsumerCount;
                //当前订单销售金额
                mergeOrder.SaleAmount += curOrder.SaleAmount;
                //当前订单桌位
                foreach (var item in curOrder.DeskList)
                {
                    if (!mergeOrder.DeskList.Select(f => f.DeskId).Contains(item.DeskId))
                    {
                        mergeOrder.DeskList.Add(item);
                    }
                }
            }
            //合并订单赋值
            if (_orderList.Count > 0)
            {
                mergeOrder.OrderNo = _orderList[0].OrderNo;
                mergeOrder.FromType = _orderList[0].FromType;
                string _cardno = string.Empty;
                mergeOrder.DeskList.ForEach(f => _cardno = _cardno + "," + f.DeskName);
                mergeOrder.CardNo = _cardno.Substring(1);
            }

            mergeOrder.SourceIds = Entity.GetIDS(_orderList, "OrderId", true);
            mergeOrder.SourceNos = Entity.GetIDS(_orderList, "OrderNo", true);
            if (mergeOrder.OrderNo.StartsWith("MB") || (int)mergeOrder.FromType == (int)OrderFromType.MobileOrderTable)
            {
                mergeOrder.UpdateTime = Entity.GetIDS(_orderList, "UpdateTime", false);
            }
            Bean.SaleOrder = mergeOrder;

            //客显
            CustDisplayProxy.ShowToCustDisppay(0, "", "", "", mergeOrder.SaleAmount.ToString("0.##"));
        }

        /// <summary>
        /// 获取合并订单 不经过前台 适用与点餐后付
        /// </summary>
        /// <param name="_orderList"></param>
        /// <param name="saleOrderData">合并过后的订单</param>
        /// <returns></returns>
        public bool GetMergeOrder(List<SaleOrderData> _orderList, out SaleOrderData saleOrderData)
        {
            SaleOrderData mergeOrder = new SaleOrderData();
            saleOrderData = mergeOrder;
            if (_orderList == null || _orderList.Count == 0)
            {
                return false;
            }
            //将取到的订单放入FrmPayBean中
            this.Bean.OrderList = _orderList;
            //创建合并订单
            mergeOrder = CreateInitOrder(_order: null, _pix: "TF");
            if (mergeOrder == null) return false;
            //合并单，添加商品列表
            foreach (SaleOrderData curOrder in _orderList)
            {
                foreach (var data in curOrder.ItemList)
                {
                    mergeOrder.ItemList.Add(data);
                }

                //订单支付方式列表
                foreach (var _sod in curOrder.PayList)
                {
                    mergeOrder.PayList.Add(_sod);
                }

                //当前订单顾客数
                mergeOrder.ConsumerCount += curOrder.ConsumerCount;
                //当前订单销售金额
                mergeOrder.SaleAmount += curOrder.SaleAmount;
                //当前订单桌位
                foreach (var item in curOrder.DeskList)
                {
                    if (!mergeOrder.DeskList.Select(f => f.DeskId).Contains(item.DeskId))
                    {
                        mergeOrder.DeskList.Add(item);
                    }
                }
            }
            //合并订单赋值
            if (_orderList.Count > 0)
            {
                mergeOrder.OrderNo = _orderList[0].OrderNo;
                mergeOrder.FromType = _orderList[0].FromType;
                string _cardno = string.Empty;
                mergeOrder.DeskList.ForEach(f => _cardno = _cardno + "," + f.DeskName);
                mergeOrder.CardNo = _cardno.Substring(1);
            }

            mergeOrder.SourceIds = Entity.GetIDS(_orderList, "OrderId");
            mergeOrder.SourceNos = Entity.GetIDS(_orderList, "OrderNo");
            if (mergeOrder.OrderNo.StartsWith("MB") || (int)mergeOrder.FromType == (int)OrderFromType.MobileOrderTable)
            {
                mergeOrder.UpdateTime = Entity.GetIDS(_orderList, "UpdateTime", false);
            }
            saleOrderData = mergeOrder;
            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            if (m_isProcessing)
            {
                GLog.Instance.WriteLog(string.Format("正在处理结账保存，无法反应[{0}]", "结账"), GLogEnum.INFO);
                return;
            }
            m_isProcessing = true;
            try
            {
                if (!paySummary.ReturnCash())
                {
                    return;
                }
                SaleOrderData order = this.Bean.SaleOrder;

                if (!RefreshPayOrder(order))
                {
                    return;
                }

                //判断订单是否存在
                if ((new SaleOrderDao()).ExistOffline(order.OrderNo).Data)
                {
                    SysUIAssistor.ShowPrompt("该订单已经结过账了,请确认后再操作！");
                    return;
                }

                string _inputText = paySummary.txtCash.Text.ToString();
                string _payment = "";

                if (IsPaymentBarcode(_inputText, out _payment))//扫描支付码支付
                {
                    if (!JALVINOPay(_inputText, _payment, order))
                    {
                        return;
                    }
                }
                else
                {
                    string _membercode = string.Empty;

                    if (CheckMemberScan(_inputText, out _membercode))//扫描会员储值卡支付
                    {
                        StoreCardPay(_inputText, order);
                        return;
                    }
                    string _couponcode = string.Empty;
                    
                    if (CheckCouponScan(_inputText, out _couponcode))////扫描会员优惠券支付
                    {
                        CouponPay(_inputText, order);
                        return;
                    }
                    //默认现金
                    paySummary.PayItemByCash();
                }

                //判断一下四舍五入后的结账金额
                order.SaleAmount = Math.Round(this.Bean.SaleOrder.SaleAmount, 2);

                if (order.SaleType != OrderType.RETURN)
                {
                    if (this.Bean.SaleOrder.SaleAmount - this.Bean.SaleOrder.PayList.Sum(f => Math.Abs(f.PayAmount)) > 0M)
                    {
                        //刷新金额
                        this.SetEnabled();
                        this.paySummary.SetFocus();
                        return;
                    }
                }

                processor.Save();
            }
            catch (System.Exception e)
            {
                GLog.Instance.WriteLog(string.Format("按键[{1}]异常:[{0}]", e.Message, "结账"), GLogEnum.ERROR);
            }
            finally
            {
                m_isProcessing = false;
            }
        }

        /// <summary>
        /// 现金满付
        /// </summary>
        /// <returns></returns>
        public Boolean PayByCash()
        {
            if (m_isProcessing)
            {
                GLog.Instance.WriteLog(string.Format("正在处理结账保存，无法反应[{0}]", "结账"), GLogEnum.INFO);
                return false;
            }
            m_isProcessing = true;
            try
            {
                SaleOrderData order = this.Bean.SaleOrder;

                if (!RefreshPayOrder(order, false))
                {
                    return false;
                }

                //判断订单是否存在
                if ((new SaleOrderDao()).ExistOffline(order.OrderNo).Data)
                {
                    return false;
                }

                if (order.SaleType != OrderType.RETURN)
                {
                    if (order != null && order.PayList != null)
                    {
                        //判断计算尾数，并生成抹零的支付方式
                        var tempOdd = OddFace.TrimOdd(order);
                        Bean.OddAmount = paySummary.CreatPayItem_Odd(tempOdd);
                    }
                }

                //默认现金
                PayItemByCash();

                //判断一下四舍五入后的结账金额
                order.SaleAmount = Math.Round(this.Bean.SaleOrder.SaleAmount, 2);
                processor.Save();
                return true;
            }
            catch (System.Exception e)
            {
                GLog.Instance.WriteLog(string.Format("现金满付异常:[{0}]", e.Message), GLogEnum.ERROR);
                return false;
            }
            finally
            {
                m_isProcessing = false;
            }
        }

        /// <summary>
        /// 将支付方式加入到订单中
        /// </summary>
        public void PayItemByCash()
        {
            var order = this.Bean.SaleOrder;

            PayModeData payMode = GetPayMode("CAS");

            decimal amount = this.Bean.SaleOrder.SaleAmount;
            if ((order.SaleAmount == 0 || order.SaleType == OrderType.RETURN) || amount > 0)
            {
                PayItemData data = paySummary.CreatePayItem(payMode, amount, "", false, false, "", false, "","");
                if (order.PayList.Any(f => f.PayMode.PayModeCode.Equals("CAS")))
                {
                    order.PayList.ForEach(f =>
                    {
                        if (f.PayMode.PayModeCode.Equals("CAS"))
                        {
                            f.PayAmount += amount;
                        }
                    });
                    return;
                }
                order.PayList.Add(data);
            }
        }


        /// <summary>
        /// 根据支付方式代码获取支付方式对象
        /// </summary>
        /// <param name="_code"></param>
        /// <returns></returns>
        public PayModeData GetPayMode(string _code)
        {
            PayModeQuery payModeQuery = new PayModeQuery();
            payModeQuery.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
            payModeQuery.PayModeCode = _code;
            PayModeProxy payModeProxy = new PayModeProxy();
            var rst = payModeProxy.Select(payModeQuery);
            if (!string.IsNullOrEmpty(rst.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(rst.ErrMessage);
                return new PayModeData();
            }
            return rst.Data.FirstOrDefault();

        }

        public bool RefreshPayOrder(SaleOrderData _order, bool isShow = true)
        {
            //计算价格是否变化
            if (_order.FromType != OrderFromType.Fast)
            {
                if (_order.SaleAmount - _order.PayList.Where(f => f.PayMode.PayModeCode != "ODD").Sum(f => Math.Abs(f.PayAmount)) == decimal.Parse(paySummary.txtCash.Text == "" ? "0" : paySummary.txtCash.Text))
                {
                    SaleOrderData newOrder = new SaleOrderData();
                    string[] strArr = _order.SourceNos.Split(',');
                    if (strArr.Count() > 1)
                    {
                        List<SaleOrderData> tempOrderList = new List<SaleOrderData>();
                        foreach (var item in strArr)
                        {
                            var OrderSql = _saleOrderProxy.SelectByOrderNo(item.Replace("'", ""));
                            if (string.IsNullOrEmpty(OrderSql.ErrMessage))
                            {
                                OrderSql.Data.PayList = tempOrderList.Count == 0 ? _order.PayList : new List<PayItemData>();//支付方式是已经加载好的会员卡或者是组合支付，只随第一单并入合并单一次
                                tempOrderList.Add(OrderSql.Data);
                            }
                            else
                            {
                                return true;
                            }
                        }
                        if (GetMergeOrder(tempOrderList, out newOrder))
                        {
                            if (Math.Round(newOrder.OriginalAmount, 2) != Math.Round(_order.OriginalAmount, 2))
                            {
                                SysUIAssistor.ShowPrompt("订单数据更新已刷新，请重新确认");
                                this.Bean.SaleOrder = newOrder;
                                if (isShow)
                                {
                                    this.paySummary.ShowData(false);
                                    this.paySelectPanel.ShowData();
                                    this.SetEnabled();
                                    paySummary.SetFocus();
                                }
                                return false;
                            }
                        }
                    }
                    else
                    {
                        var newOrderSql = _saleOrderProxy.SelectByOrderNo(_order.OrderNo);
                        if (string.IsNullOrEmpty(newOrderSql.ErrMessage) && newOrderSql.Data != null)
                        {
                            newOrder = newOrderSql.Data;
                            if (Math.Round(newOrder.OriginalAmount, 2) != Math.Round(_order.OriginalAmount, 2))
                            {
                                SysUIAssistor.ShowPrompt("订单数据更新已刷新，请重新确认");
                                newOrder.PayList = _order.PayList;//支付方式是已经加载好的会员卡或者是组合支付
                                this.Bean.SaleOrder = newOrder;
                                if (isShow)
                                {
                                    this.paySummary.ShowData(false);
                                    this.paySelectPanel.ShowData();
                                    this.SetEnabled();
                                    paySummary.SetFocus();
                                }
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 计算优惠
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <returns></returns>
        public bool CalculatePromotion(SaleOrderData _saleOrder = null)
        {
            if (_saleOrder == null)
            {
                _saleOrder = this.Bean.SaleOrder;
            }
            var result = CalculateFace.Calculate(_saleOrder, "add");
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowTopErrorMessage(result.ErrMessage);
                return false;
            }

            return true;
        }


        #region 扫码支付


        public bool IsPaymentBarcode(string inputText, out string paymentCode)
        {
            paymentCode = "";
            otherSettingProxy.GetCodePayOpen();
            if (otherSettingProxy.CodePayOpen)
            {
                if (string.IsNullOrEmpty(inputText) || inputText.Length < 18)//18位更加明确是支付码
                {
                    return false;
                }

                //识别收款码类型 包括支付宝，微信，银联
                Regex regexNumber = new Regex("^[0-9]*$");
                if (!regexNumber.IsMatch(inputText))
                {
                    return false;
                }
                if (inputText.StartsWith("25") || inputText.StartsWith("26") || inputText.StartsWith("27") || inputText.StartsWith("28") || inputText.StartsWith("29") || inputText.StartsWith("30"))
                {
                    if (inputText.Length >= 16 && inputText.Length <= 24)
                    {
                        paymentCode = "ZFB";
                    }
                }
                string[] Arr = new string[] { "10", "11", "12", "13", "14", "15" };
                if (inputText.Length > 2 && Arr.Contains(inputText.Substring(0, 2)))
                {
                    paymentCode = "WX";
                }
                if (!string.IsNullOrEmpty(paymentCode))
                {
                    paymentCode = "SXP";
                }
                else
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public bool JALVINOPay(string paycodetxt, string payment, SaleOrderData _order)
        {
            this.paySummary.txtCash.TextBox.Text = this.Bean.SaleOrder.SaleAmount.ToString("0.00");
            decimal tenderAmount = decimal.Parse(Math.Round(_order.SaleAmount - _order.PayAmount, 2).ToString());

            var sqlRst = PaymentTool.MobilePay(payment, tenderAmount, _order.OrderNo, this, false, paycodetxt);

            if (!string.IsNullOrWhiteSpace(sqlRst.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(sqlRst.ErrMessage);
                return false;
            }
            if (sqlRst.Data.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode.PayModeData TenderTypeCode = this.paySelectPanel.GetPayMode(sqlRst.Data.OutPayWay);//(收银BILL_CODE)


            paySummary.CreatePayItem(TenderTypeCode, tenderAmount, sqlRst.Data.OutTenantRealBillNo, true, false, _order.Memo, true, "", "");
            return true;
        }

        public bool CheckMemberScan(string inputText, out string membercode)
        {
            otherSettingProxy.GetCodePayOpen();
            membercode = "";
            if (otherSettingProxy.CodePayOpen)
            {
                if (inputText.StartsWith("8800") && inputText.EndsWith("4040") && inputText.Length == 22)//会员储值卡开头8800 结尾4040 共22位
                {
                    membercode = inputText;
                    return true;
                }
                return false;
            }
            return false;
        }

        public bool StoreCardPay(string membercode, SaleOrderData _order)
        {
            this.paySummary.txtCash.TextBox.Text = this.Bean.SaleOrder.SaleAmount.ToString("0.00");
            MemberQuery _query = new MemberQuery();
            _query.MemberCode = membercode;
            _query.Phone = membercode;
            _query.IsSupportBreakNetwork = true;
            var sqlmembermodel = _memberproxy.SelectById(_query);
            if (string.IsNullOrEmpty(sqlmembermodel.ErrMessage))
            {
                _order.MemberInfo = sqlmembermodel.Data;
                this.paySelectPanel.payList.ShowStoreCard(false);
                return true;
            }
            else
            {
                SysUIAssistor.ShowPrompt(sqlmembermodel.ErrMessage);
                return false;
            }
        }

        public bool CheckCouponScan(string inputText, out string membercode)
        {
            otherSettingProxy.GetCodePayOpen();
            membercode = "";
            if (otherSettingProxy.CodePayOpen)
            {
                if (inputText.StartsWith("8100") && inputText.EndsWith("1010") && inputText.Length == 22)//会员优惠券开头8100 结尾1010 共22位
                {
                    membercode = inputText;
                    return true;
                }
                return false;
            }
            return false;
        }

        public bool CouponPay(string membercode, SaleOrderData _order)
        {
            this.paySummary.txtCash.TextBox.Text = this.Bean.SaleOrder.SaleAmount.ToString("0.00");
            MemberCouponQuery _query = new MemberCouponQuery();
            _query.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
            _query.Keywords = membercode.Trim();
            var sqlmembermodel = _memberCouponProxy.Select(_query, 0, int.MaxValue, true);
            if (string.IsNullOrEmpty(sqlmembermodel.ErrMessage))
            {
                _order.MemberInfo = sqlmembermodel.Data;
                this.paySelectPanel.payList.ShowCouponPayment(true);
                return true;
            }
            else
            {
                SysUIAssistor.ShowPrompt(sqlmembermodel.ErrMessage);
                return false;
            }
        }

        #endregion
        #endregion

        #region "成员状态"

        public void SetEnabled()
        {
            var _order = this.Bean.SaleOrder;
            this.discountPanel.SetEnabled();
            this.other.SetEnabled();
            this.paySelectPanel.SetEnabled();
        }

        public void RefreshData()
        {
            this.paySelectPanel.ShowData();
        }


        #endregion

        private Microsoft.WinControls.Default.TitlePanel bannerTop;
        private Label lblTitle;
        private Panel bannerWork;
        private Microsoft.WinControls.Default.PanelEx bannerWorkInner;
        private Panel areaLeft;
        private Panel areaRight;
        private Microsoft.WinControls.LineSpeator spLine;
        private Label btnReturn;
        private Label lblTip;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bannerTop = new Microsoft.WinControls.Default.TitlePanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnReturn = new System.Windows.Forms.Label();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.lblTip = new System.Windows.Forms.Label();
            this.bannerWorkInner = new Microsoft.WinControls.Default.PanelEx();
            this.areaLeft = new System.Windows.Forms.Panel();
            this.spLine = new Microsoft.WinControls.LineSpeator();
            this.areaRight = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            this.bannerTop.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.bannerWorkInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(71)))), ((int)(((byte)(71)))));
            this.contentPanel.Controls.Add(this.bannerWork);
            this.contentPanel.Controls.Add(this.bannerTop);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.None;
            this.contentPanel.Location = new System.Drawing.Point(10, 7);
            this.contentPanel.Size = new System.Drawing.Size(1004, 748);
            this.contentPanel.Visible = true;
            this.contentPanel.Controls.SetChildIndex(this.bannerTop, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerWork, 0);
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.bannerTop.CloseButtonStyle = Microsoft.WinControls.Default.CloseButtonStyle.ThinXP;
            this.bannerTop.Controls.Add(this.lblTitle);
            this.bannerTop.Controls.Add(this.btnReturn);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(1004, 62);
            this.bannerTop.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.lblTitle.Location = new System.Drawing.Point(205, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(578, 46);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "结账";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReturn
            // 
            this.btnReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReturn.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnReturn.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_back_white;
            this.btnReturn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReturn.Location = new System.Drawing.Point(0, 0);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnReturn.Size = new System.Drawing.Size(100, 62);
            this.btnReturn.TabIndex = 2;
            this.btnReturn.Text = "   返回";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReturn.Click += new System.EventHandler(this.buttons_click);
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bannerWork.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerWork.Controls.Add(this.lblTip);
            this.bannerWork.Controls.Add(this.bannerWorkInner);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerWork.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.bannerWork.Location = new System.Drawing.Point(0, 62);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(10);
            this.bannerWork.Size = new System.Drawing.Size(1004, 686);
            this.bannerWork.TabIndex = 8;
            // 
            // lblTip
            // 
            this.lblTip.BackColor = System.Drawing.Color.White;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(5, 659);
            this.lblTip.Name = "lblTip";
            this.lblTip.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblTip.Size = new System.Drawing.Size(445, 19);
            this.lblTip.TabIndex = 79;
            this.lblTip.Text = "提示:已产生支付数据，会影响【结算金额】的功能均不可用!";
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTip.Visible = false;
            // 
            // bannerWorkInner
            // 
            this.bannerWorkInner.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bannerWorkInner.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerWorkInner.ArrowHeight = 0;
            this.bannerWorkInner.ArrowOffset = 50;
            this.bannerWorkInner.ArrowWidth = 0;
            this.bannerWorkInner.BackColor = System.Drawing.Color.White;
            this.bannerWorkInner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerWorkInner.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.bannerWorkInner.BottomBorderIndent = 0;
            this.bannerWorkInner.Controls.Add(this.areaLeft);
            this.bannerWorkInner.Controls.Add(this.spLine);
            this.bannerWorkInner.Controls.Add(this.areaRight);
            this.bannerWorkInner.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Solid;
            this.bannerWorkInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWorkInner.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bannerWorkInner.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerWorkInner.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerWorkInner.HeaderBottomLineOffsetWidth = 0;
            this.bannerWorkInner.HeaderBottomLineOffsetX = 0;
            this.bannerWorkInner.HeaderBottomLineOffsetY = 0;
            this.bannerWorkInner.HeaderBottomLineVisible = false;
            this.bannerWorkInner.HeaderHeight = 0;
            this.bannerWorkInner.HeaderWidth = 0;
            this.bannerWorkInner.IsHideBottomBorder = false;
            this.bannerWorkInner.IsHideLeftBorder = false;
            this.bannerWorkInner.IsHideRightBorder = false;
            this.bannerWorkInner.IsHideTopBorder = false;
            this.bannerWorkInner.IsIgnoreBorder = false;
            this.bannerWorkInner.IsIgnoreFillHeaderBackColor = false;
            this.bannerWorkInner.LeftBorderIndent = 0;
            this.bannerWorkInner.Location = new System.Drawing.Point(10, 10);
            this.bannerWorkInner.Name = "bannerWorkInner";
            this.bannerWorkInner.Padding = new System.Windows.Forms.Padding(5);
            this.bannerWorkInner.Radius = 16;
            this.bannerWorkInner.RightBorderIndent = 0;
            this.bannerWorkInner.ShadowColor = System.Drawing.Color.Empty;
            this.bannerWorkInner.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.Right;
            this.bannerWorkInner.ShadowWidth = 0;
            this.bannerWorkInner.Size = new System.Drawing.Size(984, 666);
            this.bannerWorkInner.TabIndex = 78;
            // 
            // areaLeft
            // 
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaLeft.Location = new System.Drawing.Point(5, 5);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Padding = new System.Windows.Forms.Padding(15);
            this.areaLeft.Size = new System.Drawing.Size(497, 656);
            this.areaLeft.TabIndex = 0;
            // 
            // spLine
            // 
            this.spLine.Direction = Microsoft.WinControls.SplitLineDirection.Vertical;
            this.spLine.Dock = System.Windows.Forms.DockStyle.Right;
            this.spLine.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.spLine.LineColorB = System.Drawing.Color.White;
            this.spLine.LinePattern = null;
            this.spLine.Location = new System.Drawing.Point(502, 5);
            this.spLine.Name = "spLine";
            this.spLine.OffsetLength = 0;
            this.spLine.ShadowColor = System.Drawing.Color.Empty;
            this.spLine.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.spLine.ShadowWidth = 0;
            this.spLine.Size = new System.Drawing.Size(2, 656);
            this.spLine.TabIndex = 20;
            // 
            // areaRight
            // 
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.areaRight.Location = new System.Drawing.Point(504, 5);
            this.areaRight.Name = "areaRight";
            this.areaRight.Padding = new System.Windows.Forms.Padding(15, 15, 15, 0);
            this.areaRight.Size = new System.Drawing.Size(475, 656);
            this.areaRight.TabIndex = 1;
            // 
            // FrmPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Name = "FrmPay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmPay";
            this.TransparencyKey = System.Drawing.Color.Empty;
            this.contentPanel.ResumeLayout(false);
            this.bannerTop.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.bannerWorkInner.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
