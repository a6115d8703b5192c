/*
 * Shows the sell-off (估清) screen as one ChooseView that fills the form, and leaves data loading to
 * a FrmMainProcessor bound to this form. OnLoad must build the view before asking the processor
 * for data, because the processor's ShowData ends by calling chooseView.RefreshCart. Arrow and
 * page keys are passed on to the view. Whenever the form becomes visible again, the cart grid and
 * the choose list are refreshed. Bean gives callers the processor's bean, so the form and the
 * processor share one data object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index
{
    public class FrmMain : FrmBaseChild
    {
        /// <summary>
        /// Stays null until InitFace runs from OnLoad, so SwitchView, ReloadData, Mainrefresh and
        /// key forwarding need the form to have loaded first.
        /// </summary>
        public ChooseView chooseView;

        FrmMainProcessor processor = null;
        private IContainer components = null;
        public FrmMain()
        {
            InitializeComponent();
            // Created after InitializeComponent; the processor keeps this form as its Face and
            // owns the bean that Bean returns.
            processor = new FrmMainProcessor(this);
        }
        public string Caller { get; set; }
        public FrmMainBean Bean { get { return processor.Bean; } }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.CreateFace();

            // Must follow CreateFace, since loading ends in chooseView.RefreshCart.
            processor.SelectInit();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Only these four keys go to the view; every other key gets just the base handling.
            switch (e.KeyCode)
            {
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Up:
                case Keys.Down:
                    chooseView.ProcessKey(e);
                    break;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The null check covers visibility changes that happen before OnLoad has created the
            // view.
            if (chooseView != null && Visible)
            {
                chooseView.cart.cartList.dg.CurrentRowOffsetHeightVisible = false;
                chooseView.cart.cartList.dg.Refresh();
                chooseView.chooseList.RefreshData(); 
            }
        }

        public void CreateFace()
        {
            InitFace();
        }

        public void SwitchView()
        {
            chooseView.SwitchView();
        }

        public override void ReloadData()
        {
            // Resets the list view first, then runs the full query again, which refills the bean
            // and the cart.
            chooseView.chooseList.ResetView();
            processor.SelectInit();
        }

        /// <summary>
        /// 删除靠菜后，只刷新菜单界面
        /// </summary>
        public void Mainrefresh()
        {
            chooseView.chooseList.ResetView();
        }

        private void InitFace()
        {
            // The local variable shadows the field; it is copied to the field before the view is
            // docked and added.
            ChooseView chooseView = new ChooseView(this);
            this.chooseView = chooseView;
            chooseView.Dock = DockStyle.Fill;
            this.Controls.Add(chooseView);
            chooseView.BringToFront();
        }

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
            this.SuspendLayout();
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(881, 570);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmMain";
            this.Text = "点菜";
            this.ResumeLayout(false);
        }
    }
}
