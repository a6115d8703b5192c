/*
 * Shows the scale reading as stable, zero and tare indicators plus net weight, tare and amount. A
 * 100 ms timer calls GetWeighValue on a thread-pool thread. GetWeighValue copies the
 * BalanceOper.BalanceInfo snapshot into the properties under m_SyncRoot, prices the net weight for
 * the item set through CalculateWeight, and marshals RefreshInfo to the UI thread. The timer stops
 * while the control is hidden and restarts when it is shown again.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.Balance;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.WeightInfo
{
    /// <summary>
    /// 称重面板
    /// </summary>
    public partial class WeightInfoPanel : UserControl
    {
        /// <summary>
        /// The item being weighed; it stays null until CalculateWeight sets it, and while it is
        /// null the amount stays 0.
        /// </summary>
        private SaleItemData saleItemData;

        private bool m_IsWeighingStable = true;
        private bool m_IsZeroPosition = true;
        private bool m_HasTareWeight = false;
        private decimal m_NetWeight = 0;
        private decimal m_TareWeight = 0;
        private decimal m_Amount = 0;
        /// <summary>
        /// Guards the weight values, Amount and saleItemData, which the timer thread, the UI thread
        /// and CalculateWeight callers all share.
        /// </summary>
        private readonly object m_SyncRoot = new object();
        /// <summary>
        /// Three decimals, e.g. 4.5 is shown as 4.500.
        /// </summary>
        private const string _format = "f3";
        private System.Timers.Timer sysTimer;

        public bool IsWeighingStable
        {
            get
            {
                return m_IsWeighingStable;
            }
            set
            {
                m_IsWeighingStable = value;
            }
        }

        public bool IsZeroPosition
        {
            get
            {
                return m_IsZeroPosition;
            }
            set
            {
                m_IsZeroPosition = value;
            }
        }

        public bool HasTareWeight
        {
            get
            {
                return m_HasTareWeight;
            }
            set
            {
                m_HasTareWeight = value;
            }
        }

        public decimal NetWeight
        {
            get
            {
                return m_NetWeight;
            }
            set
            {
                m_NetWeight = value;
            }
        }

        public decimal TareWeight
        {
            get
            {
                return m_TareWeight;
            }
            set
            {
                m_TareWeight = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return m_Amount;
            }
            set
            {
                m_Amount = value;
            }
        }


        public WeightInfoPanel()
        {
            InitializeComponent();

            // System.Timers.Timer raises Elapsed on thread-pool threads, not the UI thread, so
            // label updates must go through ControlRefreshCallInvoke.
            sysTimer = new System.Timers.Timer(100);
            sysTimer.Elapsed += (s, e) => timer_tick(s, e);
            sysTimer.Start();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        void timer_tick(object sender, EventArgs e)
        {
            GetWeighValue();
        }

        /// <summary>
        /// Hiding the control stops polling; showing it starts the timer only if it is not already
        /// running.
        /// </summary>
        private void panel_visibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                if (sysTimer.Enabled == false)
                {
                    sysTimer.Start();
                }
            }
            else
            {
                sysTimer.Stop();
            }
        }

        /// <summary>
        /// Stable shows green and unstable shows red; the zero and tare boxes turn filled green
        /// with no border when set, and white with a border when not. The texts are read under the
        /// lock so net, tare and amount come from the same update.
        /// </summary>
        public void RefreshInfo()
        {
            if (IsWeighingStable)
            {
                panelCheckBoxButtonStable.BackColor = System.Drawing.Color.FromArgb(78, 200, 99);
            }
            else
            {
                panelCheckBoxButtonStable.BackColor = System.Drawing.Color.Red;
            }

            if (IsZeroPosition)
            {
                panelZeroPosition.BorderStyle = BorderStyle.None;
                panelZeroPosition.Size = new Size(13, 13);
                panelZeroPosition.BackColor = System.Drawing.Color.FromArgb(78, 200, 99);
            }
            else
            {
                panelZeroPosition.BorderStyle = BorderStyle.FixedSingle;
                panelZeroPosition.Size = new Size(13, 13);
                panelZeroPosition.BackColor = System.Drawing.Color.White;
            }

            if (HasTareWeight)
            {
                panelTareWeight.BorderStyle = BorderStyle.None;
                panelTareWeight.Size = new Size(13, 13);
                panelTareWeight.BackColor = Color.FromArgb(78, 200, 99);
            }
            else
            {
                panelTareWeight.BorderStyle = BorderStyle.FixedSingle;
                panelTareWeight.Size = new Size(13, 13);
                panelTareWeight.BackColor = System.Drawing.Color.White;
            }

            lock (m_SyncRoot)
            {
                lblWeighingNetWeightValue.Text = NetWeight.ToString(_format);
                lblWeighingTareValue.Text = TareWeight.ToString(_format);
                lblWeighingAmountValue.Text = Amount.ToString(_format);
            }
        }

        /// <summary>
        /// Resets to stable, at zero, no tare and all values 0, then repaints; OnLoad reaches this
        /// through InitFace.
        /// </summary>
        public void InitInfo()
        {
            IsWeighingStable = true;
            IsZeroPosition = true;
            HasTareWeight = false;
            NetWeight = 0;
            TareWeight = 0;
            Amount = 0;
            RefreshInfo();
        }

        private delegate void ControlRefresh(Action action);

        /// <summary>
        /// Off the UI thread this calls itself again through Invoke, where InvokeRequired is false,
        /// so the action runs there; Invoke blocks the caller until it finishes. Nothing runs once
        /// the control is disposing or disposed, and any exception is caught and dropped.
        /// </summary>
        protected void ControlRefreshCallInvoke(Action action)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    ControlRefresh d = ControlRefreshCallInvoke;
                    if ((this != null && (!this.Disposing && !this.IsDisposed)))
                    {
                        this.Invoke(d, new object[] { action });
                    }
                }
                else
                {
                    action();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitFace()
        {
            InitInfo();
        }

        #region 称重信息

        private void GetWeighValue()
        {
            try
            {
                #region 称重模块
                lock (m_SyncRoot)
                {
                    BalanceData balanceData = BalanceOper.BalanceInfo;
                    NetWeight = balanceData.Net;
                    IsWeighingStable = balanceData.IsWD;
                    TareWeight = balanceData.Trae;
                    IsZeroPosition = balanceData.IsLW;
                    HasTareWeight = balanceData.IsPZ;
                    // The amount is written straight into m_Amount through the out argument.
                    SetItemData(NetWeight, out m_Amount);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // On failure the reading shows as unstable with net and amount 0, while tare and
                // the zero and tare flags keep their last values.
                GLog.Instance.WriteLog(ex.Message, GLogEnum.Error);
                lock (m_SyncRoot)
                {
                    IsWeighingStable = false;
                    NetWeight = 0;
                    Amount = 0;
                }
            }
            finally
            {
                // This skips the UI update once the control is disposed or before its handle exists.
                if (!IsDisposed && IsHandleCreated)
                {
                    ControlRefreshCallInvoke(() =>
                    {
                        RefreshInfo();
                    });
                }
            }
        }

        /// <summary>
        /// 计算商品称重值
        /// </summary>
        /// <param name="_itemData"></param>
        /// <returns></returns>
        public decimal CalculateWeight(SaleItemData _itemData)
        {
            // Stores the item so that later timer passes price it too, and returns the current net
            // weight converted for it.
            decimal _amt;
            decimal WeightValue;
            lock (m_SyncRoot)
            {
                saleItemData = _itemData;

                WeightValue = SetItemData(NetWeight, out _amt);
            }

            return WeightValue;

        }

        /// <summary>
        /// 设置商品称重值
        /// </summary>
        /// <param name="value"></param>
        private decimal SetItemData(decimal value, out decimal _amt)
        {
            // Negative readings count as 0.
            value = value < 0 ? 0m : value;
            decimal weightValue = 0;

            if (saleItemData == null)
            {
                _amt = 0;
                return weightValue;
            }

            // Dual-unit items divide the weight by UnitConversion before pricing: 2.000 with
            // conversion 0.5 gives 4, and at a retail price of 3 the amount is 12. A zero
            // conversion or an empty AssistUnit uses the raw weight instead.
            if (!string.IsNullOrEmpty(saleItemData.ItemData.AssistUnit) && saleItemData.ItemData.UnitConversion != 0)//双单位商品将称重值处理成
            {
                var tempValue = value / saleItemData.ItemData.UnitConversion;//小值
                weightValue = tempValue;
                _amt = saleItemData.ItemData.PriceData.RetailPrice * tempValue;
            }
            else
            {
                // For example, 1.5 at a price of 3 gives 4.5.
                _amt = saleItemData.ItemData.PriceData.RetailPrice * value;
                weightValue = value;
            }

            return weightValue;
        }
        #endregion
    }
}
