/*
 * Provides a panel with two HH:mm time pickers and two buttons for choosing a from/to time pair.
 * The confirm button copies both picker values into a DateTimeSpan, puts it in the panel's Tag and
 * raises AfterConfirm, so a handler reads the result from the sender's Tag; the other button
 * resets both pickers to midnight of the current day.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.ComModel;


namespace Microsoft.WinControls.Default.DataGrid
{
    public class TimeSpan : PanelBase
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.timeFrom = new Microsoft.WinControls.Default.DateTimePickerEx();
            this.timeTo = new Microsoft.WinControls.Default.DateTimePickerEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.SuspendLayout();
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFrom.Location = new System.Drawing.Point(15, 30);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(96, 28);
            this.lblFrom.TabIndex = 5;
            this.lblFrom.Text = "开始时间";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTo.Location = new System.Drawing.Point(15, 93);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(96, 28);
            this.lblTo.TabIndex = 6;
            this.lblTo.Text = "结束时间";
            // 
            // timeFrom
            // 
            this.timeFrom.BackColor = System.Drawing.Color.White;
            this.timeFrom.CustomBorderColor = System.Drawing.Color.White;
            this.timeFrom.Font = new System.Drawing.Font("宋体", 20F);
            this.timeFrom.Format = "HH:mm";
            this.timeFrom.IsCanSelect = false;
            this.timeFrom.IsDrawBorder = true;
            this.timeFrom.Location = new System.Drawing.Point(127, 21);
            this.timeFrom.Margin = new System.Windows.Forms.Padding(7);
            this.timeFrom.Name = "timeFrom";
            this.timeFrom.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.timeFrom.ReadOnly = false;
            this.timeFrom.Size = new System.Drawing.Size(202, 39);
            this.timeFrom.TabIndex = 10;
            this.timeFrom.Value = new System.DateTime(2018, 3, 16, 8, 53, 22, 585);            

            // 
            // timeTo
            // 
            this.timeTo.BackColor = System.Drawing.Color.White;
            this.timeTo.CustomBorderColor = System.Drawing.Color.White;
            this.timeTo.Font = new System.Drawing.Font("宋体", 20F);
            this.timeTo.Format = "HH:mm";
            this.timeTo.IsCanSelect = false;
            this.timeTo.IsDrawBorder = true;
            this.timeTo.Location = new System.Drawing.Point(127, 82);
            this.timeTo.Margin = new System.Windows.Forms.Padding(7);
            this.timeTo.Name = "timeTo";
            this.timeTo.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.timeTo.ReadOnly = false;
            this.timeTo.Size = new System.Drawing.Size(202, 39);
            this.timeTo.TabIndex = 20;
            this.timeTo.Value = new System.DateTime(2018, 3, 16, 8, 53, 22, 585);
          
            // 
            // btnConfirm
            // 
            this.btnConfirm.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.btnConfirm.BorderColor = System.Drawing.Color.Transparent;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnConfirm.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnConfirm.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnConfirm.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.btnConfirm.FocusBorderColor = System.Drawing.Color.Empty;
            this.btnConfirm.FocusForeColor = System.Drawing.Color.White;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.ImageGrayLevelWhenDisable = 255;
            this.btnConfirm.ImageOffsetX = 0;
            this.btnConfirm.ImageOffsetY = 0;
            this.btnConfirm.IsProcessImageWhenDisable = false;
            this.btnConfirm.IsProcessTransparentBackground = false;
            this.btnConfirm.Location = new System.Drawing.Point(101, 158);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 16;
            this.btnConfirm.Size = new System.Drawing.Size(110, 51);
            this.btnConfirm.TabIndex = 21;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.TextOffsetX = 0;
            this.btnConfirm.TextOffsetY = 0;
            this.btnConfirm.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.Tip.Count = 0;
            this.btnConfirm.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnConfirm.Tip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Tip.OffsetY = 0;
            this.btnConfirm.Tip.OffseX = 0;
            this.btnConfirm.Tip.Radius = 8;
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.btnCancel.FocusBorderColor = System.Drawing.Color.Empty;
            this.btnCancel.FocusForeColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.ImageGrayLevelWhenDisable = 255;
            this.btnCancel.ImageOffsetX = 0;
            this.btnCancel.ImageOffsetY = 0;
            this.btnCancel.IsProcessImageWhenDisable = false;
            this.btnCancel.IsProcessTransparentBackground = false;
            this.btnCancel.Location = new System.Drawing.Point(226, 158);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 16;
            this.btnCancel.Size = new System.Drawing.Size(110, 51);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "清除";
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 0;
            this.btnCancel.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            // 
            // TimeSpan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.timeTo);
            this.Controls.Add(this.timeFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.lblFrom);
            this.Name = "TimeSpan";
            this.Size = new System.Drawing.Size(388, 301);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        Label lblFrom;
        Label lblTo;        
        DateTimePickerEx timeFrom;
        DateTimePickerEx timeTo;
        ButtonEx btnConfirm;
        ButtonEx btnCancel;

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
       

        #endregion

        public TimeSpan()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Public delegate field; with no handler attached, confirming does nothing, not even
        /// updating Tag.
        /// </summary>
        public EventHandler AfterConfirm;

        void btnConfirm_Click(object sender, EventArgs e)
        {
            if (AfterConfirm != null)
            {
                DateTimeSpan span = new DateTimeSpan();
                span.From = timeFrom.Value;
                span.To = timeTo.Value;
                this.Tag = span;
                AfterConfirm(this, e);
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // Both pickers get today's date at 00:00:00, which the HH:mm format shows as 00:00.
            timeFrom.Value = new DateTime(now.Year,now.Month, now.Day, 0,0,0);
            timeTo.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            timeFrom.Refresh();
        }

        #region Wizard Page 接口方法

        public override void ShowData(ColumnFilterConfig _cfg)
        {
        }
        #endregion


        /// <summary>
        /// InitFace on both pickers is repeated on every layout pass, after the base layout has
        /// run.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            timeTo.InitFace();
            timeFrom.InitFace();
        }
    }
}
