using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public class ActionLeftPanel : UserControl
    {
        private FrmMain mainForm;
        private ChooseView view;
        private SaleCart cart;
        private bool m_isProcessing; //线程是否处理中

        public ActionLeftPanel(FrmMain _mainForm, ChooseView _view, SaleCart _cart)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            this.view = _view;
            this.cart = _cart;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (mainForm.Caller == "desk")
            {
                this.btnReturn.Visible = false;
                this.btnHuangup.Visible = true;
                this.btnCancelHaungUp.Visible = true;
                this.btnMember.Visible = false;
                this.btnFillingOrder.Text = "补单";
            }
            else
            {
                this.btnReturn.Visible = true;
                this.btnHuangup.Visible = false;
                this.btnCancelHaungUp.Visible = false;
                this.btnMember.Visible = true;
                this.btnFillingOrder.Text = "促销活动";
            }
            SetEnabled();
        }

        private void buttons_click(object sender, MouseEventArgs e)
        {
            GLog.Instance.WriteLog($"点击[{(sender as Control)?.Name}]按钮[{(sender as Control)?.Text}]SaleDefault.Index.Common.ActionLeftPanel", GLogEnum.Info);

            if (cart.cartList.frmoptions != null && cart.cartList.frmoptions.Visible)
            {
                cart.cartList.frmoptions.Visible = false;
            }
            string name = (sender as Control).Name;
            DispatchAction(name);
        }

        #region 名称

        public void SetEnabled()
        {
            var dg = cart.cartList.dg;
            var model = dg.CurrentRow == null ? null : (dg.CurrentRow.DataBoundItem as Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData);
            if (model != null && model.SalePrice == 0 && model.DiscountType == SmartPosPro.LocalMode.BizCom.DiscountType.FullPresent)
            {
                this.btnReward.Text = "撤赠 F7";
            }
            else
            {
                this.btnReward.Text = "赠送 F7";
            }
            this.btnReturn.Text = (cart.IsReturnStatus == true) ? "销售 F2" : "退单 F2";

            var chooseList = this.view.chooseList;
        }

        /// <summary>
        /// 调用菜单按钮功能
        /// </summary>
        /// <param name="_name"></param>
        public void DispatchAction(string _name)
        {
            if (m_isProcessing)
            {
                return;
            }
            m_isProcessing = true;

            try
            {
                var ctrls = this.flowPanel.Controls.Find(_name, false);

                switch (_name)
                {
                    case "btnIngredient":
                        cart.ShowOptions("condiments"); break;
                    case "btnTaste":
                        cart.ShowOptions("taste"); break;
                    case "btnReward":
                        cart.Reward(); break;
                    case "btnDelete":
                        cart.Delete(); break;
                    case "btnDiscount":
                        cart.Discount(); break;
                    case "btnCancelDiscount":
                        cart.CancelDiscount(); break;
                    case "btnReturn":
                        var dg = cart.cartList.dg;
                        if (dg == null) { return; }
                        var chooseListVisible = view.chooseList == null ? true : !view.chooseList.Visible ? false : true;
                        if (dg.Rows.Count != 0 || !chooseListVisible)
                            return;
                        cart.Return(); break;
                    case "btnClear"://清空
                        cart.Clear(true, ""); break;
                    case "btnPlaceOrder":
                        cart.PlaceOrder(); break;
                    case "btnPay":
                        cart.Pay(); break;
                    case "btnIncrease":
                        cart.AddQuantity(); break;
                    case "btnSubtract":
                        cart.SubQuantity(); break;
                    case "btnHuangup": //挂单
                        cart.HuangUp(); break;
                    case "btnCancelHaungUp":
                        cart.CancelHuangUp(); break;
                    case "btnOrderDescription":
                        cart.SetOrderDescription(); break;
                    case "btnDescription":
                        cart.SetDescription(); break;
                    case "btnMember":
                        cart.SetMember(); break;
                    case "btnFillingOrder":
                        cart.SetPrintState(); break;
                    case "btnQuantity":
                        cart.SetQuantity(); break;
                }

                this.SetEnabled();
                this.cart.SetFocus();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                m_isProcessing = false; ;
            }
        }
        #endregion

        #region 界面交互

        private void flowPanel_Click(object sender, EventArgs e)
        {
            if (cart.cartList.frmoptions != null && cart.cartList.frmoptions.Visible)
            {
                cart.cartList.frmoptions.Visible = false;
            }
        }

        /// <summary>
        /// 鼠标引入效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_MouseEnter(object sender, EventArgs e)
        {
            var btn = (sender as RoundLabel);
            if (btn == null) { return; }

            btn.ForColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// 鼠标引出效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_MouseLeave(object sender, EventArgs e)
        {
            var btn = (sender as RoundLabel);
            if (btn == null) { return; }
            switch (btn.Name)
            {
                case "btnIncrease":
                case "btnDescription":
                    btn.ForColor = Color.FromArgb(255, 195, 0); break;
                case "btnSubtract":
                    btn.ForColor = Color.FromArgb(80, 255, 195, 0); break;
                default:
                    btn.ForColor = Color.FromArgb(232, 233, 238);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 补单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFillingOrder_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnIncrease = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnSubtract = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnQuantity = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnTaste = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnIngredient = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnDelete = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnDescription = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnReward = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnDiscount = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnHuangup = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnCancelHaungUp = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnReturn = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnMember = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnFillingOrder = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.flowPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowPanel
            // 
            this.flowPanel.BackColor = System.Drawing.Color.White;
            this.flowPanel.Controls.Add(this.btnIncrease);
            this.flowPanel.Controls.Add(this.btnSubtract);
            this.flowPanel.Controls.Add(this.btnQuantity);
            this.flowPanel.Controls.Add(this.btnTaste);
            this.flowPanel.Controls.Add(this.btnIngredient);
            this.flowPanel.Controls.Add(this.btnDelete);
            this.flowPanel.Controls.Add(this.btnDescription);
            this.flowPanel.Controls.Add(this.btnReward);
            this.flowPanel.Controls.Add(this.btnDiscount);
            this.flowPanel.Controls.Add(this.btnHuangup);
            this.flowPanel.Controls.Add(this.btnCancelHaungUp);
            this.flowPanel.Controls.Add(this.btnReturn);
            this.flowPanel.Controls.Add(this.btnMember);
            this.flowPanel.Controls.Add(this.btnFillingOrder);
            this.flowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanel.Location = new System.Drawing.Point(1, 0);
            this.flowPanel.Name = "flowPanel";
            this.flowPanel.Size = new System.Drawing.Size(84, 815);
            this.flowPanel.TabIndex = 87;
            this.flowPanel.Click += new System.EventHandler(this.flowPanel_Click);
            // 
            // btnIncrease
            // 
            this.btnIncrease.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIncrease.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIncrease.FontColor = System.Drawing.Color.Black;
            this.btnIncrease.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnIncrease.Location = new System.Drawing.Point(8, 6);
            this.btnIncrease.Margin = new System.Windows.Forms.Padding(8, 6, 3, 0);
            this.btnIncrease.Name = "btnIncrease";
            this.btnIncrease.Radian = 12;
            this.btnIncrease.Size = new System.Drawing.Size(75, 40);
            this.btnIncrease.TabIndex = 89;
            this.btnIncrease.Text = "+";
            this.btnIncrease.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnIncrease.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnIncrease.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnSubtract
            // 
            this.btnSubtract.FontColor = System.Drawing.Color.Black;
            this.btnSubtract.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSubtract.Location = new System.Drawing.Point(8, 54);
            this.btnSubtract.Margin = new System.Windows.Forms.Padding(8, 8, 3, 0);
            this.btnSubtract.Name = "btnSubtract";
            this.btnSubtract.Radian = 12;
            this.btnSubtract.Size = new System.Drawing.Size(75, 40);
            this.btnSubtract.TabIndex = 90;
            this.btnSubtract.Text = "-";
            this.btnSubtract.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSubtract.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnSubtract.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnSubtract.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnQuantity
            // 
            this.btnQuantity.BackColor = System.Drawing.Color.White;
            this.btnQuantity.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuantity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuantity.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuantity.FontColor = System.Drawing.Color.Black;
            this.btnQuantity.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnQuantity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnQuantity.Location = new System.Drawing.Point(8, 102);
            this.btnQuantity.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnQuantity.Name = "btnQuantity";
            this.btnQuantity.Radian = 12;
            this.btnQuantity.Size = new System.Drawing.Size(75, 40);
            this.btnQuantity.TabIndex = 87;
            this.btnQuantity.Text = "数量 *";
            this.btnQuantity.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnQuantity.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnQuantity.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnQuantity.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnTaste
            // 
            this.btnTaste.BackColor = System.Drawing.Color.White;
            this.btnTaste.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTaste.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTaste.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTaste.FontColor = System.Drawing.Color.Black;
            this.btnTaste.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnTaste.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnTaste.Location = new System.Drawing.Point(8, 150);
            this.btnTaste.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnTaste.Name = "btnTaste";
            this.btnTaste.Radian = 12;
            this.btnTaste.Size = new System.Drawing.Size(75, 40);
            this.btnTaste.TabIndex = 74;
            this.btnTaste.Text = "口味 F5";
            this.btnTaste.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTaste.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnTaste.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnTaste.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnIngredient
            // 
            this.btnIngredient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIngredient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIngredient.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIngredient.FontColor = System.Drawing.Color.Black;
            this.btnIngredient.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnIngredient.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnIngredient.Location = new System.Drawing.Point(8, 198);
            this.btnIngredient.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnIngredient.Name = "btnIngredient";
            this.btnIngredient.Radian = 12;
            this.btnIngredient.Size = new System.Drawing.Size(75, 40);
            this.btnIngredient.TabIndex = 75;
            this.btnIngredient.Text = "加料 F6";
            this.btnIngredient.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnIngredient.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnIngredient.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnIngredient.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.FontColor = System.Drawing.Color.Black;
            this.btnDelete.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnDelete.Location = new System.Drawing.Point(8, 246);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Radian = 12;
            this.btnDelete.Size = new System.Drawing.Size(75, 40);
            this.btnDelete.TabIndex = 78;
            this.btnDelete.Text = "删除 Del";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDelete.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnDelete.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnDelete.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnDescription
            // 
            this.btnDescription.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDescription.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDescription.FontColor = System.Drawing.Color.Black;
            this.btnDescription.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnDescription.Location = new System.Drawing.Point(8, 294);
            this.btnDescription.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnDescription.Name = "btnDescription";
            this.btnDescription.Radian = 12;
            this.btnDescription.Size = new System.Drawing.Size(75, 40);
            this.btnDescription.TabIndex = 79;
            this.btnDescription.Text = "备注";
            this.btnDescription.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnDescription.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnDescription.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnReward
            // 
            this.btnReward.BackColor = System.Drawing.Color.White;
            this.btnReward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReward.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReward.FontColor = System.Drawing.Color.Black;
            this.btnReward.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnReward.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnReward.Location = new System.Drawing.Point(8, 342);
            this.btnReward.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnReward.Name = "btnReward";
            this.btnReward.Radian = 12;
            this.btnReward.Size = new System.Drawing.Size(75, 40);
            this.btnReward.TabIndex = 82;
            this.btnReward.Text = "赠送 F7";
            this.btnReward.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnReward.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnReward.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnDiscount
            // 
            this.btnDiscount.BackColor = System.Drawing.Color.White;
            this.btnDiscount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDiscount.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDiscount.FontColor = System.Drawing.Color.Black;
            this.btnDiscount.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnDiscount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnDiscount.Location = new System.Drawing.Point(8, 390);
            this.btnDiscount.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Radian = 12;
            this.btnDiscount.Size = new System.Drawing.Size(75, 40);
            this.btnDiscount.TabIndex = 73;
            this.btnDiscount.Text = "折让 F3";
            this.btnDiscount.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDiscount.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnDiscount.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnDiscount.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnHuangup
            // 
            this.btnHuangup.BackColor = System.Drawing.Color.White;
            this.btnHuangup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHuangup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHuangup.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHuangup.FontColor = System.Drawing.Color.Black;
            this.btnHuangup.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnHuangup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnHuangup.Location = new System.Drawing.Point(8, 438);
            this.btnHuangup.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnHuangup.Name = "btnHuangup";
            this.btnHuangup.Radian = 12;
            this.btnHuangup.Size = new System.Drawing.Size(75, 40);
            this.btnHuangup.TabIndex = 86;
            this.btnHuangup.Text = "待叫";
            this.btnHuangup.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHuangup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnHuangup.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnHuangup.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnCancelHaungUp
            // 
            this.btnCancelHaungUp.BackColor = System.Drawing.Color.White;
            this.btnCancelHaungUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelHaungUp.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancelHaungUp.FontColor = System.Drawing.Color.Black;
            this.btnCancelHaungUp.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancelHaungUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancelHaungUp.Location = new System.Drawing.Point(8, 486);
            this.btnCancelHaungUp.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnCancelHaungUp.Name = "btnCancelHaungUp";
            this.btnCancelHaungUp.Radian = 12;
            this.btnCancelHaungUp.Size = new System.Drawing.Size(75, 40);
            this.btnCancelHaungUp.TabIndex = 88;
            this.btnCancelHaungUp.Text = "撤叫";
            this.btnCancelHaungUp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancelHaungUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnCancelHaungUp.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnCancelHaungUp.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnReturn
            // 
            this.btnReturn.BackColor = System.Drawing.Color.White;
            this.btnReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReturn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.FontColor = System.Drawing.Color.Black;
            this.btnReturn.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnReturn.Location = new System.Drawing.Point(8, 534);
            this.btnReturn.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Radian = 12;
            this.btnReturn.Size = new System.Drawing.Size(75, 40);
            this.btnReturn.TabIndex = 83;
            this.btnReturn.Text = "退单 F2";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReturn.Visible = false;
            this.btnReturn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnReturn.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnReturn.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnMember
            // 
            this.btnMember.BackColor = System.Drawing.Color.White;
            this.btnMember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMember.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMember.FontColor = System.Drawing.Color.Black;
            this.btnMember.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnMember.Location = new System.Drawing.Point(8, 582);
            this.btnMember.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnMember.Name = "btnMember";
            this.btnMember.Radian = 12;
            this.btnMember.Size = new System.Drawing.Size(75, 40);
            this.btnMember.TabIndex = 83;
            this.btnMember.Text = "会员";
            this.btnMember.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnMember.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnMember.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnMember.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnFillingOrder
            // 
            this.btnFillingOrder.BackColor = System.Drawing.Color.White;
            this.btnFillingOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFillingOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFillingOrder.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFillingOrder.FontColor = System.Drawing.Color.Black;
            this.btnFillingOrder.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnFillingOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnFillingOrder.Location = new System.Drawing.Point(8, 630);
            this.btnFillingOrder.Margin = new System.Windows.Forms.Padding(8, 8, 2, 0);
            this.btnFillingOrder.Name = "btnFillingOrder";
            this.btnFillingOrder.Radian = 12;
            this.btnFillingOrder.Size = new System.Drawing.Size(75, 40);
            this.btnFillingOrder.TabIndex = 83;
            this.btnFillingOrder.Text = "补单";
            this.btnFillingOrder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFillingOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnFillingOrder.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnFillingOrder.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // ActionLeftPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.Controls.Add(this.flowPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ActionLeftPanel";
            this.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Size = new System.Drawing.Size(85, 815);
            this.flowPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private FlowLayoutPanel flowPanel;
        private RoundLabel btnDiscount;
        private RoundLabel btnReward;
        private RoundLabel btnDelete;
        private RoundLabel btnIngredient;
        private RoundLabel btnTaste;
        private RoundLabel btnDescription;
        private RoundLabel btnReturn;
        private RoundLabel btnHuangup;
        private RoundLabel btnQuantity;
        private RoundLabel btnCancelHaungUp;        
        private RoundLabel btnMember;
        private RoundLabel btnFillingOrder;
        private RoundLabel btnIncrease;
        private RoundLabel btnSubtract;
    }
}
