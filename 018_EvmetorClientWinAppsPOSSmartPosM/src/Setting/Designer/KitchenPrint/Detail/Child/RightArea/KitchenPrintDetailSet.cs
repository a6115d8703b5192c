/*
 * Binds the detail-section options of a KitchenMoreModel to a small settings panel. The panel has
 * three check boxes, a behaviours row that holds both a check state and its own font text, and a
 * font-size picker for the detail lines. ShowData copies model values into the controls, and
 * SaveData copies them back. ReSet sets the controls to fixed defaults without touching any model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common;
using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea
{
    public class KitchenPrintDetailSet : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public KitchenPrintDetailSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null data throws here. The processor's InitData returns early on a null model before
        /// it reaches this.
        /// </summary>
        public void ShowData(KitchenMoreModel data)
        {
            pisBehaviors.Checked = data.IsKitBillBehaviors;
            cbItemUnit.Checked = data.IsKitPrintItemUnit;
            cbPrice.Checked = data.IsKitPrintPrice;
            cbAmount.Checked = data.IsKitPrintAmount;
            thcFontSize.SelectText = data.KitPrintDetailFontSize;
            // pisBehaviors feeds two model fields: its check state above and its font text here.
            pisBehaviors.FontText = data.KitPrintAttachFontSize;
        }

        public bool SaveData(KitchenMoreModel data)
        {
            try
            {
                // Fields are written one at a time. A setter that throws midway leaves the earlier
                // fields already changed in the model while the method returns false.
                data.IsKitBillBehaviors = pisBehaviors.Checked;
                data.IsKitPrintItemUnit = cbItemUnit.Checked;
                data.IsKitPrintPrice = cbPrice.Checked;
                data.IsKitPrintAmount = cbAmount.Checked;
                data.KitPrintDetailFontSize = thcFontSize.SelectText;
                data.KitPrintAttachFontSize = pisBehaviors.FontText;
            }
            catch (Exception e)
            {
                SysUIAssistor.ShowErrorMessage("保存厨打模板明细数据异常:" + e.Message);
                // A false result makes the processor's Save skip the tail panel, the proxy save
                // and the preview.
                return false;
            }


            return true;
        }
        public void ReSet()
        {
            // Only the controls change here. The model keeps its values until SaveData runs.
            pisBehaviors.Checked = true;
            cbItemUnit.Checked = false;
            cbPrice.Checked = false;
            cbAmount.Checked = false;
            // "大号" is the last entry of the StringSource list "小号,中号,大号" given to thcFontSize in
            // InitializeComponent.
            thcFontSize.SelectText = "大号";
            pisBehaviors.FontText = "大号";
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitFace();
        }

        public void InitFace()
        {
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label = new System.Windows.Forms.Label();
            this.thcFontSize = new Evmetor.Client.WinApps.POS.SysBase.SysCtrls.PrintPreView.SelectItem();
            this.pisBehaviors = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common.PrintItemSet();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbAmount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.cbPrice = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.cbItemUnit = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(15, 5, 15, 5);
            this.lblTitle.Size = new System.Drawing.Size(72, 31);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "明细";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label);
            this.panel1.Controls.Add(this.thcFontSize);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(370, 34);
            this.panel1.TabIndex = 2;
            // 
            // label
            // 
            this.label.Dock = System.Windows.Forms.DockStyle.Right;
            this.label.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label.Location = new System.Drawing.Point(163, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(57, 34);
            this.label.TabIndex = 67;
            this.label.Text = "字体";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thcFontSize
            // 
            this.thcFontSize.AutoSize = true;
            this.thcFontSize.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.thcFontSize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.thcFontSize.borderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.thcFontSize.CurBar = null;
            this.thcFontSize.Dock = System.Windows.Forms.DockStyle.Right;
            this.thcFontSize.IsMultiple = false;
            this.thcFontSize.ItemBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.thcFontSize.ItemSelectBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.thcFontSize.Location = new System.Drawing.Point(220, 0);
            this.thcFontSize.MinimumSize = new System.Drawing.Size(150, 0);
            this.thcFontSize.Name = "thcFontSize";
            this.thcFontSize.SelectIndex = -1;
            this.thcFontSize.SelectText = "";
            this.thcFontSize.SelectValue = "";
            this.thcFontSize.Size = new System.Drawing.Size(150, 34);
            this.thcFontSize.StringSource = "小号,中号,大号";
            this.thcFontSize.TabIndex = 68;
            // 
            // pisBehaviors
            // 
            this.pisBehaviors.Checked = false;
            this.pisBehaviors.Dock = System.Windows.Forms.DockStyle.Top;
            this.pisBehaviors.FontText = "";
            this.pisBehaviors.LabelText = "做法";
            this.pisBehaviors.Location = new System.Drawing.Point(0, 34);
            this.pisBehaviors.Margin = new System.Windows.Forms.Padding(0);
            this.pisBehaviors.Name = "pisBehaviors";
            this.pisBehaviors.Size = new System.Drawing.Size(370, 31);
            this.pisBehaviors.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbAmount);
            this.panel2.Controls.Add(this.cbPrice);
            this.panel2.Controls.Add(this.cbItemUnit);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 65);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(370, 31);
            this.panel2.TabIndex = 4;
            // 
            // cbAmount
            // 
            this.cbAmount.Align = System.Windows.Forms.HorizontalAlignment.Left;
            this.cbAmount.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAmount.AutoSize = true;
            this.cbAmount.BackColor = System.Drawing.Color.Transparent;
            this.cbAmount.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Icon;
            this.cbAmount.ClickScaleX = 0;
            this.cbAmount.ClickScaleY = 0;
            this.cbAmount.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.cbAmount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.cbAmount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.cbAmount.CornerTip.Height = 20;
            this.cbAmount.CornerTip.MinValue = 99;
            this.cbAmount.CornerTip.OffsetY = 0;
            this.cbAmount.CornerTip.OffseX = 0;
            this.cbAmount.CornerTip.Value = 0;
            this.cbAmount.CornerTip.Width = 25;
            this.cbAmount.Data = null;
            this.cbAmount.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.cbAmount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.cbAmount.DisabledForeColor = System.Drawing.Color.Silver;
            this.cbAmount.DisplayMember = null;
            this.cbAmount.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbAmount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cbAmount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbAmount.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.cbAmount.GetItemContentHandler = null;
            this.cbAmount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbAmount.IsFullBounds = true;
            this.cbAmount.IsIgnoreChecked = false;
            this.cbAmount.ItemBackColor = System.Drawing.Color.Transparent;
            this.cbAmount.ItemBorderColor = System.Drawing.Color.Empty;
            this.cbAmount.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.cbAmount.ItemForeColor = System.Drawing.Color.Black;
            this.cbAmount.Items = null;
            this.cbAmount.Location = new System.Drawing.Point(246, 0);
            this.cbAmount.Margin = new System.Windows.Forms.Padding(0);
            this.cbAmount.MinimumSize = new System.Drawing.Size(123, 0);
            this.cbAmount.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.cbAmount.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.cbAmount.Name = "cbAmount";
            this.cbAmount.OffsetWidth = 0;
            this.cbAmount.Padding = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.cbAmount.ParentObject = null;
            this.cbAmount.Radius = 8;
            this.cbAmount.SelectedBackColor = System.Drawing.Color.Transparent;
            this.cbAmount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.cbAmount.SelectedBottomLineOffsetY = 0;
            this.cbAmount.SelectedBottomLineWidth = 3;
            this.cbAmount.SelectedFont = null;
            this.cbAmount.SelectedForeColor = System.Drawing.Color.Black;
            this.cbAmount.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.OnlyFore;
            this.cbAmount.Size = new System.Drawing.Size(123, 31);
            this.cbAmount.TabIndex = 22;
            this.cbAmount.Text = "合计";
            this.cbAmount.TextOffsetY = 0;
            this.cbAmount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.cbAmount.UseVisualStyleBackColor = false;
            // 
            // cbPrice
            // 
            this.cbPrice.Align = System.Windows.Forms.HorizontalAlignment.Left;
            this.cbPrice.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPrice.AutoSize = true;
            this.cbPrice.BackColor = System.Drawing.Color.Transparent;
            this.cbPrice.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Icon;
            this.cbPrice.ClickScaleX = 0;
            this.cbPrice.ClickScaleY = 0;
            this.cbPrice.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.cbPrice.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.cbPrice.CornerTip.ForeColor = System.Drawing.Color.White;
            this.cbPrice.CornerTip.Height = 20;
            this.cbPrice.CornerTip.MinValue = 99;
            this.cbPrice.CornerTip.OffsetY = 0;
            this.cbPrice.CornerTip.OffseX = 0;
            this.cbPrice.CornerTip.Value = 0;
            this.cbPrice.CornerTip.Width = 25;
            this.cbPrice.Data = null;
            this.cbPrice.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.cbPrice.DisabledBorderColor = System.Drawing.Color.Silver;
            this.cbPrice.DisabledForeColor = System.Drawing.Color.Silver;
            this.cbPrice.DisplayMember = null;
            this.cbPrice.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbPrice.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cbPrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbPrice.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbPrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.cbPrice.GetItemContentHandler = null;
            this.cbPrice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbPrice.IsFullBounds = true;
            this.cbPrice.IsIgnoreChecked = false;
            this.cbPrice.ItemBackColor = System.Drawing.Color.Transparent;
            this.cbPrice.ItemBorderColor = System.Drawing.Color.Empty;
            this.cbPrice.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.cbPrice.ItemForeColor = System.Drawing.Color.Black;
            this.cbPrice.Items = null;
            this.cbPrice.Location = new System.Drawing.Point(123, 0);
            this.cbPrice.Margin = new System.Windows.Forms.Padding(0);
            this.cbPrice.MinimumSize = new System.Drawing.Size(123, 0);
            this.cbPrice.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.cbPrice.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.cbPrice.Name = "cbPrice";
            this.cbPrice.OffsetWidth = 0;
            this.cbPrice.Padding = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.cbPrice.ParentObject = null;
            this.cbPrice.Radius = 8;
            this.cbPrice.SelectedBackColor = System.Drawing.Color.Transparent;
            this.cbPrice.SelectedBorderColor = System.Drawing.Color.Empty;
            this.cbPrice.SelectedBottomLineOffsetY = 0;
            this.cbPrice.SelectedBottomLineWidth = 3;
            this.cbPrice.SelectedFont = null;
            this.cbPrice.SelectedForeColor = System.Drawing.Color.Black;
            this.cbPrice.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.OnlyFore;
            this.cbPrice.Size = new System.Drawing.Size(123, 31);
            this.cbPrice.TabIndex = 21;
            this.cbPrice.Text = "价格";
            this.cbPrice.TextOffsetY = 0;
            this.cbPrice.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.cbPrice.UseVisualStyleBackColor = false;
            // 
            // cbItemUnit
            // 
            this.cbItemUnit.Align = System.Windows.Forms.HorizontalAlignment.Left;
            this.cbItemUnit.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbItemUnit.AutoSize = true;
            this.cbItemUnit.BackColor = System.Drawing.Color.Transparent;
            this.cbItemUnit.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Icon;
            this.cbItemUnit.ClickScaleX = 0;
            this.cbItemUnit.ClickScaleY = 0;
            this.cbItemUnit.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.cbItemUnit.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.cbItemUnit.CornerTip.ForeColor = System.Drawing.Color.White;
            this.cbItemUnit.CornerTip.Height = 20;
            this.cbItemUnit.CornerTip.MinValue = 99;
            this.cbItemUnit.CornerTip.OffsetY = 0;
            this.cbItemUnit.CornerTip.OffseX = 0;
            this.cbItemUnit.CornerTip.Value = 0;
            this.cbItemUnit.CornerTip.Width = 25;
            this.cbItemUnit.Data = null;
            this.cbItemUnit.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.cbItemUnit.DisabledBorderColor = System.Drawing.Color.Silver;
            this.cbItemUnit.DisabledForeColor = System.Drawing.Color.Silver;
            this.cbItemUnit.DisplayMember = null;
            this.cbItemUnit.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbItemUnit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cbItemUnit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbItemUnit.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbItemUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.cbItemUnit.GetItemContentHandler = null;
            this.cbItemUnit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbItemUnit.IsFullBounds = true;
            this.cbItemUnit.IsIgnoreChecked = false;
            this.cbItemUnit.ItemBackColor = System.Drawing.Color.Transparent;
            this.cbItemUnit.ItemBorderColor = System.Drawing.Color.Empty;
            this.cbItemUnit.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.cbItemUnit.ItemForeColor = System.Drawing.Color.Black;
            this.cbItemUnit.Items = null;
            this.cbItemUnit.Location = new System.Drawing.Point(0, 0);
            this.cbItemUnit.Margin = new System.Windows.Forms.Padding(0);
            this.cbItemUnit.MinimumSize = new System.Drawing.Size(123, 0);
            this.cbItemUnit.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.cbItemUnit.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.cbItemUnit.Name = "cbItemUnit";
            this.cbItemUnit.OffsetWidth = 0;
            this.cbItemUnit.Padding = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.cbItemUnit.ParentObject = null;
            this.cbItemUnit.Radius = 8;
            this.cbItemUnit.SelectedBackColor = System.Drawing.Color.Transparent;
            this.cbItemUnit.SelectedBorderColor = System.Drawing.Color.Empty;
            this.cbItemUnit.SelectedBottomLineOffsetY = 0;
            this.cbItemUnit.SelectedBottomLineWidth = 3;
            this.cbItemUnit.SelectedFont = null;
            this.cbItemUnit.SelectedForeColor = System.Drawing.Color.Black;
            this.cbItemUnit.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.OnlyFore;
            this.cbItemUnit.Size = new System.Drawing.Size(123, 31);
            this.cbItemUnit.TabIndex = 20;
            this.cbItemUnit.Text = "单位";
            this.cbItemUnit.TextOffsetY = 0;
            this.cbItemUnit.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.cbItemUnit.UseVisualStyleBackColor = false;
            // 
            // KitchenPrintDetailSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pisBehaviors);
            this.Controls.Add(this.panel1);
            this.Name = "KitchenPrintDetailSet";
            this.Size = new System.Drawing.Size(370, 102);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
               private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        private PrintItemSet pisBehaviors;
        private System.Windows.Forms.Panel panel2;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx cbAmount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx cbPrice;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx cbItemUnit;
        private System.Windows.Forms.Label label;
        private SysBase.SysCtrls.PrintPreView.SelectItem thcFontSize;
    }
}
