/*
 * Drives the trade-history window: SelectInit fetches the combo-box options, InitData binds them
 * and triggers the first query, and SelectHandler runs each query after a permission check and
 * date validation. When the local connection test passes and the TradeUseOnline setting is "1",
 * orders come from the online trade search, and a second offline query is merged in. If the online
 * search fails, or online mode is not enabled, only the offline query is used. OrdersToFilter
 * merges the two lists and reapplies the pay-mode, order-type and source selections. ShowData
 * sorts the result, sets paging and binds the grid.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SysBase.Base;

using Evmetor.Client.WinApps.POS.SysBase.Com;
using Microsoft.Common.ShareModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade
{
    /// <summary>
    /// 主窗体后台处理器
    /// </summary>
    public class FrmMainProcessor : FrmBaseProcessor<FrmMain, FrmMainBean, SaleOrderProxy>
    {
        #region 构建函数
        //构造函数
        public FrmMainProcessor(FrmMain _face)	
        {
            //1、初始化数据
            this.Face = _face;
            // Bean and Proxy must exist before any other method runs, because the query builders
            // read Bean.TenantId and every fetch goes through Proxy.
            this.Bean = new FrmMainBean();
            this.Proxy = new SaleOrderProxy();
        }
        #endregion

        /// <summary>
        /// 初始化界面查询参数
        /// </summary>
        public void SelectInit()
        {
            //创建查询条件
            SaleOrderQuery query = new SaleOrderQuery();
            query.Action = "trade-search";
            query.TenantId = this.Bean.TenantId;

            // The result's Data dictionary is expected to carry the "PayMode", "Source" and
            // "OrderType" lists that InitData reads.
            SQLResult<Dictionary<string, object>> result = this.Proxy.SelectInit(query);

            //2、检查异常
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                return;
            }
            //3、显示数据
            this.InitData(result);
        }
        /// <summary>
        /// 初始化查询参数
        /// </summary>
        /// <param name="_result"></param>
        public void InitData(SQLResult<Dictionary<string, object>> _result)
        {
            //主窗体
            FrmMain _main = this.Face;
            Dictionary<string, object> data = _result.Data;
            // Indexing the dictionary throws KeyNotFoundException if a key is absent, and "as"
            // yields null if the stored value has another type, leaving that combo box without a
            // data source.
            List<PayModeData> _payMode = data["PayMode"] as List<PayModeData>;
            _main.cmbPayMode.comboBox.DataSource = _payMode;

            List<ComItemData> _source = data["Source"] as List<ComItemData>;
            _main.cmbSource.comboBox.DataSource = _source;

            List<ComItemData> _orderType = data["OrderType"] as List<ComItemData>;
            _main.cmbOrderType.comboBox.DataSource = _orderType;

            // The combo boxes are bound first so that the query built inside Select reads their
            // now-populated selections.
            this.Select();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public void Select()
        {
            //1、查询
            this.SelectHandler();
        }
        /// <summary>
        /// 查询数据处理
        /// </summary>
        public void SelectHandler()
        {
            //权限参数验证
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.QueryBill && SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.PosOperatorGrant.查询流水, 0), false, null, true) != DialogResult.OK)
            {
                // The query goes ahead without a prompt when the operator holds the QueryBill
                // grant. Otherwise it goes ahead only if the authorization dialog returns OK.
                return;
            }
            //保存状态
            this.SaveViewState();
            //参数验证
            if (!ValidateParameters())
            {
                return;
            }

            // This busy message must be hidden on every exit: the two error returns, the success
            // path and the catch block each call HideMessage.
            SysUIAssistor.ShowMessage(this.Face, true);
            SQLResult<List<SaleOrderData>> result = null;
            SQLResult<List<SaleOrderData>> mergerResult = null;
            try
            {
                // The null-conditional chain sends the query to the offline path when the
                // configuration or its environment section is missing, as well as when the setting
                // is anything but "1".
                if (SysTool.TestLocalConnection() && EasyConfig.EasyConfigCy.Instance.Config?.environmentConfig?.TradeUseOnline == "1")
                {
                    //获取查询参数
                    SaleOrderQuery param = this.GetParameters();

                    result = this.Proxy.SelectTrade(param, 0, int.MaxValue, true);

                    //2、检查异常
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        // If the online search reports an error, the offline result replaces it
                        // entirely, and mergerResult stays null, so no merge happens later.
                        OfflineOrderQuery offlineQuery = this.GetParametersByOffline();
                        result = this.Proxy.SelectOffline(offlineQuery);
                        if (!string.IsNullOrEmpty(result.ErrMessage))
                        {
                            SysUIAssistor.HideMessage(this.Face, true);
                            SysUIAssistor.ShowPrompt("查询异常", result.ErrMessage);
                            return;
                        }
                    }
                    else
                    {
                        OfflineOrderQuery offlineQuery = this.GetParametersByOffline();
                        // This overrides the Status of -1 set in GetParametersByOffline, so the
                        // merge list comes from a narrower offline query than the fallback one.
                        offlineQuery.Status = 0;
                        mergerResult = this.Proxy.SelectOffline(offlineQuery);
                    }

                }
                else
                {
                    OfflineOrderQuery offlineQuery = this.GetParametersByOffline();
                    result = this.Proxy.SelectOffline(offlineQuery);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.HideMessage(this.Face, true);
                        SysUIAssistor.ShowPrompt("查询异常", result.ErrMessage);
                        return;
                    }
                }
                // Reached only on success; the early returns above hide the busy message themselves.
                SysUIAssistor.HideMessage(this.Face, true);
                // On both offline-only paths mergerResult is null, so OrdersToFilter receives null
                // and skips the merge step.
                var _mergerOrders = mergerResult?.Data;
                List<SaleOrderData> _orders = OrdersToFilter(result.Data, _mergerOrders);
               
                //显示数据
                this.ShowData(_orders);
            }
            catch (Exception ex)
            {
                SysUIAssistor.HideMessage(this.Face, true);
                GLog.Instance.WriteLog($"Trade->FrmMainProcessor->1:[{ex.Message}]");
                MessageBox.Show("Trade->FrmMainProcessor->1:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // result is still null when an exception is thrown before the first fetch returns, so
            // the state is restored only after a completed query. On the fallback path the offline
            // result is what gets checked.
            if (result != null && result.ErrMessage == null)
            {
                this.LoadViewState();
            }
        }
        /// <summary>
        /// 显示数据到表格中
        /// </summary>
        /// <param name="_list"></param>
        public void ShowData(List<SaleOrderData> _list)
        {
            // The sorted copy replaces the argument, so the row count, paging data and grid
            // binding all use newest-first order by BillDate.
            _list = _list.OrderByDescending(f => f.BillDate).ToList();

            //主窗体
            FrmMain _main = this.Face;
            DataGridViewEx _dataGrid = _main.dg;

            if (SysEnvironment.IsBreakNetwork)
            {
                _main.lbBreakNetwork.Visible = true;
            }
            else
            {
                _main.lbBreakNetwork.Visible = false;
            }

            //3、显示表格数据
            PaginationResult<List<SaleOrderData>> _pageResult = _main.PageResult;
            // Rows are treated as 50 pixels tall, and integer division drops partial rows; for
            // example, a parent 560 high with a 40-pixel header gives (560-40)/50 = 10 rows per
            // page.
            int _pageSize = (_dataGrid.Parent.Height - _dataGrid.ColumnHeadersHeight) / 50;
            //2、设置分页信息
            _pageResult.PageIndex = 0;
            _pageResult.RecNum = _list.Count;
            _pageResult.PageSize = _pageSize;

            _pageResult.Data = _list;

            _main.lblRowCount.Text = "共" + _list.Count.ToString() + "条";

            _main.lblupdatadate.Visible = true;
            _main.lblupdatadate.Text = "更新时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            

            _main.dg.DataSource = _list;
            base.Face.SetEnabled();

            this.Face.dg.Focus();
        }
        /// <summary>
        /// 保存状态
        /// </summary>
        public void SaveViewState()
        {

        }
        /// <summary>
        /// 恢复状态
        /// </summary>
        public void LoadViewState()
        {

        }
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <returns></returns>
        public OfflineOrderQuery GetParametersByOffline()
        {
            //设置查询参数
            OfflineOrderQuery query = new OfflineOrderQuery();
            query.TenantId = this.Bean.TenantId;
            // The offline query receives dates only, while GetParameters sends full-day bounds
            // from 00:00:00 to 23:59:59.
            query.FromDate = this.Face.dtpFrom.Value.ToString("yyyy-MM-dd");
            query.ToDate = this.Face.dtpTo.Value.ToString("yyyy-MM-dd");

            //订单来源
            ComItemData _orderFromType = this.Face.cmbSource.comboBox.SelectedItem as ComItemData;
            if (_orderFromType == null)
            {
                // With no source selected, FromType is the enum's zero value.
                query.FromType = 0;
            }
            else
            {
                // Enum.Parse reads the item's Value as an enum member name or number and throws if
                // it matches neither.
                query.FromType = (SmartPosPro.LocalMode.BizCom.OrderFromType)(Enum.Parse(typeof(SmartPosPro.LocalMode.BizCom.OrderFromType), _orderFromType.Value));
            }
            ComItemData _orderType = this.Face.cmbOrderType.comboBox.SelectedItem as ComItemData;
            if (_orderType != null)
            {
                query.OrderType = (SmartPosPro.LocalMode.BizCom.OrderType)(Enum.Parse(typeof(SmartPosPro.LocalMode.BizCom.OrderType), _orderType.Value));
            }
            PayModeData _payModeItemCode = this.Face.cmbPayMode.comboBox.SelectedItem as PayModeData;
            if (_payModeItemCode != null)
            {
                query.PayModeCode = _payModeItemCode.PayModeCode;
            }
            if (!string.IsNullOrEmpty(this.Face.txtSeachContent.Text))
            {
                // This reads SelectedValue, as GetParameters does, so both queries choose the
                // table or bill field the same way for the same input.
                if ((this.Face.cmbSeachType.comboBox as ComboBox).SelectedValue.Equals("按桌牌号"))
                {
                    // For the same search text, the online query fills OrderNo where this query
                    // fills BillNo. Both fill CardNo when the table-number search type is chosen.
                    query.CardNo = this.Face.txtSeachContent.Text;
                }
                else
                {
                    query.BillNo = this.Face.txtSeachContent.Text;
                }
            }
            // GetParametersByOffline always sets this Status, and the merge query in SelectHandler
            // overwrites it.
            query.Status = -1;
            return query;
        }

        public SaleOrderQuery GetParameters()
        {
            //设置查询参数
            SaleOrderQuery query = new SaleOrderQuery();
            query.TenantId = this.Bean.TenantId;
            // Both dates come from the pickers' date part, so the range covers the whole of the
            // start day and the whole of the end day.
            query.FromDate = this.Face.dtpFrom.Value.ToString("yyyy-MM-dd 00:00:00");
            query.ToDate = this.Face.dtpTo.Value.ToString("yyyy-MM-dd 23:59:59");

            //订单来源
            ComItemData _orderFromType = this.Face.cmbSource.comboBox.SelectedItem as ComItemData;
            if (_orderFromType == null)
            {
                query.FromType = 0;
            }
            else
            {
                query.FromType = (SmartPosPro.LocalMode.BizCom.OrderFromType)(Enum.Parse(typeof(SmartPosPro.LocalMode.BizCom.OrderFromType), _orderFromType.Value));
            }
            ComItemData _orderType = this.Face.cmbOrderType.comboBox.SelectedItem as ComItemData;
            if (_orderType != null)
            {
                query.OrderType = (SmartPosPro.LocalMode.BizCom.OrderType)(Enum.Parse(typeof(SmartPosPro.LocalMode.BizCom.OrderType), _orderType.Value));
            }
            PayModeData _payModeItemCode = this.Face.cmbPayMode.comboBox.SelectedItem as PayModeData;
            if (_payModeItemCode != null)
            {
                query.PayModeCode = _payModeItemCode.PayModeCode;
            }
            if (!string.IsNullOrEmpty(this.Face.txtSeachContent.Text))
            {
                if ((this.Face.cmbSeachType.comboBox as ComboBox).SelectedValue.Equals("按桌牌号"))
                {
                    query.CardNo = this.Face.txtSeachContent.Text;
                }
                else
                {
                    query.OrderNo = this.Face.txtSeachContent.Text;
                }
            }
            return query;
        }

        /// <summary>
        /// 验证查询参数
        /// </summary>
        /// <returns></returns>
        public bool ValidateParameters()
        {
            string message = null;
            //检查查询日期
            if (this.Face.dtpFrom.Value < DateTime.Now.AddDays(-30))
            {
                message = "开始时间不能早于30天前";
            }

            // Each check assigns message without returning, so when both fail only this second
            // message is shown.
            if (this.Face.dtpFrom.Value > this.Face.dtpTo.Value)
            {
                message = "开始时间不能晚于结束时间";
            }
            if (message != null)
            {
                SysUIAssistor.ShowPrompt("查询提示", message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Merges the offline list into the online list, then narrows the combined orders by the
        /// current combo selections; an item whose text or name is "全部" leaves that filter off.
        /// </summary>
        private List<SaleOrderData> OrdersToFilter(List<SaleOrderData> _orders, List<SaleOrderData> _mergerOrders)
        {
            if (_mergerOrders != null && _mergerOrders.Count > 0)
            {
                // For each online order, the first offline order with the same OrderNo is removed,
                // so the online copy takes its place.
                _orders.ForEach(f => {
                    var _list = _mergerOrders.Where(m => m.OrderNo.Equals(f.OrderNo));
                    if (_list.Count() > 0)
                    {
                        _mergerOrders.Remove(_list.FirstOrDefault());
                    }
                });

                // Offline orders with a non-empty SourceBillNo are dropped before the online
                // orders are appended. For example, online A,B with offline A,C,D, where D has a
                // SourceBillNo, becomes C,A,B. The offline list itself is changed and returned.
                _mergerOrders.RemoveAll(f => !string.IsNullOrEmpty(f.SourceBillNo));
                _mergerOrders.AddRange(_orders);
                _orders = _mergerOrders;
            }

            //查询条件 支付方式筛选
            PayModeData _payMode = this.Face.cmbPayMode.comboBox.SelectedItem as PayModeData;
            if (_payMode != null && !_payMode.PayModeName.Equals("全部"))
            {
                //需要筛选支付方式
                List<SaleOrderData> _list = new List<SaleOrderData>();
                _orders.ForEach(f =>
                {
                    f.PayList.ForEach(m =>
                    {
                        var _payModeCode = m.PayMode.PayModeCode;
                        // A code with an underscore after its first character, and not containing
                        // "IPMS_", is cut to the part before the first underscore; for example,
                        // "WX_01" is compared as "WX". "IPMS_X" and "_X" are compared whole.
                        if (!m.PayMode.PayModeCode.Contains("IPMS_") && m.PayMode.PayModeCode.IndexOf("_") > 0)
                        {
                            _payModeCode = m.PayMode.PayModeCode.Split('_')[0];
                        }
                        // When the selected code is "SXP_UNIONPAY", every pay line matches, so
                        // each order with at least one pay line is kept.
                        if (_payModeCode.Equals(_payMode.PayModeCode) || _payMode.PayModeCode.Equals("SXP_UNIONPAY"))
                        {
                            // An order with several matching pay lines is added only once, keyed
                            // by OrderNo.
                            if (!_list.Any(l => l.OrderNo == f.OrderNo))
                            {
                                _list.Add(f);
                            }
                        }
                    });
                });

                _orders = _list;
            }

            //订单类型来源筛选
            ComItemData _orderType = this.Face.cmbOrderType.comboBox.SelectedItem as ComItemData;
            if (_orderType != null && !_orderType.Text.Equals("全部"))
            {
                SmartPosPro.LocalMode.BizCom.OrderType _type = (Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderType)(Enum.Parse(typeof(SmartPosPro.LocalMode.BizCom.OrderType), _orderType.Value));

                // For Return, an order is kept if its SaleType is Return or its SaleStatus is "1".
                // For other types, the SaleType must match and SaleStatus must be "0" or empty.
                if (_type == SmartPosPro.LocalMode.BizCom.OrderType.Return)
                {
                    //退货订单
                    _orders = _orders.Where(f => f.SaleType == _type || f.SaleStatus == "1").ToList();

                }
                else
                {
                    _orders = _orders.Where(f => f.SaleType == _type && (f.SaleStatus == "0" || string.IsNullOrEmpty(f.SaleStatus))).ToList();
                }


            }

            //订单来源筛选
            ComItemData _source = this.Face.cmbSource.comboBox.SelectedItem as ComItemData;
            if (_source != null && !_source.Text.Equals("全部"))
            {
                SmartPosPro.LocalMode.BizCom.OrderFromType _fromType = (Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderFromType)(Enum.Parse(typeof(SmartPosPro.LocalMode.BizCom.OrderFromType), _source.Value));
                // The source filter keeps only orders whose FromType equals the parsed selection,
                // and it is applied after the pay-mode and order-type filters.
                _orders = _orders.Where(f => f.FromType == _fromType).ToList();
            }

            return _orders;
        }
    }
}
