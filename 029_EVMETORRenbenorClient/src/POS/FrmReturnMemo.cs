/*
 * Shows a return-reason dialog. On construction it fills a drop-down list from the "RT" base codes
 * returned by BaseCodeBll, showing code_name and keeping code_id as the value. When OK runs, from
 * the button or from the O or Enter key handler, the selected text goes into RetMemo and RetPayWay
 * is set to "RMB". The base form's OK handling runs after that. Both properties stay empty strings
 * until OK runs, and the payment-way label and list are created hidden and never filled.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS
{
    public class FrmReturnMemo : FrmChild
    {
        public string RetMemo
        {
            get
            {
                return _retMemo;
            }
        }

        public string RetPayWay
        {
            get
            {
                return _retPayWay;
            }
        }

        public string _retMemo = string.Empty;
        public string _retPayWay = string.Empty;

        public FrmReturnMemo()
        {
            InitializeComponent();
            InitData();
        }

        BaseCodeBll _baseBll = new BaseCodeBll();

        PayBll _payBll = new PayBll();

        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource, so the list binds straight to
        /// code_name and code_id.
        /// </summary>
        public void InitData()
        {
            combMemo.Items.Clear();
            combMemo.ValueMember = "code_id";
            combMemo.DisplayMember = "code_name";
            combMemo.DataSource = _baseBll.GetCodeData("RT");
        }

        #region Event

        private void FrmReturnMemo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.O || e.KeyCode == Keys.Return)
            {
                btnOK.PerformClick();
            }
        }

        /// <summary>
        /// The results are set before the base handler runs, so they are filled in by the time base
        /// OK processing happens.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            _retMemo = combMemo.Text;
            _retPayWay = "RMB";
            base.btnOK_Click(sender, e);
        }

        #endregion

        #region Disposer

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
            this.label1 = new System.Windows.Forms.Label();
            this.combMemo = new System.Windows.Forms.ComboBox();
            this.lbPayway = new System.Windows.Forms.Label();
            this.combPayway = new System.Windows.Forms.ComboBox();
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(335, 35);
            this.lbTitle.Text = "退货原因";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.lbPayway);
            this.plMain.Controls.Add(this.combPayway);
            this.plMain.Controls.Add(this.label1);
            this.plMain.Controls.Add(this.combMemo);
            this.plMain.Size = new System.Drawing.Size(335, 69);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(223, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(123, 15);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 104);
            this.plBottom.Size = new System.Drawing.Size(335, 50);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 23);
            this.label1.TabIndex = 9;
            this.label1.Text = "退货原因：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // combMemo
            // 
            this.combMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combMemo.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.combMemo.FormattingEnabled = true;
            this.combMemo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.combMemo.Location = new System.Drawing.Point(123, 22);
            this.combMemo.Name = "combMemo";
            this.combMemo.Size = new System.Drawing.Size(175, 21);
            this.combMemo.TabIndex = 7;
            // 
            // lbPayway
            // 
            this.lbPayway.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPayway.Location = new System.Drawing.Point(24, 74);
            this.lbPayway.Name = "lbPayway";
            this.lbPayway.Size = new System.Drawing.Size(97, 23);
            this.lbPayway.TabIndex = 10;
            this.lbPayway.Text = "付款方式：";
            this.lbPayway.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbPayway.Visible = false;
            // 
            // combPayway
            // 
            this.combPayway.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPayway.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.combPayway.FormattingEnabled = true;
            this.combPayway.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.combPayway.Location = new System.Drawing.Point(123, 76);
            this.combPayway.Name = "combPayway";
            this.combPayway.Size = new System.Drawing.Size(175, 21);
            this.combPayway.TabIndex = 8;
            this.combPayway.Visible = false;
            // 
            // FrmReturnMemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 154);
            this.Name = "FrmReturnMemo";
            this.Text = "FrmReturnMemo";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmReturnMemo_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IContainer components;
        private Label label1;
        private ComboBox combMemo;
        private Label lbPayway;
        private ComboBox combPayway;

        #endregion

    }
}
