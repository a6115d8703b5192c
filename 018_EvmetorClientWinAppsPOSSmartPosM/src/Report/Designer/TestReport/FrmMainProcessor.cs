/*
 * Drives a sale-order search screen. SelectInit fetches the combo-box lists from the proxy, and
 * InitData binds them to the pay-mode, source and order-type boxes before starting a search.
 * SelectHandler runs asynchronously through Select. It checks the QueryBill grant and the date
 * range, then queries local offline data when the network is down. Otherwise it queries the remote
 * trade service and falls back to offline data on a remote error. After a successful remote query,
 * offline orders are fetched too and merged by OrdersToFilter, which also applies the form's
 * filters before ShowData sorts the list and binds it to the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.ShareModel;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using FrmMainBean = Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.FrmMainBean;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.TestReport
{
    public class FrmMainProcessor : FrmBaseProcessor<FrmMain, FrmMainBean, SaleOrderProxy>
    {
        /// <summary>
        /// Face is the form passed in, and Bean and Proxy are created here, so every query takes
        /// its TenantId from this processor's own Bean.
        /// </summary>
        public FrmMainProcessor(FrmMain _face)
        {
            Face = _face;
            Bean = new FrmMainBean();
            Proxy = new SaleOrderProxy();
        }

        #region 初始化/查询
        //强制刷新
        public void SelectInit()
        {
            // The result carries a dictionary with PayMode, Source and OrderType entries, which
            // InitData reads; on error the combos stay unbound and no search runs.
            SaleOrderQuery orderQuery = new SaleOrderQuery() { Action = "trade-search", TenantId = this.Bean.TenantId };
            var result = this.Proxy.SelectInit(orderQuery);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                return;
            }
            InitData(result);

        }

        public void InitData(SQLResult<Dictionary<string, object>> _result)
        {
            FrmMain _face = Face;
            var _data = _result.Data;
            // Each as cast yields null if its entry holds another type, which leaves that combo
            // without a data source; a missing key makes the dictionary indexer throw.
            List<PayModeData> payModes = _data["PayMode"] as List<PayModeData>;
            _face.cmbPayMode.comboBox.DataSource = payModes;

            List<ComItemData> sources = _data["Source"] as List<ComItemData>;
            _face.cmbSource.comboBox.DataSource = sources;

            List<ComItemData> orderTypes = _data["OrderType"] as List<ComItemData>;
            _face.cmbOrderType.comboBox.DataSource = orderTypes;

            // The search starts only after all three combos are bound, because the query builders
            // and OrdersToFilter read their selected items.
            Select();
        }

        //普通刷新
        public void Select()
        {
            // SelectHandler is named by a string here, so renaming that method would not be caught
            // by the compiler.
            UIAssistor.AsyncCall(this, "SelectHandler", null, 50);
        }

        public void SelectHandler()
        {

            //先验证权限，无权限的退出
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.QueryBill)
            {
                // Without the QueryBill grant the operator can be authorised through
                // FrmGaveAuthority; only an OK result lets the search continue.
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.QueryBill), false) == DialogResult.OK)
                {

                }
                else
                {
                    return;
                }
            }




            SaveViewState();

            #region 验证参数
            //参数验证
            if (!ValidateParameters())
            {
                return;
            }
            #endregion

            //显示消息
            SysUIAssistor.ShowMessage(Face);
            //先从服务器获取数据
            SQLResult<List<SaleOrderData>> result = null;
            //离线订单数据
            SQLResult<List<SaleOrderData>> res = null;
            // result holds the list to show, while res is filled only when the remote query
            // succeeds, so offline orders are merged only in that case.
            try
            {
                //如果断网，从本地读取
                if (SysEnvironment.IsBreakNetwork)
                {
                    OfflineOrderQuery query = GetParametersByOffline();
                    result = this.Proxy.SelectOffline(query);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    { //判断为没数据
                        SysUIAssistor.HideMessage(Face);
                        SysUIAssistor.ShowPrompt("查询异常", result.ErrMessage);
                        return;
                    }
                }
                else
                {//如果有网，

                    //赋值参数
                    SaleOrderQuery query = GetParameters();
                    //优先查远程的数据，如果没有的话，查询离线订单数据再显示
                    result = this.Proxy.SelectTrade(query, 0, Int32.MaxValue, true);

                    // A remote error is handled like an outage: the offline query result replaces
                    // result and res stays null, so nothing is merged.
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        //赋值参数
                        OfflineOrderQuery offQuery = GetParametersByOffline();
                        result = this.Proxy.SelectOffline(offQuery);
                        if (!string.IsNullOrEmpty(result.ErrMessage))
                        { //判断为没数据
                            SysUIAssistor.HideMessage(Face);
                            SysUIAssistor.ShowPrompt("查询异常", result.ErrMessage);
                            return;
                        }
                    }
                    else
                    {
                        //判断下是否有离线订单信息
                        OfflineOrderQuery offQuery = GetParametersByOffline();
                        // Status 0 replaces the -1 set by GetParametersByOffline, and whatever
                        // this lookup returns is merged into the remote list.
                        offQuery.Status = 0;
                        res = this.Proxy.SelectOffline(offQuery);
                    }
                }
                //隐藏消息
                SysUIAssistor.HideMessage(Face);
                var _orders = res == null ? null : res.Data;
                // Merging comes before filtering, so the pay-mode, order-type and source filters
                // also apply to the offline orders.
                var _oOrders = OrdersToFilter(result.Data, _orders);
                //显示数据
                ShowData(_oOrders);
            }
            catch (Exception ex)
            {
                //隐藏消息
                SysUIAssistor.HideMessage(Face);
                // Errors raised here include an Enum.Parse failure in the query builders or in
                // OrdersToFilter.
                SysUIAssistor.ShowPrompt("系统错误", "FrmMainProcessor1:" + ex.Message);
            }

            //失败不设置了
            if (result != null && result.ErrMessage == null)
            {
                LoadViewState();
            }


        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="_list"></param>
        public void ShowData(List<SaleOrderData> _list)
        {
            // Newest bill date first; ToList builds a new list, so the list that was passed in
            // keeps its order.
            _list = _list.OrderByDescending(f => f.BillDate).ToList();

            FrmMain _face = Face;
            DataGridViewEx _dg = _face.dg;
            if (SysEnvironment.IsBreakNetwork)
            {
                _face.lbBreakNetwork.Visible = true;
            }
            else
            {
                _face.lbBreakNetwork.Visible = false;
            }

            PaginationResult<List<SaleOrderData>> pResult = _face.PageResult;

            // For example, a parent height of 560 and a header height of 60 give (560 - 60) / 50 =
            // 10 rows per page, and integer division drops any remainder.
            int pageSize = ((_dg.Parent.Height - _dg.ColumnHeadersHeight) / 50);
            //简化代码
            pResult.PageIndex = 0;
            pResult.RecNum = _list.Count;
            pResult.PageSize = pageSize;
            pResult.Data = _list;


            //数据总量显示
            _face.lblRowCount.Text = "共" + _list.Count + "条";
            _face.lblupdatadate.Visible = true;
            _face.lblupdatadate.Text = "更新时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _face.dg.DataSource = _list;

            // Controls are enabled and the grid takes focus only after new data is bound.
            Face.SetEnabled();
            Face.dg.Focus();
        }



        /// <summary>
        /// 保存界面状态
        /// </summary>
        public void SaveViewState()
        {

        }

        /// <summary>
        /// 载入界面状态
        /// </summary>
        public void LoadViewState()
        {


        }
        #endregion

        #region 其它辅助方法
        //更新订单数据类型
        public OfflineOrderQuery GetParametersByOffline()
        {
            // Dates are day-only strings here, whereas GetParameters adds 00:00:00 and 23:59:59 so
            // the remote query spans whole days.
            OfflineOrderQuery query = new OfflineOrderQuery() { TenantId = this.Bean.TenantId };

            query.FromDate = Face.dtpFrom.Value.ToString("yyyy-MM-dd");
            query.ToDate = Face.dtpTo.Value.ToString("yyyy-MM-dd");

            ComItemData _from = Face.cmbSource.comboBox.SelectedItem as ComItemData;
            if (_from == null)
            {
                query.FromType = OrderFromType.None;
            }
            else
            {
                // Enum.Parse throws if Value is not an OrderFromType name or number, and
                // SelectHandler's catch then shows the system error prompt.
                query.FromType = (OrderFromType)System.Enum.Parse(typeof(OrderFromType), _from.Value);
            }

            ComItemData _orderType = Face.cmbOrderType.comboBox.SelectedItem as ComItemData;
            // With no order type selected, the query keeps its default OrderType.
            if (_orderType != null)
            {
                query.OrderType = (OrderType)System.Enum.Parse(typeof(OrderType), _orderType.Value);
            }

            PayModeData _payMode = Face.cmbPayMode.comboBox.SelectedItem as PayModeData;
            if (_payMode != null)
            {
                query.PayModeCode = _payMode.PayModeCode;
            }

            // The offline query takes the typed number as BillNo, while GetParameters sends it as
            // OrderNo; an empty box adds no number filter.
            if (!string.IsNullOrEmpty(Face.txtOrderNo.Text))
            {
                query.BillNo = Face.txtOrderNo.Text;
            }

            //查离线单
            query.Status = -1;


            return query;
        }

        /// <summary>
        /// Builds the remote query from the same form fields as GetParametersByOffline, but with
        /// time-of-day bounds and no Status.
        /// </summary>
        public SaleOrderQuery GetParameters()
        {
            SaleOrderQuery query = new SaleOrderQuery() { TenantId = this.Bean.TenantId };

            query.FromDate = Face.dtpFrom.Value.ToString("yyyy-MM-dd 00:00:00");
            query.ToDate = Face.dtpTo.Value.ToString("yyyy-MM-dd 23:59:59");

            ComItemData _from = Face.cmbSource.comboBox.SelectedItem as ComItemData;
            if (_from == null)
            {
                query.FromType = OrderFromType.None;
            }
            else
            {
                query.FromType = (OrderFromType)System.Enum.Parse(typeof(OrderFromType), _from.Value);
            }

            ComItemData _orderType = Face.cmbOrderType.comboBox.SelectedItem as ComItemData;
            if (_orderType != null)
            {
                query.OrderType = (OrderType)System.Enum.Parse(typeof(OrderType), _orderType.Value);
            }

            PayModeData _payMode = Face.cmbPayMode.comboBox.SelectedItem as PayModeData;
            if (_payMode != null)
            {
                query.PayModeCode = _payMode.PayModeCode;
            }

            if (!string.IsNullOrEmpty(Face.txtOrderNo.Text))
            {
                query.OrderNo = Face.txtOrderNo.Text;
            }
            return query;
        }

        public bool ValidateParameters()
        {
            string msg = null;
            // The check uses the current time of day, so a start date exactly 30 days back with an
            // earlier time still fails.
            if (Face.dtpFrom.Value < (DateTime.Now.AddDays(-30)))
            {
                msg = "开始时间不能早于30天前";
            }
            // Both checks run and the later message wins: a start date 40 days back that is also
            // after the end date shows only the start-after-end message.
            if (Face.dtpFrom.Value > Face.dtpTo.Value)
            {
                msg = "开始时间不能晚于结束时间";
            }
            if (msg != null)
            {
                SysUIAssistor.ShowPrompt("查询提示", msg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 进行订单数据重复值去除,将在线订单和离线单融合
        /// </summary>
        /// <param name="_orders"></param>
        /// <param name="_mergerOrders"></param>
        private List<SaleOrderData> OrdersToFilter(List<SaleOrderData> _orders, List<SaleOrderData> _mergerOrders)
        {
            //进行数据处理
            if (_mergerOrders != null && _mergerOrders.Count > 0)
            {
                // For each online order, the first offline order with the same OrderNo is removed,
                // so an order found in both sources is kept once, from the online list.
                _orders.ForEach(f =>
                {
                    //进行重复值去重
                    var repeat = _mergerOrders.Where(m => m.OrderNo.Equals(f.OrderNo));
                    if (repeat.Count() > 0)
                    {
                        _mergerOrders.Remove(repeat.FirstOrDefault());
                    }
                });
                //如果有退款单，那么就去掉
                _mergerOrders.RemoveAll(f => !string.IsNullOrEmpty(f.SourceBillNo));

                //添加在线的单子
                _mergerOrders.AddRange(_orders);
                // The offline list passed in is changed in place and becomes the working list,
                // with online orders after offline ones until ShowData sorts by date.
                _orders = _mergerOrders;
            }

            //过滤方法
            PayModeData _payMode = Face.cmbPayMode.comboBox.SelectedItem as PayModeData;
            // The pay-mode filter is skipped when the selected mode is named 全部; a null or empty
            // offline list skips the merge but not these filters.
            if (_payMode != null && !_payMode.PayModeName.Equals("全部"))
            {

                List<SaleOrderData> _list = new List<SaleOrderData>();
                _orders.ForEach(f => f.PayList.ForEach(m =>
                {
                    string code = m.PayMode.PayModeCode;
                    // Codes with an underscore past index 0 and no IPMS_ are cut at the first
                    // underscore, so CASH_01 becomes CASH and IPMS_X keeps its full code.
                    if (!m.PayMode.PayModeCode.Contains("IPMS_") && m.PayMode.PayModeCode.IndexOf("_") > 0)
                    {
                        code = m.PayMode.PayModeCode.Split('_')[0];
                    }
                    if (code.Equals(_payMode.PayModeCode))
                    {

                        if (!_list.Any(l => l.OrderNo == f.OrderNo))//做一个OrderNo的防重(这一步是为了过滤重复的记录)
                        {
                            _list.Add(f);
                        }


                    }
                }));
                // The result holds only orders with at least one matching payment, each listed
                // once even when several payments match.
                _orders = _list;

            }

            ComItemData _orderTypeOP = Face.cmbOrderType.comboBox.SelectedItem as ComItemData;
            if (_orderTypeOP != null && !_orderTypeOP.Text.Equals("全部"))
            {
                OrderType _orderType = (OrderType)System.Enum.Parse(typeof(OrderType), _orderTypeOP.Value);
                // Return keeps orders whose SaleType is Return or whose SaleStatus is "1"; any
                // other type needs a matching SaleType and a SaleStatus of "0" or empty.
                if (_orderType == OrderType.Return)
                {
                    _orders = _orders.Where(f => f.SaleType == _orderType || f.SaleStatus == "1").ToList();
                }
                else
                {
                    _orders = _orders.Where(f => f.SaleType == _orderType && (f.SaleStatus == "0" || string.IsNullOrEmpty(f.SaleStatus))).ToList();
                }

            }

            ComItemData _fromO = Face.cmbSource.comboBox.SelectedItem as ComItemData;
            if (_fromO != null && !_fromO.Text.Equals("全部"))
            {
                OrderFromType _fromType = (OrderFromType)System.Enum.Parse(typeof(OrderFromType), _fromO.Value);
                // The source filter is applied last and, like the others, is skipped when the
                // selected item's text is 全部.
                _orders = _orders.Where(f => f.FromType == _fromType).ToList();
            }
            return _orders;
        }
        #endregion
    }
}
