/*
 * Provides a quick retail price change screen. The user finds an item by item code (Enter in
 * txtItemNo) or by self-code (Enter in txtItemSubNo, with a picker dialog when several items share
 * it), which fills the read-only fields, then types a new price and confirms. btnOK_Click checks
 * the server connection, reloads the item, and validates the new price against the current and
 * minimum prices. It then asks the server-side branch price logic to change the price, and only on
 * success updates the local cashier item table. Errors that look like network failures switch the
 * connection to local mode.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 后台快速改价
    /// </summary>
    public class FrmChangeSalePrice : FrmChild
    {
        /// <summary>
        /// Shared by both lookup handlers and btnOK_Click, for reading item records and for
        /// updating the local item table.
        /// </summary>
        private EVMETOR.FOOD.Base.ItemBll itemBll = new EVMETOR.FOOD.Base.ItemBll();
        private IContainer components = null;
        private EVMETOR.Win.Controls.NumKeyBoard numKeyBoard1;
        private EVMETOR.Win.Controls.LabelEx lblItemNo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemNo;
        private EVMETOR.Win.Controls.LabelEx lblItemName;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemName;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemSize;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtUnitNo;
        private EVMETOR.Win.Controls.LabelEx lblItemSize;
        private EVMETOR.Win.Controls.LabelEx lblUnitNo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtOldSalePrice;
        private EVMETOR.Win.Controls.LabelEx lblOldSalePrice;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNewSalePrice;
        private EVMETOR.Win.Controls.LabelEx lblNewSalePrice;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemSubNo;
        private EVMETOR.Win.Controls.LabelEx lblItemSubNo;
        private EVMETOR.Win.Controls.LabelEx lblSaleMinPrice;


        public FrmChangeSalePrice()
        {
            InitializeComponent();
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Filled by PCBranchPriceBll.ChangeSalePrice when the request fails; its text decides
            // whether the failure is handled as a lost connection.
            string errInfo = string.Empty;
            string itemNo = this.txtItemNo.Text.Trim();          // 货号
            decimal oldPrice = SIString.TryDec(this.txtOldSalePrice.Text.Trim());       // 原零售价
            // Parsed before the empty check below, so an empty box is reported by that check and
            // not by the price comparisons.
            decimal newPrice = SIString.TryDec(this.txtNewSalePrice.Text.Trim());       // 新零售价
            // The old and minimum prices are taken again from the item record looked up below,
            // so they always belong to the item code being submitted.
            decimal minSalePrice = SIString.TryDec(this.lblSaleMinPrice.Text);       // 最低零售价

            // 在联网情况下
            if (GConn.IsConnectServer && !GConn.CheckDbConnect2())
            {
                // Only when online and the connection check fails: the form falls back to local
                // mode and closes without changing any price.
                MsgBox.Show("无法连接到服务器，网络异常，请检查后重试！");
                GConn.ChangeToLocal();
                Close();
                return;
            }

            // 货号不能为空
            if (string.IsNullOrEmpty(this.txtItemNo.Text.Trim()))
            {
                MsgBox.Show("请输入货号！");
                this.txtItemNo.Focus();
                return;
            }

            // 商品不存在
            t_rm_saleflow itemInfo = this.itemBll.GetItemInfo(GSale.StoreNo, itemNo, 0, GParam.IsShowItemFullName, GParam.ItemDisplayUnit);
            if (itemInfo == null)
            {
                MsgBox.Show(string.Format("货号[{0}]的商品不存在！", itemNo));
                this.txtItemNo.Focus();
                this.txtItemNo.SelectAll();
                return;
            }
            // Example: an item is bound at 5.00, then the code is retyped to another item priced
            // 6.00 without pressing Enter; oldPrice becomes 6.00 here, and 6.00 is what gets
            // compared and sent.
            oldPrice = SIString.TryDec(itemInfo.sale_price);
            minSalePrice = SIString.TryDec(itemInfo.sale_min_price);

            // 新零售价为空
            if (string.IsNullOrEmpty(this.txtNewSalePrice.Text.Trim()))
            {
                MsgBox.Show("请输入新零售价！");
                this.txtNewSalePrice.Focus();
                return;
            }

            // 新零售价=原零售价
            if (newPrice == oldPrice)
            {
                // Compared as decimals, so an old price of 5.00 and an entry of 5 count as equal
                // and the request is refused.
                MsgBox.Show("新零售价与原零售价相同，请重新输入！");
                this.txtNewSalePrice.Focus();
                this.txtNewSalePrice.SelectAll();
                return;
            }

            // 新零售价<最低零售价
            if (minSalePrice > 0 && newPrice < minSalePrice)
            {
                // A minimum price of 0 or below skips this check; with a minimum of 3.50, an entry
                // of 3.40 is rejected and 3.50 is accepted.
                MsgBox.Show("新零售价小于最低售价，请重新输入！");
                this.txtNewSalePrice.Focus();
                this.txtNewSalePrice.SelectAll();
                return;
            }

            // The server request runs first, and the local table is updated only after it reports
            // success, so a failed request leaves local prices untouched.
            EVMETOR.FOOD.BLL.PCBranchPriceBll branchPriceBll = new EVMETOR.FOOD.BLL.PCBranchPriceBll();

            // 向服务器发起改价请求：减库存、修改售价、日志
            if (branchPriceBll.ChangeSalePrice(itemNo, AppInfo.BranchNo, GOper.OperId, oldPrice, newPrice, ref errInfo))
            {
                // 更新收银商品表
                this.itemBll.ChangeSalePrice(GSale.PosId, itemNo, newPrice, GSale.BranchNo);

                MsgBox.Show("调价成功！");
            }
            else
            {
                // Error text that mentions the server, in Chinese or in English in any letter
                // case, is treated as lost connectivity and switches to local mode; any other
                // failure only reports that the change failed.
                if (errInfo.Contains("服务器") || errInfo.ToLower().Contains("the server"))
                {
                    MsgBox.Show("无法连接到服务器，网络异常，请检查后重试！");
                    GConn.ChangeToLocal();
                }
                else
                {
                    MsgBox.Show("调价失败！");
                }
            }

            // Set on every path that gets this far, success or failure; the early returns above
            // leave it unchanged.
            this._isCancel = false;

            this.Close();
        }

        /// <summary>
        /// 货号
        /// </summary>
        private void txtItemNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string itemNo = SIString.TryStr(this.txtItemNo.Text.Trim());

                if (string.IsNullOrEmpty(itemNo))
                {
                    MsgBox.Show("请输入货号！");
                    return;
                }

                // Enter in the item code box runs the same lookup that the self-code search uses
                // once it has an item code.
                this.BindItemByItemNo(itemNo);
            }
        }

        /// <summary>
        /// 绑定商品信息
        /// </summary>
        /// <param name="itemNo"></param>
        private void BindItemByItemNo(string itemNo)
        {
            t_rm_saleflow flowInfo = null;

            // On a miss, the fields filled for an earlier item are not cleared; only focus returns
            // to the item code box.
            flowInfo = itemBll.GetItemInfo(GSale.StoreNo, itemNo, 0, GParam.IsShowItemFullName, GParam.ItemDisplayUnit);

            if (flowInfo == null)
            {
                MsgBox.Show(string.Format("货号[{0}]的商品不存在！", itemNo));
                this.txtItemNo.Focus();
                this.txtItemNo.SelectAll();
                return;
            }

            // Writes the code back, so an item found through the self-code search also shows its
            // item code.
            this.txtItemNo.Text = itemNo;
            this.txtItemSubNo.Text = SIString.TryStr(flowInfo.item_subno);            // 自编码
            this.txtItemName.Text = SIString.TryStr(flowInfo.item_name);                // 名称
            this.txtUnitNo.Text = SIString.TryStr(flowInfo.unit_no);               // 单位
            this.txtItemSize.Text = SIString.TryStr(flowInfo.item_size);               // 规格
            this.txtOldSalePrice.Text = SIString.TryDec(flowInfo.sale_price).ToString("0.00");           // 原零售价
            // The minimum price goes into the hidden label with default formatting, while the old
            // price is shown to two decimals.
            this.lblSaleMinPrice.Text = SIString.TryDec(flowInfo.sale_min_price).ToString();           // 最低售价

            // Focus moves to the new price with its text selected, so typing replaces any earlier
            // entry.
            this.txtNewSalePrice.SelectAll();
            this.txtNewSalePrice.Focus();
        }

        /// <summary>
        /// 自编码
        /// </summary>
        private void txtItemSubNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string itemSubNo = SIString.TryStr(this.txtItemSubNo.Text.Trim());

                if (string.IsNullOrEmpty(itemSubNo))
                {
                    MsgBox.Show("请输入自编码！");
                    return;
                }

                // Can return several rows, because one self-code can match more than one item;
                // that case is handled below.
                DataTable dtItem = this.itemBll.GetItemByItemSubNo(itemSubNo);

                // 自编码不存在
                if (dtItem == null || dtItem.Rows.Count == 0)
                {
                    MsgBox.Show(string.Format("自编码[{0}]的商品不存在！", itemSubNo));
                    this.txtItemSubNo.Focus();
                    this.txtItemSubNo.SelectAll();
                    return;
                }

                // 自编码存在多条记录
                if (dtItem.Rows.Count > 1)
                {
                    // Several matches open FrmQueryItem for this self-code; if the dialog yields
                    // no item code, nothing is bound.
                    FrmQueryItem frmQuery = new FrmQueryItem(itemSubNo);
                    frmQuery.ShowDialog();

                    string RetItemNo = SIString.TryStr(frmQuery.RetItemNo).Trim();
                    // Disposed only after RetItemNo has been read from it.
                    frmQuery.Dispose();

                    if (!string.IsNullOrEmpty(RetItemNo))
                    {
                        this.BindItemByItemNo(RetItemNo);
                    }
                }
                else
                {
                    // A single match is bound directly through its item_no column.
                    string itemNo = dtItem.Rows[0]["item_no"].ToString().Trim();

                    if (!string.IsNullOrEmpty(itemNo))
                    {
                        this.BindItemByItemNo(itemNo);
                    }
                }
            }
        }

        private void FrmChangeSalePrice_Activated(object sender, EventArgs e)
        {
            // Puts the cursor in the item code box each time the form becomes active.
            this.txtItemNo.Focus();
        }


        #region
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Only the item code, self-code and new price boxes accept input; the name, unit, size and
        /// old price boxes are disabled. lblSaleMinPrice is invisible and only stores the minimum
        /// price for later checks. The new price box uses the Amt text type.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChangeSalePrice));
            this.numKeyBoard1 = new EVMETOR.Win.Controls.NumKeyBoard();
            this.lblItemNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtItemNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblItemName = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtItemName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtItemSize = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtUnitNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblItemSize = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblUnitNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtOldSalePrice = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblOldSalePrice = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtNewSalePrice = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblNewSalePrice = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtItemSubNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblItemSubNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblSaleMinPrice = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Text = "快速调价";
            this.lbTitle.Size = new System.Drawing.Size(632, 35);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(327, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(227, 15);
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.lblSaleMinPrice);
            this.plBottom.Location = new System.Drawing.Point(0, 211);
            this.plBottom.Size = new System.Drawing.Size(632, 50);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.lblSaleMinPrice, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.txtItemSize);
            this.plMain.Controls.Add(this.txtNewSalePrice);
            this.plMain.Controls.Add(this.txtOldSalePrice);
            this.plMain.Controls.Add(this.txtUnitNo);
            this.plMain.Controls.Add(this.txtItemName);
            this.plMain.Controls.Add(this.lblItemSize);
            this.plMain.Controls.Add(this.lblNewSalePrice);
            this.plMain.Controls.Add(this.lblOldSalePrice);
            this.plMain.Controls.Add(this.lblUnitNo);
            this.plMain.Controls.Add(this.lblItemName);
            this.plMain.Controls.Add(this.txtItemSubNo);
            this.plMain.Controls.Add(this.txtItemNo);
            this.plMain.Controls.Add(this.lblItemSubNo);
            this.plMain.Controls.Add(this.lblItemNo);
            this.plMain.Controls.Add(this.numKeyBoard1);
            this.plMain.Size = new System.Drawing.Size(632, 176);
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.IsSendEnter = true;
            this.numKeyBoard1.IsSendEsc = true;
            this.numKeyBoard1.Location = new System.Drawing.Point(308, 6);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 10;
            // 
            // lblItemNo
            // 
            this.lblItemNo.AutoSize = true;
            this.lblItemNo.BackColor = System.Drawing.Color.Transparent;
            this.lblItemNo.Location = new System.Drawing.Point(33, 19);
            this.lblItemNo.Name = "lblItemNo";
            this.lblItemNo.Size = new System.Drawing.Size(35, 12);
            this.lblItemNo.TabIndex = 11;
            this.lblItemNo.Text = "货号:";
            this.lblItemNo.UserProperty = "";
            // 
            // txtItemNo
            // 
            this.txtItemNo.Location = new System.Drawing.Point(74, 16);
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.Size = new System.Drawing.Size(228, 21);
            this.txtItemNo.TabIndex = 1;
            this.txtItemNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemNo_KeyDown);
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.BackColor = System.Drawing.Color.Transparent;
            this.lblItemName.Location = new System.Drawing.Point(33, 79);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(35, 12);
            this.lblItemName.TabIndex = 13;
            this.lblItemName.Text = "品名:";
            this.lblItemName.UserProperty = "";
            // 
            // txtItemName
            // 
            this.txtItemName.Enabled = false;
            this.txtItemName.Location = new System.Drawing.Point(74, 76);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(228, 21);
            this.txtItemName.TabIndex = 3;
            // 
            // txtItemSize
            // 
            this.txtItemSize.Enabled = false;
            this.txtItemSize.Location = new System.Drawing.Point(232, 108);
            this.txtItemSize.Name = "txtItemSize";
            this.txtItemSize.Size = new System.Drawing.Size(70, 21);
            this.txtItemSize.TabIndex = 5;
            // 
            // txtUnitNo
            // 
            this.txtUnitNo.Enabled = false;
            this.txtUnitNo.Location = new System.Drawing.Point(74, 108);
            this.txtUnitNo.Name = "txtUnitNo";
            this.txtUnitNo.Size = new System.Drawing.Size(70, 21);
            this.txtUnitNo.TabIndex = 4;
            // 
            // lblItemSize
            // 
            this.lblItemSize.AutoSize = true;
            this.lblItemSize.BackColor = System.Drawing.Color.Transparent;
            this.lblItemSize.Location = new System.Drawing.Point(191, 111);
            this.lblItemSize.Name = "lblItemSize";
            this.lblItemSize.Size = new System.Drawing.Size(35, 12);
            this.lblItemSize.TabIndex = 13;
            this.lblItemSize.Text = "规格:";
            this.lblItemSize.UserProperty = "";
            // 
            // lblUnitNo
            // 
            this.lblUnitNo.AutoSize = true;
            this.lblUnitNo.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitNo.Location = new System.Drawing.Point(33, 111);
            this.lblUnitNo.Name = "lblUnitNo";
            this.lblUnitNo.Size = new System.Drawing.Size(35, 12);
            this.lblUnitNo.TabIndex = 13;
            this.lblUnitNo.Text = "单位:";
            this.lblUnitNo.UserProperty = "";
            // 
            // txtOldSalePrice
            // 
            this.txtOldSalePrice.Enabled = false;
            this.txtOldSalePrice.Location = new System.Drawing.Point(74, 141);
            this.txtOldSalePrice.Name = "txtOldSalePrice";
            this.txtOldSalePrice.Size = new System.Drawing.Size(70, 21);
            this.txtOldSalePrice.TabIndex = 6;
            // 
            // lblOldSalePrice
            // 
            this.lblOldSalePrice.AutoSize = true;
            this.lblOldSalePrice.BackColor = System.Drawing.Color.Transparent;
            this.lblOldSalePrice.Location = new System.Drawing.Point(9, 144);
            this.lblOldSalePrice.Name = "lblOldSalePrice";
            this.lblOldSalePrice.Size = new System.Drawing.Size(59, 12);
            this.lblOldSalePrice.TabIndex = 13;
            this.lblOldSalePrice.Text = "原零售价:";
            this.lblOldSalePrice.UserProperty = "";
            // 
            // txtNewSalePrice
            // 
            this.txtNewSalePrice.Location = new System.Drawing.Point(232, 141);
            this.txtNewSalePrice.Name = "txtNewSalePrice";
            this.txtNewSalePrice.Size = new System.Drawing.Size(70, 21);
            this.txtNewSalePrice.TabIndex = 7;
            this.txtNewSalePrice.TextType = EVMETOR.Renbenor.ExControls.TextBoxEx.TextBoxExType.Amt;
            // 
            // lblNewSalePrice
            // 
            this.lblNewSalePrice.AutoSize = true;
            this.lblNewSalePrice.BackColor = System.Drawing.Color.Transparent;
            this.lblNewSalePrice.Location = new System.Drawing.Point(167, 144);
            this.lblNewSalePrice.Name = "lblNewSalePrice";
            this.lblNewSalePrice.Size = new System.Drawing.Size(59, 12);
            this.lblNewSalePrice.TabIndex = 13;
            this.lblNewSalePrice.Text = "现零售价:";
            this.lblNewSalePrice.UserProperty = "";
            // 
            // txtItemSubNo
            // 
            this.txtItemSubNo.Location = new System.Drawing.Point(74, 46);
            this.txtItemSubNo.Name = "txtItemSubNo";
            this.txtItemSubNo.Size = new System.Drawing.Size(228, 21);
            this.txtItemSubNo.TabIndex = 2;
            this.txtItemSubNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemSubNo_KeyDown);
            // 
            // lblItemSubNo
            // 
            this.lblItemSubNo.AutoSize = true;
            this.lblItemSubNo.BackColor = System.Drawing.Color.Transparent;
            this.lblItemSubNo.Location = new System.Drawing.Point(21, 49);
            this.lblItemSubNo.Name = "lblItemSubNo";
            this.lblItemSubNo.Size = new System.Drawing.Size(47, 12);
            this.lblItemSubNo.TabIndex = 11;
            this.lblItemSubNo.Text = "自编码:";
            this.lblItemSubNo.UserProperty = "";
            // 
            // lblSaleMinPrice
            // 
            this.lblSaleMinPrice.AutoSize = true;
            this.lblSaleMinPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblSaleMinPrice.Location = new System.Drawing.Point(546, 15);
            this.lblSaleMinPrice.Name = "lblSaleMinPrice";
            this.lblSaleMinPrice.Size = new System.Drawing.Size(53, 12);
            this.lblSaleMinPrice.TabIndex = 3;
            this.lblSaleMinPrice.Text = "最低售价";
            this.lblSaleMinPrice.UserProperty = "";
            this.lblSaleMinPrice.Visible = false;
            // 
            // FrmChangeSalePrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 261);
            this.Name = "FrmChangeSalePrice";
            this.Text = "FrmChangeSalePrice";
            this.Activated += new System.EventHandler(this.FrmChangeSalePrice_Activated);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
