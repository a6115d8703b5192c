/*
 * Hosts a list of pay modes inside the payment form and reacts to its dialog events to record
 * payments against the form's current sale order. InitFace creates the list view, wires its three
 * event handlers and docks it in the work panel. Because payList is only created there, InitFace
 * must run before InitData, ShowData, GetPayMode or QuickPayByCode. Before a pay dialog opens, the
 * order's empty pay list is filled from offline payflow records, and the dialog is cancelled if
 * the order is already fully paid. After a dialog closes, a pay item is built from the dialog's
 * values and the order is saved once fully paid.
 */
using Microsoft.WinControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase.Com;

using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Payment.Main.Child
{
    public class PaySelectPanel : UserControl
    {
        /// <summary>
        /// Reads stored payflow records for the order when its in-memory pay list is empty.
        /// </summary>
        private OfflineOrderProxy m_offlineOrderProxy = new OfflineOrderProxy();
        /// <summary>
        /// Owning payment form; its Bean.SaleOrder, paySummary and processor are the state every
        /// handler here reads and changes.
        /// </summary>
        private FrmPay mainForm;
        public Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.PayListNewView payList;

        public PaySelectPanel(FrmPay _mainForm)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Runs before a pay dialog is shown; sender is the dialog, and setting its IsCancel flag
        /// stops the payment.
        /// </summary>
        void payList_beforeShowDialog(object sender, EventArgs e)
        {
            FrmPayBase frmPayBase = sender as FrmPayBase;

            SaleOrderData saleOrder = mainForm.Bean.SaleOrder;
            if (saleOrder.PayList == null || saleOrder.PayList.Count == 0)
            {
                Microsoft.Common.SQLResult<List<PayItemData>> result;
                // With no order number the lookup uses the fixed key "-2" instead.
                if ((saleOrder != null ? saleOrder.OrderNo : null) != null)
                    result = m_offlineOrderProxy.SelectPayflowRecordsByOrderNo(saleOrder.OrderNo);
                else
                    result = m_offlineOrderProxy.SelectPayflowRecordsByOrderNo("-2");

                // A failed lookup is only logged, and an empty result leaves the pay list as it
                // was.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog( String.Format("订单[{0}]查看支付流水记录出错：{1}", mainForm.Bean.SaleOrder.OrderNo,result.ErrMessage), GLogEnum.Error);
                }
                else if (result.Data != null && result.Data.Count > 0)
                    saleOrder.PayList = result.Data;
            }

            // Amounts are compared at two decimals, so a sale of 100.004 against a payment of
            // 100.00 counts as fully paid.
            if (Math.Round(saleOrder.SaleAmount, 2) == Math.Round(saleOrder.PayAmount, 2))
            {
                SysUIAssistor.ShowPromptWithOffset("支付已足额！", "", 30, null, true);
                if (frmPayBase != null) frmPayBase.IsCancel = true;
                return;
            }

            // Cash is cleared only when an amount is still outstanding.
            mainForm.paySummary.ClearCash();
        }

        /// <summary>
        /// Runs after a pay dialog closes with a result. It turns the dialog's values into a pay
        /// item on the order.
        /// </summary>
        void payList_afterShowDialog(object sender, EventArgs e)
        {

            if (mainForm.Bean.SaleOrder != null)
            {
                //防止重结,快速点击
                Microsoft.Common.SQLResult<bool> existOffline = new SaleOrderDao().ExistOffline(mainForm.Bean.SaleOrder.OrderNo);
                // An order already settled offline stops here before any pay item is added, so a
                // fast repeated click cannot pay twice. A failed check is only logged, and
                // processing continues.
                if (existOffline.Data)
                {
                    GLog.Instance.WriteLog(string.Format("订单[{0}]已结过账", mainForm.Bean.SaleOrder.OrderNo), GLogEnum.Error);
                    return;
                }
                else
                {
                    if (!string.IsNullOrEmpty(existOffline.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("订单[{0}]验证过账出错:{1}", mainForm.Bean.SaleOrder.OrderNo, existOffline.ErrMessage), GLogEnum.Error);
                    }
                }
            }
            if (sender == null)
                return;
            string paymodecode = "";
            // Zero with a scale of two, that is 0.00.
            decimal payamount = new decimal(0, 0, 0, false, 2);
            string tradeno = "";
            string qrcode = "";
            string referenceno = "";
            string terminalno = "";
            string memo = "";

            // A Form's ToString starts with its full type name, so the namespace comes before
            // "FrmNewCustom" and the index is above zero. This dialog has no QR code, reference
            // number or terminal number, so those stay empty.
            if (sender.ToString().IndexOf("FrmNewCustom", StringComparison.OrdinalIgnoreCase) > 0)
            {
                var dlg = sender as FrmNewCustom;
                paymodecode = dlg.PayModeCode;
                payamount = dlg.PayAmount;
                tradeno = dlg.TradeNo;
                memo = dlg.Memo;
            }
            else
            {
                var dlg = sender as FrmPayBase;
                paymodecode = dlg.PayModeCode;
                payamount = dlg.PayAmount;
                tradeno = dlg.TradeNo;
                qrcode = dlg.QRCode;
                referenceno = dlg.ReferenceNo;
                terminalno = dlg.TerminalNo;
                memo = dlg.Memo;
            }

            // Without a pay mode code nothing is recorded.
            if (string.IsNullOrEmpty(paymodecode))
            {
                MessageBox.Show("必须设置支付模式代码！");
                return;
            }

            PayModeData payMode = this.GetPayMode(paymodecode);

            mainForm.paySummary.CreatePayItem(payMode, payamount, tradeno, true, false, memo, true, qrcode, referenceno, terminalno);

            SaleOrderData saleOrder = mainForm.Bean.SaleOrder;

            // Once the order is fully paid it is saved and the summary is not refreshed. Otherwise
            // the form is re-enabled for the next payment.
            if (Math.Round(saleOrder.SaleAmount, 2) == Math.Round(saleOrder.PayAmount, 2))
            {
                mainForm.processor.Save();
                return;
            }

            mainForm.SetEnabled();
            mainForm.paySummary.ShowData(false);
            mainForm.paySummary.SetFocus();
        }

        void payList_afterCancelDialog(object sender, EventArgs e)
        {
            mainForm.paySummary.SetFocus();
        }

        /// <summary>
        /// Loads pay modes and sizes the panel at 84 px per row of four modes, with at most four
        /// rows. For example, 6 modes take 2 rows: 49 + 168 + 10 = 227 px.
        /// </summary>
        public void InitData(Dictionary<string, object> _dict)
        {
            this.payList.LoadData();

            int per_row_height = 84;

            if (this.payList.m_PaymodeList.Count <= 4)
            {
                this.Height = this.bannerTop.Height + per_row_height + 10;
            }

            else if (this.payList.m_PaymodeList.Count <= 8)
            {
                this.Height = this.bannerTop.Height + per_row_height * 2 + 10;
            }

            else if (this.payList.m_PaymodeList.Count <= 12)
            {
                this.Height = this.bannerTop.Height + per_row_height * 3 + 10;
            }
            else
            {
                this.Height = this.bannerTop.Height + per_row_height * 4 + 10;
            }

            this.payList.paymodeView();
        }

        public PayModeData GetPayMode(string _code)
        {
            return this.payList.GetPayMode(_code);
        }

        /// <summary>
        /// Points the list at the form's current sale order, which may have been replaced since
        /// InitFace.
        /// </summary>
        public void ShowData()
        {
            this.payList.SaleOrder = mainForm.Bean.SaleOrder;
        }

        public void SetEnabled()
        {
            int saleType = (int)this.mainForm.Bean.SaleOrder.SaleType;
        }

        public void QuickPayByCode(string _code)
        {
            this.payList.QuickPayByCode(_code);
        }

        /// <summary>
        /// Handlers are attached before the list's own InitFace runs.
        /// </summary>
        public void InitFace()
        {
            this.payList = new PayListNewView(mainForm);
            this.payList.Dock = DockStyle.Fill;
            this.payList.BeforeShowDialog = new EventHandler(this.payList_beforeShowDialog);
            this.payList.AfterShowDialog = new EventHandler(this.payList_afterShowDialog);
            this.payList.AfterCancelDialog = new EventHandler(this.payList_afterCancelDialog);
            this.payList.SaleOrder = mainForm.Bean.SaleOrder;

            this.bannerWork.Controls.Add(this.payList);

            this.payList.InitFace();

            this.SetEnabled();
        }

        /// <summary>
        /// Returns true when any pay item is neither a refund nor of code SAV or SCO. A null or
        /// empty pay list gives false.
        /// </summary>
        private bool IsExistNonMemberPayItem()
        {
            SaleOrderData saleOrder = this.mainForm.Bean.SaleOrder;
            if (saleOrder.PayList == null || saleOrder.PayList.Count == 0)
                return false;

            foreach (var payItem in saleOrder.PayList)
            {
                if (payItem.PayMode.PayModeCode == "SAV" || payItem.PayMode.PayModeCode == "SCO")
                {
                    continue;
                }
                if (payItem.PayAction != SmartPosPro.LocalMode.BizCom.PayAction.Refund)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base class
            // release the control.
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out a 49 px header with the title label docked at the top, and a work panel that
        /// fills the rest and later receives payList.
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerTop = new System.Windows.Forms.Panel();
            this.支付方式 = new System.Windows.Forms.Label();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.bannerTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.White;
            this.bannerTop.Controls.Add(this.支付方式);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(534, 49);
            this.bannerTop.TabIndex = 0;
            // 
            // 支付方式
            // 
            this.支付方式.Dock = System.Windows.Forms.DockStyle.Left;
            this.支付方式.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.支付方式.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.支付方式.Location = new System.Drawing.Point(0, 0);
            this.支付方式.Name = "支付方式";
            this.支付方式.Size = new System.Drawing.Size(89, 49);
            this.支付方式.TabIndex = 0;
            this.支付方式.Text = "● 支付方式";
            this.支付方式.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 49);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(534, 330);
            this.bannerWork.TabIndex = 1;
            // 
            // PaySelectPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerTop);
            this.Name = "PaySelectPanel";
            this.Size = new System.Drawing.Size(534, 379);
            this.bannerTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        


        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its height is added to the row heights in InitData.
        /// </summary>
        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.Label 支付方式;
        private System.Windows.Forms.Panel bannerWork;

    }
}
