/*
 * Holds the sale screen's order state and fetches or creates orders through SaleOrderProxy. The
 * constructor calls InitOrder, which queries this tenant's orders in the 已经分配 state with desks,
 * items, member info and pay items attached, and keeps the first as SaleOrder. CreateInitOrder and
 * ReSetOrder replace SaleOrder with a newly created order. On error, both log, show a message box
 * and return null, leaving SaleOrder as it was.
 */
using Microsoft.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index
{
    public class FrmMainBean : FrmBaseBean
    {
        private SaleOrderData m_saleOrder;
        private SaleOrderData m_saleProOrder;
        private SaleOrderData m_salecurOrder;
        private SaleOrderData m_noneMemberOrder;
        private List<SaleOrderData> m_orderlist;
        public FrmMainBean()
        {
            this.InitOrder();
        }

        public SmartPosPro.LocalMode.BaseInfo.Desk.DeskData DeskData { get; set; }

        public SaleOrderData SaleOrder
        {
            get { return m_saleOrder; }
            set { m_saleOrder = value; }
        }
        public SaleOrderData SaleProOrder
        {
            get { return m_saleProOrder; }
            set { m_saleProOrder = value; }
        }
        public SaleOrderData SaleCurOrder
        {
            get { return m_salecurOrder; }
            set { m_salecurOrder = value; }
        }
        public List<SaleOrderData> SaleOrderList
        {
            get { return m_orderlist; }
            set { m_orderlist = value; }
        }
        /// <summary>
        /// The setter clears MemberInfo on the given order before storing it.
        /// </summary>
        public SaleOrderData BeforeSetMemberOrder
        {
            get { return m_noneMemberOrder; }
            set
            {
                value.MemberInfo = null;
                m_noneMemberOrder = value;
            }
        }

        public SaleOrderData CreateInitOrder()
        {
            SaleOrderProxy _proxy = new SaleOrderProxy();
            SQLResult<SaleOrderData> _result;
            // Passes null and "FF" to the proxy. The returned order becomes SaleOrder only when
            // ErrMessage is empty.
            _result = _proxy.CreateInitOrder(null, "FF");

            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("FrmMainBean1:[{0}]", _result.ErrMessage), GLogEnum.Error);
                MessageBox.Show("FrmMainBean1:" + _result.ErrMessage, "系统错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            SaleOrder = _result.Data;
            return SaleOrder;
        }

        /// <summary>
        /// Requires SaleOrder to be set. Its OrderId and OrderNo are put into a query marked Action
        /// "new" and passed to CreateInitOrderBase, and the result replaces SaleOrder.
        /// </summary>
        public SaleOrderData ReSetOrder()
        {
            var _query = new SaleOrderData();
            _query.AuxData.Action = "new";
            _query.OrderId = this.SaleOrder.OrderId;
            _query.OrderNo = this.SaleOrder.OrderNo;

            SaleOrderProxy _proxy = new SaleOrderProxy();

            SQLResult<SaleOrderData> _result = _proxy.CreateInitOrderBase(_query);

            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("FrmMainBean2:[{0}]", _result.ErrMessage), GLogEnum.Error);
                MessageBox.Show("FrmMainBean2:" + _result.ErrMessage, "系统错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            SaleOrder = _result.Data;
            return SaleOrder;
        }

        public SaleOrderData InitOrder()
        {
            SaleOrderProxy saleOrderProxy = new SaleOrderProxy();

            SaleOrderQuery query = new SaleOrderQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.State = OrderState.已经分配;
            query.IsAttachDesks = "1";
            query.IsAttachItems = "1";
            query.IsAttachMemberInfo = "1";
            query.IsAttachPayItems = "1";
            SQLResult<List<SaleOrderData>> saleOrderDatas = saleOrderProxy.Select(query);
            // A query error is shown but does not stop the method; the Data check below still
            // runs.
            if (!string.IsNullOrEmpty(saleOrderDatas.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage("初始化订单数据失败:" + saleOrderDatas.ErrMessage);
            }
            // With no matching order, SaleOrder keeps its prior value, which is null when called
            // from the constructor. With several matches, the first in the returned list is kept.
            if (saleOrderDatas.Data != null && saleOrderDatas.Data.Count > 0)
            {
                SaleOrder = saleOrderDatas.Data[0];
            }
            return SaleOrder;
        }
    }
}
