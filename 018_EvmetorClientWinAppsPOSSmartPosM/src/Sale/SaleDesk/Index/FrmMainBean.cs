/*
 * Holds the in-store desk page's state and the operations on it: the selected desk, its current
 * order, a desk-state filter and a copy of an order kept from before a member was set.
 * InitCurrentDeskOrder creates an order through CreateInitOrder on first use and links it both
 * ways with DeskData, so DeskData must be assigned before any order method runs.
 * ReplaceCurrentOrder, ReplaceOrder and ClearOrders edit DeskData.OrderList in place, matching
 * orders either by reference or by OrderId. Locked, UnLocked and the LockHandel overloads manage
 * table locks through TableLockProxy; LockHandel moves the lock from None to DeskControl, runs a
 * caller's action, then moves it back to None, and also does so after an exception.
 */
using Microsoft.Common;
using EasyConfig;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index
{
    /// <summary>
    /// 店内桌位主页面 数据  ****最核心的页面****
    /// </summary>
    public class FrmMainBean : FrmBaseBean
    {
        /// <summary>
        /// Used by Locked to re-fetch the current order before it places a lock.
        /// </summary>
        private readonly SaleOrderProxy m_orderProxy = new SaleOrderProxy();
        private readonly DeskProxy m_deskProxy = new DeskProxy();
        /// <summary>
        /// Serves every non-obsolete lock call; Locked and UnLocked both go through it.
        /// </summary>
        private readonly TableLockProxy m_tableLockProxy = new TableLockProxy();
        private SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();

        /// <summary>
        /// Starts as Blank cast to DeskState, so the two enums must keep matching numeric values
        /// for this default to mean no state filter (全部).
        /// </summary>
        private DeskState m_deskState =(DeskState)DeskInfoState.Blank;
        /// <summary>
        /// The selected desk. The order methods dereference it with no null check, and Locked and
        /// UnLocked fall back to it when no desk name is passed.
        /// </summary>
        DeskData m_deskData = null;

        /// <summary>
        /// The order being worked on; null means the desk has no current order yet. Locked may swap
        /// it for a freshly re-fetched instance.
        /// </summary>
        private SaleOrderData m_orderData = null;
        /// <summary>
        /// Filled only through BeforeSetMemberOrder, which strips MemberInfo on the way in.
        /// </summary>
        private SaleOrderData m_noneMemberOrder = null;

        //是否重取订单
        private bool m_isReTakeOrder = (EasyConfigCy.Instance?.Config?.environmentConfig?.IsReTakeOrder ?? "1") == "1";
        public FrmMainBean()
        { 
        }

        #region 字段属性
        /// <summary>
        /// Read from SysEnvironment on every access rather than cached, so it follows any change
        /// made there.
        /// </summary>
        public string WorkDate
        {
            get
            {
                return SysEnvironment.WorkDate;
            }
        }

        public string TimeSegment
        {
            get
            {
                return SysEnvironment.WorkTimeSegment;
            }
        }

        public DeskState DeskState
        {
            get { return m_deskState; }
            set { m_deskState = value; }
        }

        public DeskData DeskData
        {
            get { return m_deskData; }
            set { m_deskData = value; }
        }

        public SaleOrderData OrderData
        {
            get { return m_orderData; }
            set { m_orderData = value; }
        }

        /// <summary>
        /// The setter clears MemberInfo on the object handed in, not on a copy, so the caller's
        /// order loses its member too; a null value throws NullReferenceException.
        /// </summary>
        public SaleOrderData BeforeSetMemberOrder
        {
            get { return m_noneMemberOrder; ; }
            set { value.MemberInfo = null; m_noneMemberOrder = value; }
        }
        #endregion

        #region 业务


        /// <summary>
        /// 初始化当前桌的订单
        /// </summary>
        public SaleOrderData InitCurrentDeskOrder()
        {
            SaleOrderData _order = this.OrderData;
            if (_order == null)
            {
                // CreateInitOrder returns null on failure, and then null is returned before
                // linking.
                _order = CreateInitOrder();
                if (_order == null)
                {
                    return null;
                }
                // The link is made on both sides so that desk-to-order and order-to-desk lookups
                // agree; ClearOrders later reads a source order's DeskList to decide which desks
                // to update.
                this.DeskData.OrderList.Add(_order);
                _order.DeskList.Add(this.DeskData);
                this.OrderData = _order;
            }
            return _order;
        }

        /// <summary>
        /// 获取当前订单
        /// </summary>
        public SaleOrderData GetCurrentOrder()
        {
            // Calling this can create and attach a new order as a side effect when none exists
            // yet.
            return InitCurrentDeskOrder();
        }

        //二维码多选订单异常处理
        public void ReplaceCurrentOrder(SaleOrderData _saleOrder)
        {
            // Matches by reference, so a different instance with the same OrderId is not found; if
            // OrderData is not in the list, neither the list nor OrderData changes.
            List<SaleOrderData> _saleOrderList = this.DeskData.OrderList;
            for (int i = 0; i < _saleOrderList.Count; i++)
            {
                if (_saleOrderList[i] == this.OrderData)
                {
                    _saleOrderList.RemoveAt(i);
                    // Inserting at the same index keeps the new order in the position the old one
                    // held in the desk's list.
                    _saleOrderList.Insert(i, _saleOrder);
                    this.OrderData = _saleOrder;
                    return;
                }
            }
        }

        //取出指定订单
        public void ReplaceOrder(SaleOrderData _order)
        {
            // Despite the name, this removes the first order with a matching OrderId and sets
            // OrderData to null, even when the removed order was not the current one; with no
            // match, nothing changes.
            List<SaleOrderData> _saleOrderList = this.DeskData.OrderList;
            for (int i = 0; i < _saleOrderList.Count; i++)
            {
                if (_saleOrderList[i].OrderId == _order.OrderId)
                {
                    _saleOrderList.RemoveAt(i);
                    this.OrderData = null;
                    return;
                }
            }
        }


        public void ClearOrders(SaleOrderData _sourceOrder, List<SaleOrderData> _sourceList)
        {
            // A null or empty list falls back to clearing just _sourceOrder.
            if (_sourceList == null || _sourceList.Count == 0)
            {
                _sourceList = new List<SaleOrderData>();
                _sourceList.Add(_sourceOrder);
            }
            // Every desk order whose OrderId equals that of any source order is removed; the inner
            // break stops after the first match, since one removal per desk order is enough.
            for (int i = 0; i < this.DeskData.OrderList.Count; i++)
            {
                SaleOrderData _curOrder = this.DeskData.OrderList[i];
                for (int j = 0; j < _sourceList.Count; j++)
                {
                    if (_curOrder.OrderId == _sourceList[j].OrderId)
                    {
                        this.DeskData.OrderList.RemoveAt(i);
                        //因为订单位置变化了，需要把i-1
                        i--;
                        break;
                    }
                }
            }

            #region 更新桌子状态

            // With the AutoClearDesk setting on, cleared desks go straight to Idle; otherwise they
            // are marked Dirty and need to be cleaned first.
            DeskState _deskState = new OtherSettingProxy("AutoClearDesk").AutoClearDesk ? DeskState.Idle : DeskState.Dirty;
            // Only the first source order's DeskList is used. For example, with sources A on desks
            // 1 and 2 and B on desk 3, only desks 1 and 2 are updated.
            var _deskList = _sourceList.Select(p => p.DeskList).FirstOrDefault();
            var _proxy = new DeskProxy();
            // The current date is passed as a short date string, so its format follows the
            // machine's culture settings.
            _proxy.UpdataState(_deskList, _deskState, DateTime.Now.ToShortDateString());

            #endregion 更新桌子状态
        }

        //- 已经弃用，由Locked代替
        [Obsolete("弃用", true)]
        public bool LockedDesk(string _deskName = "")
        {
            // Obsolete with error set to true, so the compiler rejects any call from code that is
            // not itself obsolete.
            bool _result = true;
            DeskData _deskData = null;
            if (!string.IsNullOrEmpty(_deskName))
            {
                _deskData = new DeskData
                {
                    DeskName = _deskName
                };
            }
            else
            {
                _deskData = this.DeskData;
            }
            if (_deskData == null)
            {
                SysUIAssistor.ShowErrorMessage("未获取到桌位信息");
                return false;
            }

            SQLResult<DeskLockedData> _r = m_deskProxy.GetLocked(_deskData.DeskName);
            if (!string.IsNullOrEmpty(_r.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(_r.ErrMessage);
                return false;
            }
            if (_r.Tag != null)
            {
                DialogResult _dr = DialogResult.Yes;
                // Both Yes and OK count as consent; any other answer keeps the lock and returns
                // false.
                _dr = SysUIAssistor.ShowYesNo(_r.Tag + "\n是否解锁?");
                if (_dr != DialogResult.Yes && _dr != DialogResult.OK)
                {
                    return false;
                }
                UnLockedDesk();
            }
            SQLResult<bool> _r2 = m_deskProxy.Locked(_deskData.DeskName, true);
            if (!string.IsNullOrEmpty(_r2.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(_r2.ErrMessage);
                return false;
            }

            return _result;

        }
        /// <summary>
        /// 桌台解锁,解除锁时，要保证无
        /// </summary>
        /// <param name="_deskName">不传入桌台参数，默认解锁当前桌</param>
        /// <returns></returns>
        [Obsolete("弃用", true)]
        public bool UnLockedDesk(string _deskName = "")
        {
            // Obsolete with error set to true; Locked is used instead, and UnLocked releases desk
            // locks.
            bool _result = true;
            DeskData _deskData = null;
            if (!string.IsNullOrEmpty(_deskName))
            {
                _deskData = new DeskData
                {
                    DeskName = _deskName
                };
            }
            else
            {
                _deskData = this.DeskData;
            }
            if (_deskData == null)
            {
                SysUIAssistor.ShowErrorMessage("未获取到桌位信息");
                return false;
            }

            SQLResult<bool> _r = m_deskProxy.Locked(_deskData.DeskName, false);
            if (!string.IsNullOrEmpty(_r.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(_r.ErrMessage);
                return false;
            }
            return _result;
        }

        //- 已经弃用，由Locked代替
        [Obsolete("弃用", true)]
        public bool LockedOrder()
        {
            // Obsolete with error set to true; the order lock here is superseded by the desk-level
            // Locked.
            bool _result = true;
            SaleOrderData _orderData = this.OrderData;
            if (_orderData == null)
            {
                SysUIAssistor.ShowErrorMessage("未获取到订单信息");
                return false;
            }
            SQLResult<bool> _r = m_orderProxy.Locked(_orderData.OrderNo, true);
            if (!string.IsNullOrEmpty(_r.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(_r.ErrMessage);
                return false;
            }
            if (_r.Tag != null)
            {
                DialogResult _dr = DialogResult.Yes;
                _dr = SysUIAssistor.ShowYesNo(_r.Tag + "\n是否解锁?");
                if (_dr != DialogResult.Yes && _dr != DialogResult.OK)
                {
                    return false;
                }
            }
            return _result;
        }
        //- 已经弃用，由Locked代替
        [Obsolete("弃用", true)]
        public bool UnLockedOrder()
        {
            // Obsolete with error set to true; clears the order lock set by LockedOrder.
            bool _result = true;
            SaleOrderData _orderData = this.OrderData;
            if (_orderData == null)
            {
                SysUIAssistor.ShowErrorMessage("未获取到订单信息");
                return false;
            }
            SQLResult<bool> _r = m_orderProxy.Locked(_orderData.OrderNo, false);
            if (!string.IsNullOrEmpty(_r.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(_r.ErrMessage);
                return false;
            }
            return _result;
        }
        /// <summary>
        /// 加锁，需要成对使用 <see cref="FrmMainBean.UnLocked(string)"/>
        /// </summary>
        /// <param name="_deskName">桌位名</param>
        /// <returns></returns>
        public bool Locked(TableLockType pretableLockType, TableLockType tableLockType, string _deskName, string lockReason)
        {
            // _result is never changed, so the method returns true only when every check and proxy
            // call has passed.
            bool _result = true;
            DeskData _deskData = null;
            // A named desk gets a new DeskData that holds only the name, since the lock calls need
            // nothing more than DeskName.
            if (!string.IsNullOrEmpty(_deskName))
            {
                _deskData = new DeskData
                {
                    DeskName = _deskName
                };
            }
            else
            {
                _deskData = this.DeskData;
            }
            if (_deskData == null)
            {
                SysUIAssistor.ShowErrorMessage("未获取到桌位信息");
                return false;
            }

            try
            {
                // Looks up the lock state for the expected previous lock type. An error message
                // aborts the call; a non-null Tag is shown to the user, who must agree before the
                // lock is cleared.
                SQLResult<LockedData> _r = m_tableLockProxy.GetLocked(_deskData.DeskName, pretableLockType, true);
                if (!string.IsNullOrEmpty(_r.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt(_r.ErrMessage);
                    return false;
                }
                if (_r.Tag != null)
                {
                    //- 设计看里面描述
                    string _desc = "是否解锁?";
                    // The prompt names the kind of lock from the DescriptionAttribute on the
                    // TableLockType field whose name matches the returned State. If that field
                    // exists without the attribute, the generic question is kept.
                    DescriptionAttribute _attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(typeof(TableLockType).GetField(_r.Data.State.ToString()), typeof(DescriptionAttribute));
                    if (_attribute != null)
                    {
                        _desc = $"是否解{_attribute.Description}锁?";
                    }

                    DialogResult _dr = DialogResult.Yes;
                    _dr = SysUIAssistor.ShowYesNo(_desc, _r.Tag + "");
                    if (_dr != DialogResult.Yes && _dr != DialogResult.OK)
                    {
                        return false;
                    }
                    // Force-unlocks the desk being locked, whether named or the current DeskData.
                    UnLocked(_deskData.DeskName);
                }

                // The order is fetched again before locking so this terminal works on what other
                // terminals last saved; m_orderData is kept when the fetch reports an error.
                if (m_orderData != null && m_isReTakeOrder)
                {
                     SQLResult<SaleOrderData> _retake= m_orderProxy.ReTakeOrder(m_orderData);
                    if (!string.IsNullOrEmpty(_retake.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(_retake.ErrMessage);
                        return false;
                    }
                    m_orderData = _retake.Data;
                }
                
                // The lock moves from pretableLockType to tableLockType; LockHandel uses None to
                // DeskControl to take the lock and DeskControl to None to release it.
                SQLResult<bool> _r2 = m_tableLockProxy.Locked(pretableLockType, tableLockType, _deskData.DeskName, lockReason, true);
                if (!string.IsNullOrEmpty(_r2.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt(_r2.ErrMessage);
                    return false;
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt(ex.Message);
                return false;
            }
            return _result;

        }

        //桌台解锁,解除锁时，要保证无
        public bool UnLocked(string _deskName = "")
        {
            bool _result = true;
            DeskData _deskData = null;
            if (!string.IsNullOrEmpty(_deskName))
            {
                _deskData = new DeskData
                {
                    DeskName = _deskName
                };
            }
            else
            {
                _deskData = this.DeskData;
            }
            if (_deskData == null)
            {
                SysUIAssistor.ShowErrorMessage("未获取到桌位信息");
                return false;
            }

            // Forcelocked sets the desk's lock to None directly, with none of the check,
            // confirmation or order re-fetch that Locked performs.
            SQLResult<bool> _r = m_tableLockProxy.Forcelocked(_deskData.DeskName, TableLockType.None);
            if (!string.IsNullOrEmpty(_r.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(_r.ErrMessage);
                return false;
            }
            return _result;
        }

        /// <summary>
        /// 锁桌位，保证不重复进入，需要成对使用 <see cref="FrmMainBean.UnLocked(string)"/>
        /// </summary>
        /// <param name="reason">原因</param>
        /// <param name="action">下一步动作</param>
        public void LockHandel(string reason, Action action)
        {
            try
            {
                // An empty reason is given a default, so the lock record and the log always carry
                // a description.
                if (string.IsNullOrEmpty(reason))
                {
                    reason = "桌位操作";
                }
                // When locking fails, because of an error or because the user declined to unlock,
                // the action is skipped and nothing needs releasing.
                if (!Locked(TableLockType.None, TableLockType.DeskControl, string.Empty, reason))
                {
                    return;
                }
                action.Invoke();
                // The release goes back through Locked rather than UnLocked, so it runs the lock
                // check and, when enabled, re-fetches the current order a second time; its result
                // is ignored.
                Locked(TableLockType.DeskControl, TableLockType.None, string.Empty, reason);
            }
            catch (Exception ex)
            {
                // Exceptions from the action are logged with the reason and then the lock is
                // released, so a failing action does not leave the desk held in DeskControl.
                GLog.Instance.WriteLog($"桌位操作[{reason}]异常:{ex.Message}", GLogEnum.Error);
                Locked(TableLockType.DeskControl, TableLockType.None, string.Empty, reason);
            }
        }

        /// <summary>
        /// 锁桌位，保证不重复进入，需要成对使用 <see cref="FrmMainBean.UnLocked(string)"/>
        /// </summary>
        /// <param name="reason">原因</param>
        /// <param name="action">下一步动作</param>
        public void LockHandel(string reason, Action<string> action, string param)
        {
            try
            {
                if (string.IsNullOrEmpty(reason))
                {
                    reason = "桌位操作";
                }
                if (!Locked(TableLockType.None, TableLockType.DeskControl, string.Empty, reason))
                {
                    return;
                }
                // Same lock, run and release order as the parameterless overload; param is only
                // forwarded to the action.
                action.Invoke(param);
                Locked(TableLockType.DeskControl, TableLockType.None, string.Empty, reason);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"桌位操作[{reason}]异常:{ex.Message}", GLogEnum.Error);
                Locked(TableLockType.DeskControl, TableLockType.None, string.Empty, reason);
            }
        }


        /// <summary>
        /// 初始应化XXX对象
        /// </summary>
        public SaleOrderData CreateInitOrder()
        {
            //- Bean下的Proxy保留，OrderProxy为Face层，用于外部调用，所以还得新建一个
            SaleOrderProxy _orderProxy = new SaleOrderProxy();
            // The order is created with a null first argument and the "TF" code passed as they
            // stand.
            SQLResult<SaleOrderData> _r = _orderProxy.CreateInitOrder(null, "TF");
            if (!string.IsNullOrEmpty(_r.ErrMessage))
            {
                // A failure is both logged and shown in a modal error box, then returns null;
                // InitCurrentDeskOrder checks for that null before linking the order to the desk.
                GLog.Instance.WriteLog($"FrmMainBeen->1:[{_r.ErrMessage}]", GLogEnum.Error);
                MessageBox.Show("FrmMainBeen->1:" + _r.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            else
            {
                // Each order created here is tagged as an Online order before it is returned.
                _r.Data.FromType = OrderFromType.Online;
                return _r.Data;
            }
        }
        #endregion
    }
}
