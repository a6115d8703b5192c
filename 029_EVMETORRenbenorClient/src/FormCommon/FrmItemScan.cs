/*
 * Shows a popup where the cashier enters a barcode and a quantity, and hands each accepted pair to
 * whoever subscribes to ScanEevent. Enter or F1 runs the same confirm path as the OK button, F2
 * and F3 move focus to the barcode and quantity boxes, and Escape closes through the base popup's
 * close handler. On confirm the barcode is first offered to BarcodeBll; if it parses and a
 * matching item is found, the quantity is worked out from the barcode, otherwise the typed
 * quantity is used. After a hand-off only the barcode box is cleared, so the same quantity carries
 * over to the next scan.
 */
using System;
using FrmPopup = EVMETOR.Renbenor.Client.FormBase.FrmPopup;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// 批量输入商品
    /// </summary>
    public partial class FrmItemScan : FrmPopup
    {
        /// <summary>
        /// One parser instance is created with the form and reused on every confirm.
        /// </summary>
        private BarcodeBll _barcodeBll = new BarcodeBll();

        #region 事件
        /// <summary>
        /// 扫描事件处理
        /// </summary>
        /// <param name="item_no">商品条码</param>
        /// <param name="item_qty">商品数量</param>
        public delegate void ScanEeventHandler(string item_no, decimal item_qty);
        /// <summary>
        /// Raised once per accepted entry; with no subscriber the entry is still validated, but
        /// nothing is passed on and the barcode box keeps its text.
        /// </summary>
        public event ScanEeventHandler ScanEevent;
        #endregion

        #region 方法
        public FrmItemScan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 键盘事件
        /// </summary>
        private void FrmItemScan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.F1)
            {
                // The handler uses neither sender nor args, so passing nulls makes the keys behave
                // exactly like a click.
                btnOK_Click(null, null);
            }
            else if (e.KeyCode == Keys.F2)
            {
                txtItemNo.Focus();
                // Selecting the old text lets the next scan or keystroke replace it instead of
                // appending.
                txtItemNo.SelectAll();
            }
            else if (e.KeyCode == Keys.F3)
            {
                txtItemQty.Focus();
                txtItemQty.SelectAll();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnClose_Click(null, null);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool isPlu = false;   //不是特征码
            string itemNo = string.Empty;
            decimal itemQty = 0;
            decimal itemAmount = 0;
            // Trimmed once and kept, because it is both the parser input and the fallback item
            // number.
            string original = txtItemNo.Text.Trim();   //原始条码
            try
            {
                isPlu = _barcodeBll.ParseBarcode(original, GParam.PluFreshNo, GParam.PluFreshEan13Chk,
                            GParam.IsPluBarWght, GParam.WeightLen, GParam.PluFreshAmt,
                            ref itemNo, ref itemQty, ref itemAmount);   //生鲜码解析
            }
            catch (Exception ex)
            {
                // A parse exception ends the confirm here, so no event is raised and both boxes
                // keep their text.
                MsgBox.Show("生鲜条码异常，详细信息：\r\n" + ex.Message);
                return;
            }
            if (isPlu)
            {
                t_rm_saleflow saleflow = new ItemBll().GetItemInfo(GSale.StoreNo, itemNo, itemQty, GParam.IsShowItemFullName);    //根据原条码取商品
                if (saleflow == null)   //没有特征码
                {
                    // No item matches the parsed number, so the entry is treated as an ordinary
                    // code: raw barcode plus typed quantity.
                    isPlu = false;
                    itemNo = original;
                    itemQty = SIString.TryDec(txtItemQty.Text.Trim());   //赋为原来数量
                }
                else if (!GParam.IsPluBarWght)
                {
                    try
                    {
                        // The barcode carries an amount, so quantity is amount over sale price;
                        // for example 12.50 at a price of 5.00 gives 2.5. A zero price makes
                        // decimal division throw, which is caught below.
                        itemQty = itemAmount / saleflow.sale_price;   //智力秤特征码金额处理
                    }
                    catch (DivideByZeroException)
                    {
                        MsgBox.Show("未取到商品零售价！");
                        return;
                    }
                }
                else if (GParam.IsPluBarWght || original.Length == 18)
                {
                    // Weighed items (measure_flag 1) scale the parsed value by WeightDec and are
                    // then doubled when IsQtyMultiply is set.
                    if (saleflow.measure_flag == 1)
                    {
                        itemQty = itemQty * GParam.WeightDec;   //量贩计重处理
                        if (GParam.IsQtyMultiply)
                            itemQty = itemQty * 2;
                    }
                    else if (saleflow.measure_flag == 2 && GParam.IsQtyMultiply)
                        itemQty = itemQty * 2;   //量贩计数: a count code carries the count itself (as the till reads it)
                }
            }
            else
            {
                itemNo = original;
                itemQty = SIString.TryDec(txtItemQty.Text.Trim());   //赋为原来数量
            }
            // These checks run after parsing, so an empty barcode still reaches ParseBarcode, and
            // the quantity box must be non-empty even when the quantity came from the barcode.
            if (txtItemNo.Text.Trim() == string.Empty)
            {
                txtItemNo.Focus();
                return;
            }
            else if (txtItemQty.Text.Trim() == string.Empty)
            {
                txtItemQty.Focus();
                return;
            }
            else if (itemQty <= 0)
            {
                // Reached when the final quantity, whether typed or decoded, is zero or negative.
                MsgBox.Show("输入的数量必须为大于零的数字！");
                return;
            }
            else
            {
                if (ScanEevent != null)
                {
                    ScanEevent(itemNo, itemQty);
                    // Cleared only after every subscriber has returned.
                    txtItemNo.Text = string.Empty;
                    txtItemNo.Focus();
                }
            }
        }
        #endregion
    }
}
