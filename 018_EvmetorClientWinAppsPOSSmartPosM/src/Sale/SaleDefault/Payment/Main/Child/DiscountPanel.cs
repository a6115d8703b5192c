/*
 * A WinForms control on the payment form offers five whole-order adjustments: amount waiver,
 * whole-order discount, member setting, odd-amount removal and promotion selection. Each one edits
 * the sale order held in the owning FrmPay's Bean. One click handler logs the press, dispatches on
 * the control's Name, and then refreshes and refocuses the form's pay summary. Most adjustments
 * follow the same order: take input in a modal dialog, ask for authorisation when the operator's
 * grant or limit does not cover it, apply the change, drop ODD pay entries where totals are
 * recomputed, redisplay, re-evaluate enabled states and write a special operation log.
 */
#region using

using Microsoft.Common;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.SetMember;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComBase = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

#endregion

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Payment.Main.Child
{
    /// <summary>
    /// Keeps no order data of its own apart from m_dialogResult. Every read and write goes through
    /// mainForm.Bean.SaleOrder, so the panel is only usable when built with the FrmPay that hosts
    /// it.
    /// </summary>
    public class DiscountPanel : UserControl
    {
        #region field

        /// <summary>
        /// 结账界面
        /// </summary>
        private FrmPay mainForm;        

        #endregion

        #region constructor

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="_mainForm">付款点界面</param>
        public DiscountPanel(FrmPay _mainForm)
        {
            this.InitializeComponent();
            // InitializeComponent has already wired every button's Click to buttons_click, and
            // each branch dereferences mainForm. This assignment must therefore stay in the
            // constructor, before the control can receive clicks.
            this.mainForm = _mainForm;
        }

        #endregion

        #region event handler

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Dispatches on the sender's Name, so these strings must match the designer's Name values
        /// exactly, including the lower-case "btnpromotion". An unmatched name does nothing except
        /// the refresh at the end.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            // The arguments fill the placeholders out of order: {0} is the panel name, {1} the
            // control Name and {2} its caption.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "DiscountPanel", (sender as Control).Name, (sender as Control).Text), GLogEnum.UserLog);

            switch ((sender as Control).Name)
            {
                case "btnReward":
                    this.SetSaleAmount();
                    break;
                case "btnDiscount":
                    this.Discount();
                    break;
                case "btnMember":
                    this.SetMember();
                    break;
                case "btnOdd":
                    this.SetOddAmount();
                    break;
                case "btnpromotion":
                    this.Promotion();
                    break;
                default:
                    break;
            }

            // Runs after every branch, including those that returned early because a dialog was
            // cancelled or refused.
            this.mainForm.paySummary.RefreshFace();
            this.mainForm.paySummary.SetFocus();
        }

        #endregion

        #region public method

        /// <summary>
        /// Takes a dictionary but does nothing with it; the panel reads everything it needs from
        /// mainForm at the moment a button is pressed.
        /// </summary>
        public void InitData(Dictionary<string, object> _dict)
        {
        }

        /// <summary>
        /// 设置按钮可用状态
        /// </summary>
        public void SetEnabled()
        {
            // The state is all-or-nothing. A return order, or any PayAmount above zero, disables
            // all five buttons, and every other case enables all five.
            SaleOrderData saleOrder = this.mainForm.Bean.SaleOrder;
            //  支持已结未付的订单进行折扣、会员设置
            if (saleOrder.SaleType == OrderType.RETURN || saleOrder.PayAmount > 0M)
            {
                this.btnReward.Enabled = false;
                this.btnDiscount.Enabled = false;
                this.btnMember.Enabled = false;
                this.btnOdd.Enabled = false;
                this.btnpromotion.Enabled = false;
                return;
            }
            this.btnReward.Enabled = true;
            this.btnDiscount.Enabled = true;
            this.btnMember.Enabled = true;
            this.btnOdd.Enabled = true;
            this.btnpromotion.Enabled = true;
        }

        /// <summary>
        /// 整体界面的初始化
        /// </summary>
        public void InitFace()
        {
            // Runs only the enabled-state check; no data is loaded here.
            this.SetEnabled();
        }

        #endregion

        #region private method

        /// <summary>
        /// 免去金额
        /// </summary>
        private void SetSaleAmount()
        {
            SaleOrderData saleOrder = this.mainForm.Bean.SaleOrder;
            // MaxValue caps the waiver at the current SaleAmount, and two decimal places match the
            // currency amounts used below.
            FrmInputNumeric frmInput = new FrmInputNumeric();
            frmInput.Prompt = "请输入【免去金额】";
            frmInput.IsShowCloseButton = true;
            frmInput.MaxValue = saleOrder.SaleAmount;
            frmInput.DecimalPlace = 2;
            frmInput.IsShowZero = true;
            if (frmInput.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string Oper = "";//减免授权记录操作人（灌入员工权限信息备注信息）
            // Authorisation is needed when the operator lacks the Exemption grant or the entered
            // value exceeds ExemptLimitAmount. The authorising operator's code is kept only for
            // the log entry.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.Exemption || SysEnvironment.LoginData.OperatorData.ExemptLimitAmount < frmInput.Value)
            {
                FrmGaveAuthority frmAuth = new FrmGaveAuthority(PosOperatorGrant.Exemption, frmInput.Value);
                if (SysUIAssistor.ShowMaskFlatDialog(frmAuth, false, this.ParentForm) != DialogResult.OK)
                {
                    return;
                }
                Oper = frmAuth.OperCode;
            }
            // The discount target keeps RoundAmount in. For example, SaleAmount 100, waiver 15 and
            // RoundAmount 0.3 give a target of 85.3, and after success SaleAmount becomes 85.3 −
            // 0.3 = 85.
            decimal tmpSaleAmount = saleOrder.SaleAmount - frmInput.Value + saleOrder.RoundAmount;
            //设置整单折扣
            SQLResult<bool> rlt = SaleOrderTool.SetSaleOrderDiscount(this.mainForm.Bean.SaleOrder, DiscountMode.Amount, tmpSaleAmount, SysEnvironment.LoginData.OperatorData.ExemptLimitAmount, DiscountType.整单减免);
            // Any error text from SetSaleOrderDiscount stops here, before SaleAmount is touched,
            // so a rejected waiver leaves the order amount unchanged.
            if (!string.IsNullOrEmpty(rlt.ErrMessage))
            {
                MessageBox.Show(rlt.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            saleOrder.SaleAmount = tmpSaleAmount - saleOrder.RoundAmount;
            this.mainForm.paySummary.ShowData(true);
            this.mainForm.SetEnabled();
            // The log records the waived value and the target amount that includes RoundAmount,
            // not the SaleAmount just stored.
            SpecialOperLogService.WriteSpecialOperLog($"订单号：{this.mainForm.Bean.SaleOrder.OrderNo}，免单:{frmInput.Value.ToString("0.##")}元,免单后订单金额：{tmpSaleAmount.ToString("0.##")}元", this.mainForm.Bean.SaleOrder?.OrderNo, LogAction.Exemption, Oper, BillLogType.Sale);
        }

        /// <summary>
        /// 整单打折
        /// </summary>
        private void Discount()
        {
            // The dialog returns both the mode (amount or ratio) and the value, and both are
            // passed unchanged to SetSaleOrderDiscount.
            FrmInputDiscount frmDiscount = new FrmInputDiscount("整单折扣");
            frmDiscount.IsShowCloseButton = true;
            if (frmDiscount.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            //设置整单折扣
            SQLResult<bool> rlt = SaleOrderTool.SetSaleOrderDiscount(this.mainForm.Bean.SaleOrder, frmDiscount.DiscountMode,
                frmDiscount.Value,
                (SysEnvironment.LoginData.OperatorData.GrantOption).DiscountBill == true ? SysEnvironment.LoginData.OperatorData.DiscountLimitAmount : 101,
                DiscountType.DiscountBill);
            // The first attempt passes DiscountLimitAmount as the limit when DiscountBill is
            // granted, and 101 otherwise. Any error message aborts at this point, so the
            // authorisation branch below is reached only when the error message is empty.
            if (!string.IsNullOrEmpty(rlt.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("系统提示", rlt.ErrMessage);
                return;
            }
            string Oper = "";//打折授权记录操作人（灌入员工权限信息备注信息）
            //没有整单打折权限时重新判断授权
            if (!(SysEnvironment.LoginData.OperatorData.GrantOption).DiscountBill || rlt.ErrKey == "nogrant")
            {
                // Tag carries the grant value as text, and only the part before the first '.' is
                // parsed. For example, "85.50" becomes "85", which is handed to FrmGaveAuthority
                // as a short.
                string grant = rlt.Tag.ToString();
                if (grant.IndexOf('.') > 0)
                {
                    grant = grant.Split('.')[0];
                }
                FrmGaveAuthority frmAuth = new FrmGaveAuthority(PosOperatorGrant.DiscountBill, short.Parse(grant));
                if (SysUIAssistor.ShowMaskFlatDialog(frmAuth, false, this.ParentForm) != DialogResult.OK)
                {
                    return;
                }
                Oper = frmAuth.OperCode;
                // After another operator authorises, the same mode and value are applied again
                // with a limit of 0. An error from this second attempt also aborts, with no log
                // entry written.
                rlt = SaleOrderTool.SetSaleOrderDiscount(this.mainForm.Bean.SaleOrder, frmDiscount.DiscountMode, frmDiscount.Value, 0, DiscountType.DiscountBill);
                if (!string.IsNullOrEmpty(rlt.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt("系统提示", rlt.ErrMessage);
                    return;
                }
            }
            //清除抹零数据
            if (this.mainForm.Bean.SaleOrder.PayList != null)
            {
                // ODD pay entries are removed because the discount changed the order total, which
                // makes any earlier odd amount stale.
                for (int i = 0; i < this.mainForm.Bean.SaleOrder.PayList.Count; i++)
                {
                    if (this.mainForm.Bean.SaleOrder.PayList[i].PayAction == PayAction.ODD)
                    {
                        this.mainForm.Bean.SaleOrder.PayList.RemoveAt(i);
                    }
                }
            }
            this.mainForm.paySummary.ShowData(true);
            this.mainForm.SetEnabled();
            // The log wording depends on the mode: amount mode prints fixed text, while ratio mode
            // prints the percentage through the {0} placeholder.
            SpecialOperLogService.WriteSpecialOperLog($"订单号：{this.mainForm.Bean.SaleOrder.OrderNo}，结账页面内整单打折：{string.Format((frmDiscount.DiscountMode == DiscountMode.Amount) ? "按金额折让" : "按比例折让，折让比例：{0}%", frmDiscount.Value)},折让后金额：{this.mainForm.Bean.SaleOrder.SaleAmount.ToString("#.##")}元", this.mainForm.Bean.SaleOrder?.OrderNo, LogAction.DisCount, Oper, BillLogType.Sale);
        }

        /// <summary>
        /// 会员设置
        /// </summary>    
        public DialogResult m_dialogResult = DialogResult.Abort;
        /// <summary>
        /// Read once per panel instance, and "0" when any part of the config chain is null.
        /// CalculatePromotion turns "1" into OK, "2" into Cancel, and leaves any other value to a
        /// prompt.
        /// </summary>
        private string m_roundType = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.RoundType ?? "0";
        private void SetMember()
        {
            SaleOrderData saleOrder = this.mainForm.Bean.SaleOrder;
            // Reset to Abort on every member change so CalculatePromotion asks again unless the
            // configured round type decides. The stored-value branch below also reads the value
            // left here.
            m_dialogResult = DialogResult.Abort;
            FrmSetMember frmSetMember = new FrmSetMember();
            // The member dialog is placed over the parent form's exact bounds instead of being
            // centred.
            frmSetMember.StartPosition = FormStartPosition.Manual;
            frmSetMember.Top = this.ParentForm.Top;
            frmSetMember.Left = this.ParentForm.Left;
            frmSetMember.Width = this.ParentForm.Width;
            frmSetMember.Height = this.ParentForm.Height;
            frmSetMember.IsShowCloseButton = true;
            frmSetMember.MemberInfo = this.mainForm.Bean.SaleOrder.MemberInfo;
            // A cancelled dialog leaves MemberInfo and all prices unchanged.
            if (SysUIAssistor.ShowDialog(frmSetMember, false) != DialogResult.OK)
            {
                return;
            }
            saleOrder.MemberInfo = frmSetMember.MemberInfo;
            if (frmSetMember.MemberInfo != null)
            {
                //会员操作之前先存储一份saleorder
                this.mainForm.Bean.BeforeSetMemberOrder = Serial.Copy(saleOrder) as SaleOrderData;

                new Calculator().BrushMember(saleOrder);

                CalculatePromotion();
            }
            else
            {
                saleOrder.MemberInfo = null;
                saleOrder.MemberId = 0;

                // Only items priced with MemberPrice are reset: their discount fields are cleared,
                // the rate is set to 100 and OriginalPrice is restored. Items discounted another
                // way keep their values.
                saleOrder.ItemList.ForEach(i =>
                 {
                     if (i.DiscountType == DiscountType.MemberPrice)
                     {
                         i.DiscountReason = DiscountReason.None;
                         i.DiscountType = DiscountType.None;
                         i.DiscountRate = 100.00M;
                         i.SalePrice = i.OriginalPrice;
                         // SaleAmount is zeroed only when price × quantity no longer equals
                         // SaleRealAmount. For example, price 10 × quantity 3 against a
                         // SaleRealAmount of 27 zeroes it, while 30 leaves it unchanged.
                         if (i.SalePrice * i.SaleQuantity != i.SaleRealAmount)
                         {
                             i.SaleAmount = 0;
                         }
                         // Drops applied-promotion results whose Source is "Member" and keeps all
                         // the others.
                         if ((i as ComBase.BaseData).Tag != null)
                         {
                             (i as ComBase.BaseData).Tag = ((i as ComBase.BaseData).Tag as List<ApplyResultData>).Where(l => l.Source != "Member").ToList();
                         }
                     }
                 });

                new Calculator().BrushMember(saleOrder);

                CalculatePromotion();

                this.mainForm.Bean.SaleOrder = saleOrder;
            }

            // The total is rebuilt from the items. For example, one item with SaleRealAmount 30,
            // AttachAmount 2, ChildAttachAmount 0 and ChildddPriceAmount 1 gives a SaleAmount of
            // 33.
            this.mainForm.Bean.SaleOrder.SaleAmount = 0;
            this.mainForm.Bean.SaleOrder.SaleAmount = this.mainForm.Bean.SaleOrder.ItemList.Sum(x => (x.SaleRealAmount + x.AttachAmount + x.ChildAttachAmount + x.ChildddPriceAmount));
            //清除抹零数据
            if (this.mainForm.Bean.SaleOrder.PayList != null)
            {
                for (int i = 0; i < this.mainForm.Bean.SaleOrder.PayList.Count; i++)
                {
                    if (this.mainForm.Bean.SaleOrder.PayList[i].PayAction == PayAction.ODD)
                    {
                        this.mainForm.Bean.SaleOrder.PayList.RemoveAt(i);
                    }
                }
            }
            this.mainForm.paySummary.ShowData(true);
            this.mainForm.SetEnabled();
            //如果是储值卡弹出是否使用一次储值卡支付
            if (saleOrder.MemberInfo != null &&
                saleOrder.MemberInfo.MemberTypeData.IsSaving == "1" &&
                SysUIAssistor.ShowConfirm("是否使用储值卡支付？") == DialogResult.OK)
            {
                // Reached only for a member whose type has IsSaving "1" and whose cashier
                // confirms. The member is flagged before the SAV pay item is added.
                this.mainForm.Bean.SaleOrder.MemberInfo.IsValidateSuccess = true;
                this.mainForm.Bean.SaleOrder.MemberInfo.IsNotUsePass = true;
                // Passes on the choice left by CalculatePromotion: OK (clear odd data) becomes 1,
                // Cancel (keep it) becomes 2, and anything else, including an untouched Abort,
                // becomes 0.
                switch (m_dialogResult)
                {
                    case DialogResult.OK:
                        this.mainForm.Bean.SaleOrder.MemberInfo.DialogResult = 1;
                        break;
                    case DialogResult.Cancel:
                        this.mainForm.Bean.SaleOrder.MemberInfo.DialogResult = 2;
                        break;
                    default:
                        this.mainForm.Bean.SaleOrder.MemberInfo.DialogResult = 0;
                        break;
                }

                //添加储值支付款项
                this.mainForm.paySelectPanel.QuickPayByCode("SAV");
            }
        }

        /// <summary>
        /// 抹零
        /// </summary>
        private void SetOddAmount()
        {
            SaleOrderData saleOrder = this.mainForm.Bean.SaleOrder;
            FrmInputNumeric frmInput = new FrmInputNumeric();
            frmInput.Prompt = "请输入【抹零金额】";
            frmInput.IsShowCloseButton = true;
            // As with the waiver, the entered odd amount cannot exceed the current SaleAmount.
            frmInput.MaxValue = saleOrder.SaleAmount;
            frmInput.DecimalPlace = 2;//设置保留2位小数
            frmInput.IsShowZero = true;
            if (frmInput.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string Oper = "";
            // Unlike the waiver, no grant flag is checked here; authorisation depends only on
            // OddLimitAmount being below the entered value.
            if (SysEnvironment.LoginData.OperatorData.OddLimitAmount < frmInput.Value)
            {
                FrmGaveAuthority frmAuth = new FrmGaveAuthority(PosOperatorGrant.Odd, frmInput.Value);
                if (SysUIAssistor.ShowMaskFlatDialog(frmAuth, false, this.ParentForm) != DialogResult.OK)
                {
                    return;
                }
                Oper = frmAuth.OperCode;
            }

            //添加抹零支付款项
            this.mainForm.Bean.OddAmount = this.mainForm.paySummary.CreatPayItem_Odd(frmInput.Value, false);
            // The odd pay item is created first and its returned amount is stored in
            // Bean.OddAmount. The order amount is then lowered by the entered value, so 100.37
            // with 0.37 entered becomes 100.
            saleOrder.SaleAmount = saleOrder.SaleAmount - frmInput.Value;

            // ShowData is called with false here, whereas the other adjustments pass true.
            this.mainForm.SetEnabled();
            //支付信息
            this.mainForm.paySummary.ShowData(false);
            this.mainForm.paySummary.SetFocus();
            SpecialOperLogService.WriteSpecialOperLog($"订单号：{this.mainForm.Bean.SaleOrder.OrderNo}，手动抹零:{this.mainForm.Bean.OddAmount.ToString("0.##")}元,抹零后订单金额：{this.mainForm.Bean.SaleOrder.SaleAmount.ToString("0.##")}元", this.mainForm.Bean.SaleOrder?.OrderNo, LogAction.Odd, Oper, BillLogType.Sale);
        }

        private void Promotion()
        {
            SaleOrderData saleOrder = this.mainForm.Bean.SaleOrder;

            // The dialog receives the object returned by Serial.Copy rather than the live order.
            // In this panel, the live order's items are replaced only in frm_sparameter.
            FrmSalesPromotion frm = new FrmSalesPromotion()
            {
                Caller = "pay",
                SaleOrder = Serial.Copy(this.mainForm.Bean.SaleOrder) as SaleOrderData,
                StartPosition = FormStartPosition.CenterScreen
            };
            // The handler is attached before the modal ShowDialog, so it is in place for anything
            // the dialog raises while open.
            frm.sparameter += frm_sparameter;
            frm.ShowDialog();
        }

        private void frm_sparameter(SaleOrderData saleOrderData)
        {
            // Takes the dialog's item list, recalculates through CalculateFace with "add", and
            // rebuilds SaleAmount from the items the same way SetMember does, before removing ODD
            // entries.
            this.mainForm.Bean.SaleOrder.ItemList = saleOrderData.ItemList;

            CalculateFace.Calculate(this.mainForm.Bean.SaleOrder, "add");

            this.mainForm.Bean.SaleOrder.SaleAmount = 0;
            this.mainForm.Bean.SaleOrder.SaleAmount = this.mainForm.Bean.SaleOrder.ItemList.Sum(x => (x.SaleRealAmount + x.AttachAmount + x.ChildAttachAmount + x.ChildddPriceAmount));
            //清除抹零数据
            if (this.mainForm.Bean.SaleOrder.PayList != null)
            {
                for (int i = 0; i < this.mainForm.Bean.SaleOrder.PayList.Count; i++)
                {
                    if (this.mainForm.Bean.SaleOrder.PayList[i].PayAction == PayAction.ODD)
                    {
                        this.mainForm.Bean.SaleOrder.PayList.RemoveAt(i);
                    }
                }
            }
            this.mainForm.paySummary.ShowData(true);
            this.mainForm.SetEnabled();
        }

        /// <summary>
        /// The outcome depends on m_dialogResult, which the caller should reset to Abort first. OK
        /// clears ODD pay entries and then recalculates, and Cancel returns true without
        /// recalculating. Abort with a zero RoundAmount recalculates without clearing anything.
        /// </summary>
        public bool CalculatePromotion()
        {
            SaleOrderData saleOrder = this.mainForm.Bean.SaleOrder;

            switch (this.m_roundType)
            {
                case "1":
                    m_dialogResult = DialogResult.OK;
                    break;
                case "2":
                    m_dialogResult = DialogResult.Cancel;
                    break;
                default:
                    break;
            }

            // The cashier is asked only when there is a rounding amount and the configured round
            // type did not already decide; the answer stays in m_dialogResult afterwards.
            if (saleOrder.RoundAmount > 0 && m_dialogResult == DialogResult.Abort)
            {
                //需要主动清除抹零数据
                m_dialogResult = SysUIAssistor.ShowConfirm($"计算会员折扣需要清除抹零数据(不清除将不重新计算会员折扣)\n是否清除？");

            }

            if (m_dialogResult == DialogResult.OK)
            {
                if (saleOrder.PayList != null)
                {
                    for (int i = 0; i < saleOrder.PayList.Count; i++)
                    {
                        if (saleOrder.PayList[i].PayAction == PayAction.ODD)
                        {
                            saleOrder.PayList.RemoveAt(i);
                        }
                    }
                }
            }
            else if (m_dialogResult == DialogResult.Cancel)
            {
                // Keeping the odd data skips the recalculation entirely, so member discounts are
                // not reapplied, yet the method still reports success.
                return true;
            }

            //保存订单并且生成促销信息
            var rlt = CalculateFace.Calculate(saleOrder, "add");

            // The method returns false only when CalculateFace reports an error message; that
            // message is shown to the cashier first.
            if (!string.IsNullOrEmpty(rlt.ErrMessage))
            {
                SysUIAssistor.ShowTopErrorMessage(rlt.ErrMessage);
                return false;
            }

            return true;
        }

        #endregion

        #region VS Create

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, then lets the base class
            // release the control.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.bannerWork = new System.Windows.Forms.FlowLayoutPanel();
            this.btnReward = new RoundLabel();
            this.btnDiscount = new RoundLabel();
            this.btnMember = new RoundLabel();
            this.btnOdd = new RoundLabel();
            this.btnpromotion = new RoundLabel();
            this.buttonEx1 = new RoundLabel();
            this.buttonEx2 = new RoundLabel();
            this.bannerTop.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.Controls.Add(this.lblTitle);
            this.bannerTop.Dock = DockStyle.Top;
            this.bannerTop.ForeColor = Color.FromArgb(255, 100, 89);
            this.bannerTop.Location = new Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new Size(523, 30);
            this.bannerTop.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Left;
            this.lblTitle.Font = new Font("微软雅黑", 12, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            this.lblTitle.ForeColor = Color.FromArgb(40, 40, 40);
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(89, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "● 打折方式";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            //
            // bannerWork
            //
            this.bannerWork.Controls.Add(this.btnReward);
            this.bannerWork.Controls.Add(this.btnDiscount);
            this.bannerWork.Controls.Add(this.btnMember);
            this.bannerWork.Controls.Add(this.btnOdd);
            this.bannerWork.Controls.Add(this.btnpromotion);
            this.bannerWork.Dock = DockStyle.Fill;
            this.bannerWork.Location = new Point(0, 30);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new Size(523, 86);
            this.bannerWork.TabIndex = 3;
            // 
            // btnReward
            // 
            this.btnReward.BorderLable = true;
            this.btnReward.BorderLableColor = Color.Silver;
            this.btnReward.Cursor = Cursors.Hand;
            this.btnReward.FlatStyle = FlatStyle.Flat;
            this.btnReward.Font = new Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.btnReward.FontColor = Color.Black;
            this.btnReward.ForColor = Color.White;
            this.btnReward.ForeColor = Color.FromArgb(100, 100, 100);
            this.btnReward.Location = new Point(4, 4);
            this.btnReward.LocationView = ImageView.LocationView.Center;
            this.btnReward.Margin = new Padding(4);
            this.btnReward.Name = "btnReward";
            this.btnReward.PaintImage = Resources.pay_reward;
            this.btnReward.Radian = 12;
            this.btnReward.Size = new Size(70, 76);
            this.btnReward.TabIndex = 6;
            this.btnReward.Text = "免单";
            this.btnReward.TextAlign = ContentAlignment.BottomCenter;
            this.btnReward.ViewWay = ImageView.WayView.Half;
            this.btnReward.Click += this.buttons_click;
            // 
            // btnDiscount
            // 
            this.btnDiscount.BorderLable = true;
            this.btnDiscount.BorderLableColor = Color.Silver;
            this.btnDiscount.Cursor = Cursors.Hand;
            this.btnDiscount.FlatStyle = FlatStyle.Flat;
            this.btnDiscount.Font = new Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.btnDiscount.FontColor = Color.Black;
            this.btnDiscount.ForColor = Color.White;
            this.btnDiscount.ForeColor = Color.FromArgb(100, 100, 100);
            this.btnDiscount.Image = Resources.pay_discount;
            this.btnDiscount.Location = new Point(82, 4);
            this.btnDiscount.LocationView = ImageView.LocationView.Center;
            this.btnDiscount.Margin = new Padding(4);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.PaintImage = Resources.pay_discount;
            this.btnDiscount.Radian = 12;
            this.btnDiscount.Size = new Size(70, 76);
            this.btnDiscount.TabIndex = 7;
            this.btnDiscount.Text = "整单打折";
            this.btnDiscount.TextAlign = ContentAlignment.BottomCenter;
            this.btnDiscount.ViewWay = ImageView.WayView.Half;
            this.btnDiscount.Click += this.buttons_click;
            // 
            // btnMember
            // 
            this.btnMember.BorderLable = true;
            this.btnMember.BorderLableColor = Color.Silver;
            this.btnMember.Cursor = Cursors.Hand;
            this.btnMember.FlatStyle = FlatStyle.Flat;
            this.btnMember.Font = new Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.btnMember.FontColor = Color.Black;
            this.btnMember.ForColor = Color.White;
            this.btnMember.ForeColor = Color.FromArgb(100, 100, 100);
            this.btnMember.Location = new Point(160, 4);
            this.btnMember.LocationView = ImageView.LocationView.Center;
            this.btnMember.Margin = new Padding(4);
            this.btnMember.Name = "btnMember";
            this.btnMember.PaintImage = Resources.pay_member;
            this.btnMember.Radian = 12;
            this.btnMember.Size = new Size(70, 76);
            this.btnMember.TabIndex = 8;
            this.btnMember.Text = "会员";
            this.btnMember.TextAlign = ContentAlignment.BottomCenter;
            this.btnMember.ViewWay = ImageView.WayView.Half;
            this.btnMember.Click += this.buttons_click;
            // 
            // btnOdd
            // 
            this.btnOdd.BorderLable = true;
            this.btnOdd.BorderLableColor = Color.Silver;
            this.btnOdd.Cursor = Cursors.Hand;
            this.btnOdd.FlatStyle = FlatStyle.Flat;
            this.btnOdd.Font = new Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.btnOdd.FontColor = Color.Black;
            this.btnOdd.ForColor = Color.White;
            this.btnOdd.ForeColor = Color.FromArgb(100, 100, 100);
            this.btnOdd.Location = new Point(238, 4);
            this.btnOdd.LocationView = ImageView.LocationView.Center;
            this.btnOdd.Margin = new Padding(4);
            this.btnOdd.Name = "btnOdd";
            this.btnOdd.PaintImage = Resources.pay_package;
            this.btnOdd.Radian = 12;
            this.btnOdd.Size = new Size(70, 76);
            this.btnOdd.TabIndex = 8;
            this.btnOdd.Text = "抹零";
            this.btnOdd.TextAlign = ContentAlignment.BottomCenter;
            this.btnOdd.ViewWay = ImageView.WayView.Half;
            this.btnOdd.Click += this.buttons_click;
            // 
            // btnpromotion
            // 
            this.btnpromotion.BorderLable = true;
            this.btnpromotion.BorderLableColor = Color.Silver;
            this.btnpromotion.Cursor = Cursors.Hand;
            this.btnpromotion.FlatStyle = FlatStyle.Flat;
            this.btnpromotion.Font = new Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.btnpromotion.FontColor = Color.Black;
            this.btnpromotion.ForColor = Color.White;
            this.btnpromotion.ForeColor = Color.FromArgb(100, 100, 100);
            this.btnpromotion.Location = new Point(316, 4);
            this.btnpromotion.LocationView = ImageView.LocationView.Center;
            this.btnpromotion.Margin = new Padding(4);
            this.btnpromotion.Name = "btnpromotion";
            this.btnpromotion.PaintImage = Resources.promotionpay;
            this.btnpromotion.Radian = 12;
            this.btnpromotion.Size = new Size(70, 76);
            this.btnpromotion.TabIndex = 9;
            this.btnpromotion.Text = "促销活动";
            this.btnpromotion.TextAlign = ContentAlignment.BottomCenter;
            this.btnpromotion.ViewWay = ImageView.WayView.Half;
            this.btnpromotion.Click += this.buttons_click;
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderLableColor = Color.White;
            this.buttonEx1.FlatStyle = FlatStyle.Flat;
            this.buttonEx1.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            this.buttonEx1.FontColor = Color.Black;
            this.buttonEx1.ForColor = Color.White;
            this.buttonEx1.ForeColor = Color.FromArgb(100, 100, 100);
            this.buttonEx1.Image = Resources.pay_discount;
            this.buttonEx1.Location = new Point(102, 4);
            this.buttonEx1.Margin = new Padding(4);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Radian = 0;
            this.buttonEx1.Size = new Size(90, 85);
            this.buttonEx1.TabIndex = 7;
            this.buttonEx1.Text = "整单打折";
            this.buttonEx1.TextAlign = ContentAlignment.BottomCenter;
            this.buttonEx1.ViewWay = ImageView.WayView.Outer;
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderLableColor = Color.White;
            this.buttonEx2.FlatStyle = FlatStyle.Flat;
            this.buttonEx2.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            this.buttonEx2.FontColor = Color.Black;
            this.buttonEx2.ForColor = Color.White;
            this.buttonEx2.ForeColor = Color.FromArgb(100, 100, 100);
            this.buttonEx2.Image = Resources.pay_member;
            this.buttonEx2.Location = new Point(200, 4);
            this.buttonEx2.Margin = new Padding(4);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Radian = 0;
            this.buttonEx2.Size = new Size(90, 85);
            this.buttonEx2.TabIndex = 8;
            this.buttonEx2.Text = "会员";
            this.buttonEx2.TextAlign = ContentAlignment.BottomCenter;
            this.buttonEx2.ViewWay = ImageView.WayView.Outer;
            // 
            // DiscountPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerTop);
            this.Name = "DiscountPanel";
            this.Size = new Size(523, 116);
            this.bannerTop.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// bannerTop holds the title label docked at the top, and the fill-docked flow panel
        /// bannerWork lays out the five action buttons in the order they were added.
        /// </summary>
        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.FlowLayoutPanel bannerWork;
        private System.Windows.Forms.Label lblTitle;
        private RoundLabel btnReward;
        private RoundLabel btnMember;
        private RoundLabel btnDiscount;
        private RoundLabel buttonEx1;
        private RoundLabel buttonEx2;
        private RoundLabel btnOdd;
        private RoundLabel btnpromotion;
        #endregion

    }
}
