/*
 * Lets the user choose which fields a printed receipt shows and how wide its columns are, using
 * the check boxes and number pickers built in the designer partial. One shared handler for
 * check-box events ties category printing to category subtotals. The reset button restores
 * defaults in three steps. It asks the host for printer size and content font through GetConfig,
 * applies a common set of check states, then runs a size-specific routine that may untick columns
 * and sets the four column widths for that font.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartLog;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket
{
    public partial class FrmSet_PrintTicket_Detail_New : UserControl
    {
        private FrmSet_PrintTicket mainForm;
        /// <summary>
        /// Supplied by the owner. If it is left null, a reset reuses the printer size and font
        /// already held in the fields, which start as "80mm" and "小".
        /// </summary>
        public GetConfigDelegate GetConfig;

        public FrmSet_PrintTicket_Detail_New(FrmSet_PrintTicket _mainForm)
        {
            this.mainForm = _mainForm;
            InitializeComponent();
        }
        /// <summary>
        /// Dispatches on the sender's Name, so renaming a control in the designer makes its case
        /// stop matching. Only category printing has a case; every other sender falls through with
        /// no effect.
        /// </summary>
        private void checkbox_checkedchanged(object sender, EventArgs e)
        {
            string controlName = (sender as Control).Name;
            switch (controlName)
            {
                case "ckbReceiptCategory":
                    {
                        // Category subtotal can only be toggled while category printing is ticked.
                        // When ResetDefaultCheck ticks category printing and that changes its
                        // state, this event re-enables the subtotal box.
                        ckbReceiptCategorySum.Enabled = ckbReceiptCategory.Checked;
                    }
                    break;
            }

        }
        private void buttons_click(object sender, EventArgs e)
        {
            // Logged before dispatch, so a click is recorded even when no case matches the button.
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text), GLogEnum.Info);
            string btnName = (sender as Control).Name;
            switch (btnName)
            {
                case "btnResetDefaultValue":
                    ResetDefaultValue();
                    break;
            }
        }

        /// <summary>
        /// 默认值
        /// </summary>
        private void ResetDefaultValue() {
            // 查询出当前小票配置
            if (GetConfig != null)
            {
                // The out parameters replace both fields on each call, so the switch below uses
                // the host's current values rather than older ones.
                GetConfig(out m_printerSize, out m_contentFont);
            }
            // Must run before the size routine. The 58mm and 80mm(小) routines untick price columns
            // that this step has just ticked, so reversing the order would leave those columns
            // ticked.
            ResetDefaultCheck();
            switch (m_printerSize)
            {
                //58mm小票
                case "58mm":
                    ResetDefaultValue58();
                    break;
                case "76mm":
                    ResetDefaultValue76();
                    break;
                case "80mm(小)":
                    ResetDefaultValuesmall80();
                    break;
                case "80mm":
                // Any unrecognised size, including null, uses the 80mm defaults.
                default:
                    ResetDefaultValue80();
                    break;
            }
        }

            /// <summary>
            /// 默认选中
            /// </summary>
        private void ResetDefaultCheck()
        {
            //数量
            ckbReceiptQty.Checked = true;
            //售价
            ckbReceiptSalePrice.Checked = true;
            ckbReceiptPrintAmount.Checked = false;
            //价
            ckbReceiptCnt.Checked = true;
            ckbReceiptSaleAmount.Checked = true;
            //折扣金额
            ckbReceiptTotalSpecialAmount.Checked = true;
            //会员信息
            ckbMemberCode.Checked = true;
            //流水号打印
            ckbOrderNo.Checked = true;
            //分类打印
            ckbReceiptCategory.Checked = true;

            ckbDiscount.Checked = true;

            ckbItemUnit.Checked = true;

            // Set after category printing is ticked, so the subtotal box ends up enabled but
            // unchecked.
            ckbReceiptCategorySum.Checked = false;

            // This common step does not touch ckbReceiptItemName, ckbOdd, ckbItemMark or
            // ckbReturn, so they keep whatever state they had before the reset.
            ckbAmountdue.Checked = true;
        }
        /// <summary>
        /// 58mm小票
        /// </summary>
        private void ResetDefaultValue58()
        {
            //价
            ckbReceiptCnt.Checked = false;
            //单价
            ckbReceiptSalePrice.Checked = false;

            // Medium and large fonts share one set of widths, while small and any unknown font use
            // the other. For example, 58mm with "大" gives a name width of 14 and 8 for each of the
            // three other columns.
            switch (m_contentFont)
            {
                case "中":
                case "大":
                    //名称
                    nudReceiptItemName.Value = 14;
                    //数量
                    nudReceiptQty.Value = 8;
                    //售价
                    nudReceiptSalePrice.Value = 8;
                    //价格
                    nudReceiptCnt.Value = 8;
                    break;
                case "小":
                default:
                    //名称
                    nudReceiptItemName.Value = 18;
                    //数量
                    nudReceiptQty.Value = 6;
                    //售价
                    nudReceiptSalePrice.Value = 6;
                    //价格
                    nudReceiptCnt.Value = 6;
                    break;
            }
        }

        /// <summary>
        /// 76mm小票
        /// </summary>
        private void ResetDefaultValue76()
        {
            // Widths follow the 58mm pattern except that the small-font name column is 19, and no
            // column is unticked here.
            switch (m_contentFont)
            {
                case "中":
                case "大":
                    //名称
                    nudReceiptItemName.Value = 14;
                    //数量
                    nudReceiptQty.Value = 8;
                    //售价
                    nudReceiptSalePrice.Value = 8;
                    //价格
                    nudReceiptCnt.Value = 8;
                    break;
                case "小":
                default:
                    //名称
                    nudReceiptItemName.Value = 19;
                    //数量
                    nudReceiptQty.Value = 6;
                    //售价
                    nudReceiptSalePrice.Value = 6;
                    //价格
                    nudReceiptCnt.Value = 6;
                    break;
            }
        }
        /// <summary>
        /// 80mm大 中 小
        /// </summary>
        private void ResetDefaultValue80()
        {
            // Unlike the other sizes, large font gets a narrower name column (13) than medium
            // (14). If GetConfig is null the fields keep "80mm" and "小", which gives a name width
            // of 21 and 6 for the other columns.
            switch (m_contentFont)
            {
                //中
                case "中":
                    //名称
                    nudReceiptItemName.Value = 14;
                    //数量
                    nudReceiptQty.Value = 8;
                    //售价
                    nudReceiptSalePrice.Value = 8;
                    //价格
                    nudReceiptCnt.Value = 8;
                    break;
                //大
                case "大":
                    //名称
                    nudReceiptItemName.Value = 13;
                    //数量
                    nudReceiptQty.Value = 8;
                    //售价
                    nudReceiptSalePrice.Value = 8;
                    //价格
                    nudReceiptCnt.Value = 8;
                    break;
                //小
                case "小":
                default:
                    //名称
                    nudReceiptItemName.Value = 21;
                    //数量
                    nudReceiptQty.Value = 6;
                    //售价
                    nudReceiptSalePrice.Value = 6;
                    //价格
                    nudReceiptCnt.Value = 6;
                    break;

            }
        }
        /// <summary>
        /// 80mm(小票)小
        /// </summary>
        private void ResetDefaultValuesmall80()
        {
            //价
            ckbReceiptCnt.Checked = false;
            // Widths are 16 for the name and 8 for the others with medium or large font, and 22
            // and 6 with small. The width for the unticked price column is still set, so it
            // applies if the user ticks it again.
            switch (m_contentFont)
            {
                case "中":
                case "大":
                    //名称
                    nudReceiptItemName.Value = 16;
                    //数量
                    nudReceiptQty.Value = 8;
                    //售价
                    nudReceiptSalePrice.Value = 8;
                    //价格
                    nudReceiptCnt.Value = 8;
                    break;
                case "小":
                default:
                    //名称
                    nudReceiptItemName.Value = 22;
                    //数量
                    nudReceiptQty.Value = 6;
                    //售价
                    nudReceiptSalePrice.Value = 6;
                    //价格
                    nudReceiptCnt.Value = 6;
                    break;

            }
        }
    }
}
