/*
 * Shows a pay-screen block with two toggle tiles: one prints a pre-checkout bill and one sets the
 * order's packaging flag. InitFace sets up the CheckBoxListEx: bound member names, tile size, the
 * click handler, the content callback and three drawn parts per tile. InitData/ShowData then build
 * the two items from the current order and size the panel to fit them. Clicking the print tile
 * prints a receipt and moves the order to PrePay. The packaging tile does nothing on click; its
 * checked state is copied into SaleOrder.IsPackage each time GetItemContent_ckList is asked for
 * that tile's check mark.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Payment.Main.Child
{
    public class OtherPanel : UserControl
    {
        /// <summary>
        /// Owning payment form; supplies Bean.SaleOrder, processor, paySummary and the
        /// IsPrintedBill flag used below.
        /// </summary>
        FrmPay mainForm;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.Label 支付方式;
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx ckList;

        public OtherPanel(FrmPay _mainForm)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Only the PrintBill tile triggers an action here; for any tile the item is then refreshed
        /// and focus goes back to the payment summary.
        /// </summary>
        private void ckList_itemChick(object sender, EventArgs e)
        {
            CheckBoxEx CheckBoxItem = sender as CheckBoxEx;
            // Assumes the sender is a CheckBoxEx whose Data is a SelectItemData; any other sender
            // or data makes this line throw.
            string Value = (CheckBoxItem.Data as SelectItemData).Value;
            if (Value == "PrintBill")
            {//预结打印
                this.PrintBill();
            }
            CheckBoxItem.Refresh();
            mainForm.paySummary.SetFocus();
        }



        public void InitData()
        {
            this.ShowData();
        }



        /// <summary>
        /// PrintBill always starts unchecked, while IsPackage mirrors the order; "1"/"0" match the
        /// StatusTrueValue/StatusFalseValue set in InitFace.
        /// </summary>
        public void ShowData()
        {
            List<SelectItemData> list = new List<SelectItemData>();
            SelectItemData item = new SelectItemData()
            {
                Text = "预结账单",
                Value = "PrintBill",
                Checked = "0",
            };
            list.Add(item);
            item = new SelectItemData()
            {
                Text = "需要打包",
                Value = "IsPackage",
                Checked = mainForm.Bean.SaleOrder.IsPackage ? "1" : "0",
            };
            list.Add(item);
            this.ckList.DataSource = list;
            this.ckList.Create();
            // Example: with a 30-pixel banner and an auto height of 90, the panel becomes 30 + 90
            // + 10 = 130 pixels tall.
            this.Height = this.bannerTop.Height + this.ckList.GetAutoHeight() + 10;
            SetEnabled();
        }


        /// <summary>
        /// Both tiles are disabled together when SaleType is OrderType.堂食 and enabled for every
        /// other order type.
        /// </summary>
        public void SetEnabled()
        {
            if (mainForm.Bean.SaleOrder.SaleType != OrderType.堂食)
            {
                this.ckList.Enabled = true;
              
            }
            else
            {
                this.ckList.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the list's binding, layout and callbacks; the member names and "1"/"0" status
        /// values must match the SelectItemData fields and strings used in ShowData.
        /// </summary>
        public void InitFace()
        {
            this.ckList.DisplayMember = "Text";
            this.ckList.ValueMember = "Value";
            this.ckList.StatusMember = "Checked";
            this.ckList.StatusTrueValue = "1";
            this.ckList.StatusFalseValue = "0";
            this.ckList.ItemMargin = new System.Windows.Forms.Padding(5);
            this.ckList.ItemWidth = 105;
            this.ckList.ItemHeight = 80;
            this.ckList.ItemCursor = Cursors.Hand;
            // Overrides the designer's IsOnlySelectOne = true, so the two tiles can be checked
            // independently.
            this.ckList.IsOnlySelectOne = false;
            this.ckList.IsIgnoreChecked = false;
            this.ckList.ItemClick = new EventHandler(ckList_itemChick);
            this.ckList.GetItemContentHandler = new GetRichItemContentHandler(GetItemContent_ckList);
            this.SetItemContent_ckList();
            this.SetEnabled();
        }


        /// <summary>
        /// Adds three drawn parts per tile: a top image named "Icon", an unnamed bottom label
        /// showing Text, and a right-side image named "Checked". GetItemContent_ckList matches on
        /// these two names, so renaming them breaks the icons and the packaging sync. Each call
        /// appends, so calling this twice duplicates the parts.
        /// </summary>
        public void SetItemContent_ckList()
        {
            CheckBoxListEx Caller = this.ckList;

            RichLabelItem item = new RichLabelItem();
            item.Name = "Icon";
            item.Dock = ContentItemDockStyle.Top;
            item.LabelType = RichLabelType.Image;
            item.IsFillLine = true;
            item.OffsetY = 10;
            item.OffsetX = 0;
            item.IsDefaultContent = false;
            Caller.RichItems.Add(item);


            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.Bottom;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = this.ckList.Font;
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(75, 75, 75);
            item.OffsetY = -8;
            item.DisplayMember = "Text";
            item.IsFillLine = true;
            Caller.RichItems.Add(item);

            item = new RichLabelItem();
            item.Name = "Checked";
            item.LabelType = RichLabelType.Image;
            item.Dock = ContentItemDockStyle.Right;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = this.ckList.Font;
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(75, 75, 75);
            item.OffsetY = 0;
            item.IsFillLine = true;
            Caller.RichItems.Add(item);

        }

        /// <summary>
        /// Returns _defaultValue unless the part is "Icon" or "Checked". Icons are chosen by item
        /// Value, and the "Checked" part for IsPackage also writes the tile state back into the
        /// order.
        /// </summary>
        private object GetItemContent_ckList(Graphics _g, object _caller, RichLabelItem _item, object _odata, object _defaultValue, int _lineCount)
        {
            SaleOrderData saleOrderData = mainForm.Bean.SaleOrder;
            SelectItemData data = _odata as SelectItemData;

            object content = _defaultValue;
            if (_item.Name == "Icon")
            {
                switch (data.Value)
                {

                    case "PrintBill":
                        content = Resources.pay_bill;
                        break;
                    case "IsPackage":
                        content = Resources.pay_package;
                        break;
                }
                if (content != null && !this.ckList.Enabled)
                {
                    // When the list is disabled (dine-in), a greyed copy of the icon is drawn
                    // instead.
                    content = GraphicsTool.GetDisableImage(content as Bitmap);
                }
            }
            else if (_item.Name == "Checked")
            {
                switch (data.Value)
                {
                    case "PrintBill":
                        // The print tile never shows a check mark.
                        break;
                    case "IsPackage":
                        // This render-time write is what keeps SaleOrder.IsPackage in step with
                        // the tile; there is no separate save on click.
                        if (data.Checked == "1")
                        {
                            content = Resources.corn_checked1;
                            saleOrderData.IsPackage = true;
                        }
                        else
                        {
                            saleOrderData.IsPackage = false;
                        }
                        break;
                }
            }

            return content;
        }


        /// <summary>
        /// Data comes from mainForm.processor.GetData(). If printing fails, the error is shown and
        /// the order state is left untouched. The state is set to PrePay and saved only after a
        /// successful print. IsPrintedBill is set only when both the print and the update succeed.
        /// </summary>
        private void PrintBill()
        {
            SaleOrderData saleOrderData = mainForm.processor.GetData();
            Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate Print = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();

            Microsoft.Common.SQLResult<string> print = Print.SaleReceipt(saleOrderData, saleOrderData.ItemList, "预结账单", tryagain: 1);
            if (!string.IsNullOrEmpty(print.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(print.ErrMessage);
                return;
            }

            saleOrderData.State = OrderState.PrePay;
            SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
            Microsoft.Common.SQLResult<SaleOrderData> sqlResult = saleOrderProxy.UpdateState(saleOrderData);
            if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(sqlResult.ErrMessage);
                return;
            }
            mainForm.IsPrintedBill = true;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerTop = new System.Windows.Forms.Panel();
            this.支付方式 = new System.Windows.Forms.Label();
            this.ckList = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx();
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
            this.bannerTop.Size = new System.Drawing.Size(493, 30);
            this.bannerTop.TabIndex = 4;
            // 
            // 支付方式
            // 
            this.支付方式.Dock = System.Windows.Forms.DockStyle.Left;
            this.支付方式.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.支付方式.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.支付方式.Location = new System.Drawing.Point(0, 0);
            this.支付方式.Name = "支付方式";
            this.支付方式.Size = new System.Drawing.Size(136, 30);
            this.支付方式.TabIndex = 0;
            this.支付方式.Text = "● 其它";
            this.支付方式.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ckList
            // 
            this.ckList.Align = System.Windows.Forms.HorizontalAlignment.Left;
            this.ckList.ArrangeMode = Microsoft.WinControls.Default.CheckBoxList.ArrangeMode.Horizontal;
            this.ckList.BackColor = System.Drawing.Color.White;
            this.ckList.DataSource = null;
            this.ckList.DisabledMember = null;
            this.ckList.DisabledValue = null;
            this.ckList.DisplayMember = null;
            this.ckList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckList.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckList.GetItemContentHandler = null;
            this.ckList.GridParameter = null;
            this.ckList.IsAllowEmpty = false;
            this.ckList.IsCanMoveParent = false;
            this.ckList.IsFullBounds = false;
            this.ckList.IsIgnoreChecked = false;
            this.ckList.IsOnlySelectOne = true;
            this.ckList.IsProcessing = false;
            this.ckList.ItemArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckList.ItemBackColor = System.Drawing.Color.White;
            this.ckList.ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.ckList.ItemCheckBoxBackColorMember = null;
            this.ckList.ItemCursor = System.Windows.Forms.Cursors.Default;
            this.ckList.ItemForeColor = System.Drawing.Color.Gray;
            this.ckList.ItemHeight = 0;
            this.ckList.ItemMargin = new System.Windows.Forms.Padding(0);
            this.ckList.ItemOffsetWidth = 0;
            this.ckList.ItemPadding = new System.Windows.Forms.Padding(0);
            this.ckList.ItemRadius = 16;
            this.ckList.ItemStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckList.ItemWidth = 0;
            this.ckList.Location = new System.Drawing.Point(0, 30);
            this.ckList.MouseOverBackColor = System.Drawing.Color.White;
            this.ckList.MouseOverForeColor = System.Drawing.Color.Black;
            this.ckList.Name = "ckList";
            this.ckList.SelectedBackColor = System.Drawing.Color.White;
            this.ckList.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.ckList.SelectedBottomLineOffsetY = 0;
            this.ckList.SelectedBottomLineWidth = 3;
            this.ckList.SelectedFont = null;
            this.ckList.SelectedForeColor = System.Drawing.Color.Gray;
            this.ckList.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.Default;
            this.ckList.Size = new System.Drawing.Size(493, 382);
            this.ckList.StatusFalseValue = null;
            this.ckList.StatusMember = null;
            this.ckList.StatusTrueValue = null;
            this.ckList.TabIndex = 19;
            this.ckList.TextOffsetY = 0;
            this.ckList.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.ckList.ValueMember = null;
            // 
            // OtherPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckList);
            this.Controls.Add(this.bannerTop);
            this.Name = "OtherPanel";
            this.Size = new System.Drawing.Size(493, 412);
            this.bannerTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }      
    }
}
