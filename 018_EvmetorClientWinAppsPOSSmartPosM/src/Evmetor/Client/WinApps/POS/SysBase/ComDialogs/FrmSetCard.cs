/*
 * A modal dialog collects a card number and a consumer count through two numeric text boxes and an
 * on-screen numeric keypad. The keypad's "enter" key and the Enter key both run Confirm, which
 * closes the dialog with OK only when SetCardTool accepts the card number against SaleOrderData.
 * An empty card number skips that check. Escape or the keypad's "cancel" key closes the dialog
 * with Cancel. Callers read CardNo, ConsumerCount and SaleOrderData afterwards; SaleOrderData is a
 * new empty order unless the caller assigns one before showing the dialog.
 */
using System;
using System.Windows.Forms;

using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.KeyBoard;

using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Com;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;

using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SetCard;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 输入牌号、人数
    /// </summary>
    public partial class FrmSetCard : FlatDialogBase
    {
        #region 属性
        /// <summary>
        /// This order is passed to the card-number check, and MergeItems appends its ItemList to
        /// another order.
        /// </summary>
        private SaleOrderData m_saleOrderData = new SaleOrderData();
        /// <summary>
        /// Only MergeItems uses this proxy, to save a merged order.
        /// </summary>
        private SaleOrderProxy m_orderProxy = new SaleOrderProxy();

        /// <summary>
        /// 牌号
        /// </summary>
        public string CardNo { get => txtCardNo.Text.Trim(); set => txtCardNo.Text = value.Trim(); }
        /// <summary>
        /// 客户数量
        /// </summary>
        public int ConsumerCount 
        {
            // Blank or whitespace text gives 0, and " 12 " gives 12. The designer limits this box
            // to numbers from 0 to 999, so int.Parse sees only digits in range; any other text
            // would make it throw.
            get { if (!string.IsNullOrEmpty(txtConsumerCount.Text.Trim())) return int.Parse(txtConsumerCount.Text.Trim()); return 0; }
            set { txtConsumerCount.Text = value.ToString(); }
        }
        /// <summary>
        /// 结果订单
        /// </summary>
        public SaleOrderData SaleOrderData { get => m_saleOrderData; set => m_saleOrderData = value; }
        #endregion 属性
        
        #region 构造

        /// <summary>
        /// 构造。
        /// </summary>
        public FrmSetCard()
        {
            this.InitializeComponent();
        }
        #endregion 构造

        #region 响应查询结果窗体事件

        /// <summary>
        /// 窗口激活事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {

        }

        /// <summary>
        /// InitFace runs after base.OnLoad, so the keypad hook is in place before the user can
        /// press a key. Enter is not sent on as Tab in either box, so ProcessCmdKey receives it and
        /// confirms instead of moving focus.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 初始界面
            this.InitFace();
            this.txtCardNo.TextBox.IsSendTabWhenEnter = false;
            this.txtConsumerCount.TextBox.IsSendTabWhenEnter = false;
        }

        #region 底层系统键盘、笔记本键盘有效

        /// <summary>
        /// 窗体键盘操作。
        /// </summary>
        /// <param name="_keyboard">键盘</param>
        /// <param name="_key">按键</param>
        /// <param name="_keyCode">按键码</param>
        private bool keyBoard_keyPress(KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]键盘[{1}]", nameof(FrmSetCard), _keyCode));
            bool blFlag = false;

            // Only "enter" and "cancel" return true; every other key code returns false and is
            // left to the keypad.
            switch (_keyCode)
            {
                case "enter":
                    blFlag = true;
                    this.Confirm();
                    break;
                case "cancel":
                    blFlag = true;
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }

            return blFlag;
        }
        #endregion 底层系统键盘、笔记本键盘有效
        #region 按键响应事件
        private void buttons_click(object sender, MouseEventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", nameof(FrmSetCard), (sender as Control).Name, (sender as Control).Text));
            // The click is routed by control name; "btnCancel" is matched but does nothing here.
            switch ((sender as Control).Name)
            {
                case "btnConfirm":
                    this.Confirm();
                    break;
                case "btnCancel":
                    break;
            }
        }
        #endregion 按键响应事件

        #region 底层系统键盘、笔记本键盘有效

        /// <summary>
        /// 处理键盘消息
        /// </summary>
        /// <param name="_msg"></param>
        /// <param name="_keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message _msg, Keys _keyData)
        {
            IntPtr hDC = WinApi.GetWindowDC(_msg.HWnd);
            WinApi.ReleaseDC(_msg.HWnd, hDC);

            bool blFlag = false;

            // Enter runs Confirm, which may leave the dialog open when validation fails. Escape
            // always sets Cancel, which closes the modal dialog.
            switch (_keyData)
            {
                case Keys.Enter:
                    this.Confirm();
                    blFlag = true;
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    blFlag = true;
                    break;
            }

            return blFlag;
        }
        #endregion 底层系统键盘、笔记本键盘有效

        #endregion 响应查询结果窗体事件

        #region 初始界面
        /// <summary>
        /// 初始界面
        /// </summary>
        private void InitFace()
        {
            // 设置键盘
            SysUIAssistor.SetKeyboardStyle(this.keyBoard, false);
            // Assigning the handler replaces any BeforeKeyPress handler set earlier rather than
            // adding to it.
            this.keyBoard.BeforeKeyPress = keyBoard_keyPress;
        }
        #endregion 初始界面

        #region 事件响应
        #region 确定退出
        /// <summary>
        /// 确定退出
        /// </summary>
        private void Confirm()
        {
            // When validation fails, DialogResult is left unchanged and the dialog stays open for
            // another entry.
            if (!this.ValidateData())
                return;
            this.DialogResult = DialogResult.OK;
        }
        #endregion 确定退出

        #region 更新订单
        /// <summary>
        /// 合并订单
        /// </summary>
        /// <param name="_orderData"></param>
        /// <returns></returns>
        private bool MergeItems(SaleOrderData _orderData)
        {
            // The items are appended to the caller's order before Update runs. If the update
            // reports an ErrMessage, the method returns false, but the appended items stay in that
            // object.
            if (_orderData == null) return false;
            _orderData.ItemList.AddRange(this.SaleOrderData.ItemList);
            var ret = m_orderProxy.Update(_orderData);
            if (!string.IsNullOrEmpty(ret.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("更新订单异常", ret.ErrMessage);
                return false;
            }
            return true;
        }
        #endregion 更新订单
        #region 验证数据
        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            // An empty card number is accepted without a lookup, so the dialog can close with only
            // a consumer count.
            if (string.IsNullOrEmpty(this.txtCardNo.Text.Trim())) return true;
            return this.IsAvailableCardNo(this.SaleOrderData, this.txtCardNo.Text.Trim());
        }
        #endregion 验证数据
        #endregion 事件响应

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus is set in OnShown, after the form is visible, so typing goes to the
            // card-number box first.
            this.txtCardNo.Focus();
        }

        private bool IsAvailableCardNo(SaleOrderData _order, string _cardNo)
        {
            // The check always runs against the current SaleOrderData, the default empty order or
            // the one the caller assigned.
            return SetCardTool.IsAvailableCardNo(_order, _cardNo);
        }
    }
}
