/*
 * Dialog that records customer details for a deposit or a credit-account sale, or shows a deposit
 * record being refunded, and hands its result back through RetSaleflow. The first constructor
 * picks deposit or credit mode from the state string and can pre-fill the fields from a VIP
 * record. The second constructor takes an existing record; Load copies it into the fields and
 * locks them. On OK, GetOrderInfo validates the input and builds a new t_rm_salespe_info record;
 * in credit mode it first saves the customer through DshBll. The base OK handler runs only when
 * this succeeds. Enter moves through the fields, and on the customer code box it first looks up a
 * saved customer by code.
 */
using System;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    public class FrmGetOrder : FrmChild
    {
        #region 变量
          /// <summary>
          /// "DJ" selects deposit mode; any other value selects credit mode, and this value becomes
          /// pay_way of the built record. It stays empty in refund mode.
          /// </summary>
          private string _state = String.Empty;
          /// <summary>
          /// Null until GetOrderInfo builds a record, unless the refund constructor sets it; while
          /// it is non-null, GetOrderInfo returns at once without reading the fields.
          /// </summary>
          private t_rm_salespe_info _retSaleflow;
        #endregion

        #region 界面控件
        private IContainer components;
        private TextBoxEx txtMemo2;
        private TextBoxEx txtCusTel;
        private TextBoxEx txtCusAddr;
        private TextBoxEx txtCusName;
        private TextBoxEx txtCusNo;
        private Label label8;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBoxEx txtMemo1;
        private TextBoxEx txtTelman;
        private Label label1;
        private TextBoxEx txtAmount;
        private Label label9;
        private ButtonEx btnShow;

        /// <summary>
        /// Disposing the container also disposes the text boxes and the button that were created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lbTitle, btnOK, btnEsc, plMain and plBottom come from the base form and are only sized
        /// and filled here; the Load, customer-code KeyDown and picker Click handlers are also
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.txtMemo2 = new TextBoxEx(this.components);
            this.txtCusTel = new TextBoxEx(this.components);
            this.txtCusAddr = new TextBoxEx(this.components);
            this.txtCusName = new TextBoxEx(this.components);
            this.txtCusNo = new TextBoxEx(this.components);
            this.label8 = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.txtMemo1 = new TextBoxEx(this.components);
            this.txtTelman = new TextBoxEx(this.components);
            this.label1 = new Label();
            this.txtAmount = new TextBoxEx(this.components);
            this.label9 = new Label();
            this.btnShow = new ButtonEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new Size(486, 35);
            this.lbTitle.Text = "订金收取";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new Point(360, 17);
            this.btnEsc.Size = new Size(75, 26);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(241, 17);
            this.btnOK.Size = new Size(75, 26);
            // 
            // plBottom
            // 
            this.plBottom.Location = new Point(0, 290);
            this.plBottom.Size = new Size(486, 58);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.btnShow);
            this.plMain.Controls.Add(this.txtAmount);
            this.plMain.Controls.Add(this.label9);
            this.plMain.Controls.Add(this.txtTelman);
            this.plMain.Controls.Add(this.label1);
            this.plMain.Controls.Add(this.txtMemo1);
            this.plMain.Controls.Add(this.txtMemo2);
            this.plMain.Controls.Add(this.txtCusTel);
            this.plMain.Controls.Add(this.txtCusAddr);
            this.plMain.Controls.Add(this.txtCusName);
            this.plMain.Controls.Add(this.txtCusNo);
            this.plMain.Controls.Add(this.label8);
            this.plMain.Controls.Add(this.label6);
            this.plMain.Controls.Add(this.label5);
            this.plMain.Controls.Add(this.label4);
            this.plMain.Controls.Add(this.label3);
            this.plMain.Controls.Add(this.label2);
            this.plMain.Size = new Size(486, 255);
            // 
            // txtMemo2
            // 
            this.txtMemo2.ByteCount = 30;
            this.txtMemo2.ImeMode = ImeMode.NoControl;
            this.txtMemo2.Location = new Point(108, 207);
            this.txtMemo2.MaxLength = 30;
            this.txtMemo2.Name = "txtMemo2";
            this.txtMemo2.Size = new Size(328, 21);
            this.txtMemo2.TabIndex = 18;
            // 
            // txtCusTel
            // 
            this.txtCusTel.ByteCount = 18;
            this.txtCusTel.ImeMode = ImeMode.NoControl;
            this.txtCusTel.Location = new Point(109, 130);
            this.txtCusTel.MaxLength = 18;
            this.txtCusTel.Name = "txtCusTel";
            this.txtCusTel.Size = new Size(326, 21);
            this.txtCusTel.TabIndex = 16;
            // 
            // txtCusAddr
            // 
            this.txtCusAddr.ByteCount = 40;
            this.txtCusAddr.ImeMode = ImeMode.NoControl;
            this.txtCusAddr.Location = new Point(109, 95);
            this.txtCusAddr.MaxLength = 40;
            this.txtCusAddr.Name = "txtCusAddr";
            this.txtCusAddr.Size = new Size(327, 21);
            this.txtCusAddr.TabIndex = 15;
            // 
            // txtCusName
            // 
            this.txtCusName.ByteCount = 30;
            this.txtCusName.ImeMode = ImeMode.NoControl;
            this.txtCusName.Location = new Point(323, 25);
            this.txtCusName.MaxLength = 30;
            this.txtCusName.Name = "txtCusName";
            this.txtCusName.Size = new Size(113, 21);
            this.txtCusName.TabIndex = 11;
            // 
            // txtCusNo
            // 
            this.txtCusNo.ByteCount = 20;
            this.txtCusNo.ImeMode = ImeMode.NoControl;
            this.txtCusNo.Location = new Point(108, 23);
            this.txtCusNo.MaxLength = 20;
            this.txtCusNo.Name = "txtCusNo";
            this.txtCusNo.Size = new Size(88, 21);
            this.txtCusNo.TabIndex = 9;
            this.txtCusNo.KeyDown += new KeyEventHandler(this.txtCusNo_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new Point(22, 208);
            this.label8.Name = "label8";
            this.label8.Size = new Size(84, 14);
            this.label8.TabIndex = 20;
            this.label8.Text = "客户备注2：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new Point(23, 169);
            this.label6.Name = "label6";
            this.label6.Size = new Size(84, 14);
            this.label6.TabIndex = 17;
            this.label6.Text = "客户备注1：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new Point(30, 132);
            this.label5.Name = "label5";
            this.label5.Size = new Size(77, 14);
            this.label5.TabIndex = 15;
            this.label5.Text = "客户电话：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new Point(29, 97);
            this.label4.Name = "label4";
            this.label4.Size = new Size(77, 14);
            this.label4.TabIndex = 13;
            this.label4.Text = "客户地址：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new Point(244, 27);
            this.label3.Name = "label3";
            this.label3.Size = new Size(77, 14);
            this.label3.TabIndex = 12;
            this.label3.Text = "客户名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new Point(30, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(77, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "客户编码：";
            // 
            // txtMemo1
            // 
            this.txtMemo1.ByteCount = 30;
            this.txtMemo1.ImeMode = ImeMode.NoControl;
            this.txtMemo1.Location = new Point(108, 167);
            this.txtMemo1.MaxLength = 30;
            this.txtMemo1.Name = "txtMemo1";
            this.txtMemo1.Size = new Size(328, 21);
            this.txtMemo1.TabIndex = 17;
            // 
            // txtTelman
            // 
            this.txtTelman.ByteCount = 18;
            this.txtTelman.ImeMode = ImeMode.NoControl;
            this.txtTelman.Location = new Point(108, 60);
            this.txtTelman.MaxLength = 18;
            this.txtTelman.Name = "txtTelman";
            this.txtTelman.Size = new Size(113, 21);
            this.txtTelman.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(29, 63);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 14);
            this.label1.TabIndex = 23;
            this.label1.Text = "联 系 人：";
            // 
            // txtAmount
            // 
            this.txtAmount.ByteCount = 50;
            this.txtAmount.ImeMode = ImeMode.NoControl;
            this.txtAmount.Location = new Point(323, 63);
            this.txtAmount.MaxLength = 16;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new Size(113, 21);
            this.txtAmount.TabIndex = 14;
            this.txtAmount.Text = "0.00";
            this.txtAmount.TextAlign = HorizontalAlignment.Right;
            this.txtAmount.TextType = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new Point(244, 66);
            this.label9.Name = "label9";
            this.label9.Size = new Size(77, 14);
            this.label9.TabIndex = 25;
            this.label9.Text = "金    额：";
            // 
            // btnShow
            // 
            this.btnShow.ForeColor = Color.Transparent;
            this.btnShow.Location = new Point(199, 21);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new Size(22, 23);
            this.btnShow.TabIndex = 26;
            this.btnShow.Text = "..";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new EventHandler(this.btnShow_Click);
            // 
            // FrmGetOrder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(486, 348);
            this.KeyPreview = false;
            this.Name = "FrmGetOrder";
            this.ShowInTaskbar = false;
            this.Text = "FrmGetOrder";
            this.Load += new EventHandler(this.FrmGetOrder_Load);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region 构造方法

        /// <summary>
        /// 订金或挂账登记
        /// </summary>
        public FrmGetOrder(string state, t_rm_vip_info VipInfo)
        {
            // The controls must exist before InitInfo fills them and the title is changed.
            InitializeComponent();
            _state = state;
            InitInfo(VipInfo);
            // Only "DJ" shows the amount field; in credit mode it is hidden and the record is
            // built with an amount of 0.
            if (state == "DJ")
            {
                lbTitle.Text = "订金收取";
            }
            else
            {
                lbTitle.Text = "挂账信息";
                label9.Visible = false;
                txtAmount.Visible = false;
            }
        }

        /// <summary>
        /// 订金返还
        /// </summary>
        public FrmGetOrder(t_rm_salespe_info Saleflow)
        {
            // Set before InitializeComponent; _state stays empty and InitInfo is not called,
            // because Load fills the fields from this record.
            _retSaleflow = Saleflow;
            InitializeComponent();
            lbTitle.Text = "订金返还";
        }
        #endregion

        #region Load 事件
        private void FrmGetOrder_Load(object sender, EventArgs e)
        {
            // Only in refund mode does a record exist at load time; its values replace whatever
            // the fields hold.
            if (_retSaleflow != null)
            {
                txtCusNo.Text = _retSaleflow.temp_cust_no.Trim();
                txtCusName.Text = _retSaleflow.cust_name.Trim();
                txtTelman.Text = _retSaleflow.cust_man.Trim();
                txtCusAddr.Text = _retSaleflow.cust_addr.Trim();
                txtCusTel.Text = _retSaleflow.cust_tel.Trim();
                txtAmount.Text = SIString.TryStr(_retSaleflow.sale_amt);
                txtMemo1.Text = _retSaleflow.cust_other1.Trim();
                txtMemo2.Text = _retSaleflow.cust_other2.Trim();
            }

            // Refund mode is detected by the title text, so changing the title string in the
            // constructor stops these fields from being locked. The memo fields are locked too,
            // since GetOrderInfo exits early and would not return edits to them.
            if (lbTitle.Text == "订金返还")
            {
                txtCusNo.Enabled = false;
                txtCusName.Enabled = false;
                txtTelman.Enabled = false;
                txtCusAddr.Enabled = false;
                txtCusTel.Enabled = false;
                txtAmount.Enabled = false;
                txtMemo1.Enabled = false;
                txtMemo2.Enabled = false;
            }
        }
        #endregion

        #region 按钮事件
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // When validation fails, the dialog stays open with focus on the field at fault; only
            // success reaches the base OK handler.
            if (GetOrderInfo())
            {
                base.btnOK_Click(sender, e);
            }
        }

        /// <summary>
        /// 保存接单信息
        /// </summary>
        private bool GetOrderInfo()
        {
            // In refund mode the record passed in is returned unchanged. The same early exit also
            // skips validation on any later OK after a record has been built once.
            if (_retSaleflow != null)
            {
                return true;
            }
            //客户编码
            string custNo = txtCusNo.Text.Trim();
            //客户名称
            string custName = txtCusName.Text.Trim();
            //联系人
            string custMan = txtTelman.Text.Trim();
            //地址
            string custAddr = txtCusAddr.Text.Trim();
            //电话
            string custTel = txtCusTel.Text.Trim();
            //金额
            string amountText = txtAmount.Text.Trim();
            //备注1
            string memo1 = txtMemo1.Text.Trim();
            //备注2
            string memo2 = txtMemo2.Text.Trim();
            // The customer code is the only field required in both deposit and credit mode.
            if (custNo == String.Empty)
            {
                MsgBox.Show("客户编码不能为空，请输入！");
                txtCusNo.Focus();
                return false;
            }
            decimal amt = 0;
            // A deposit needs an amount that is present and greater than zero after conversion;
            // credit mode never reads the amount.
            if (_state == "DJ")
            {
                if (amountText == String.Empty)
                {
                    MsgBox.Show("客户订金不能为空，请输入！");
                    txtAmount.Focus();
                    return false;
                }
                amt = SIString.TryDec(amountText);
                if (amt <= 0)
                {
                    MsgBox.Show("客户订金不能小于或等于零，请输入！");
                    txtAmount.Focus();
                    txtAmount.SelectAll();
                    return false;
                }
            }
            else
            {
                // The customer is saved before the record is built, so it stays saved even if the
                // caller later discards the result.
                var bll = new DshBll();
                var tTemp = new t_rm_salecust_info_temp();
                tTemp.cust_addr = custAddr;
                tTemp.cust_man = custMan;
                tTemp.cust_name = custName;
                tTemp.cust_other1 = memo1;
                tTemp.cust_other2 = memo2;
                tTemp.cust_tel = custTel;
                tTemp.temp_cust_no = custNo;
                bll.SaveSaleCustInfoTemp(tTemp);
            }
            // A new record is built from the trimmed fields. The flow number, cashier and store
            // come from global sale state, and pay_flag starts at "0".
            _retSaleflow = new t_rm_salespe_info();
            _retSaleflow.flow_no = GFunc.GetFlowNo();	//流水号
            _retSaleflow.pay_way = _state;	//交易类型
            _retSaleflow.temp_cust_no = custNo;	//临时客户编号
            _retSaleflow.cust_name = custName;	//客户名称
            _retSaleflow.cust_man = custMan;	//客户联系人
            _retSaleflow.sale_amt = amt;	//交易金额
            _retSaleflow.cust_addr = custAddr;	//地址
            _retSaleflow.cust_tel = custTel;	//联系电话
            _retSaleflow.cust_other1 = memo1;	//备注
            _retSaleflow.cust_other2 = memo2;
            _retSaleflow.oper_date = DateTime.Now;	//操作时间
            _retSaleflow.oper_id = GSale.CashierNo;	//操作员
            _retSaleflow.branch_no = GSale.StoreNo;	//分店编码
            _retSaleflow.pay_flag = "0";	//支付标志
            return true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter works like Tab unless the focused control is a TextBox that accepts Return.
            if (keyData == Keys.Return)
            {
                if (!(ActiveControl is TextBox) ||
                    (!((TextBox)ActiveControl).AcceptsReturn))
                {
                    // On a non-empty customer code, a match from GetSaleCustInfoTempById
                    // overwrites the other customer fields and keeps focus on the code box; with
                    // no match, focus moves on as usual.
                    if (ActiveControl == txtCusNo && txtCusNo.Text.Trim() != string.Empty)
                    {
                        //根据客户编码查询临时客户信息表
                        var bll = new DshBll();
                        var tTemp = bll.GetSaleCustInfoTempById(txtCusNo.Text.Trim());
                        //存在，则返回信息。
                        if (tTemp != null)
                        {
                            txtCusNo.Text = tTemp.temp_cust_no;
                            txtCusName.Text = tTemp.cust_name;
                            txtTelman.Text = tTemp.cust_man;
                            txtCusAddr.Text = tTemp.cust_addr;
                            txtCusTel.Text = tTemp.cust_tel;
                            txtMemo1.Text = tTemp.cust_other1;
                            txtMemo2.Text = tTemp.cust_other2;

                            return true;
                        }
                    }
                    SendKeys.SendWait("{Tab}");
                    return true;
                }
            }
            // Shift+Enter moves focus backwards.
            if (keyData == (Keys.Return | Keys.Shift))
            {
                SendKeys.SendWait("+{Tab}");
                return true;
            }
            if (keyData == Keys.Escape)
            {
                // Escape goes through the cancel button, so its click handler does the closing.
                btnEsc.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion
        #region 公开属性

        /// <summary>
        /// Read by the caller after the dialog closes; it is null when OK never succeeded in
        /// deposit or credit mode.
        /// </summary>
        public t_rm_salespe_info RetSaleflow
        {
            get { return _retSaleflow; }
        }
        #endregion

        /// <summary>
        /// A selection in the picker overwrites all customer fields except the amount; the picker
        /// is disposed whether or not a customer was chosen.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            var from = new FrmCustInfoTemp();
            from.ShowDialog();
            if (from.RetCustInfo != null)
            {
                txtCusNo.Text = from.RetCustInfo.temp_cust_no;
                txtCusName.Text = from.RetCustInfo.cust_name;
                txtTelman.Text = from.RetCustInfo.cust_man;
                txtCusAddr.Text = from.RetCustInfo.cust_addr;
                txtCusTel.Text = from.RetCustInfo.cust_tel;
                txtMemo1.Text = from.RetCustInfo.cust_other1;
                txtMemo2.Text = from.RetCustInfo.cust_other2;
            }
            from.Dispose();
        }

        private void txtCusNo_KeyDown(object sender, KeyEventArgs e)
        {
           
        }


        /// <summary>
        /// The card id becomes the customer code, and vip_name fills both the name and the contact
        /// field; the memo fields are untouched, and a null VIP leaves the form as it is.
        /// </summary>
        private void InitInfo(t_rm_vip_info VipInfo)
        {
            if (VipInfo != null)
            {
                txtCusNo.Text = VipInfo.card_id;	//临时客户编码
                txtCusName.Text = VipInfo.vip_name;	//客户姓名
                txtTelman.Text = VipInfo.vip_name;	//客户姓名
                txtCusAddr.Text = VipInfo.vip_add;	//客户地址
                txtCusTel.Text = VipInfo.vip_tel;	//联系电话
            }
            
        }
    }
}
