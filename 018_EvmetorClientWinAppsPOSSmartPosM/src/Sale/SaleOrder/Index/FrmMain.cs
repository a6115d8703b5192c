/*
 * Hosts the sale-order screen. OnLoad builds a DefaultView that fills the form, then starts the
 * processor's SelectInit through UIAssistor.AsyncCall to load orders. Every key press is logged
 * first; arrow and page keys then go to the view's detail panel, and Enter runs the order list's
 * ScanTakeOrder. Visibility changes start or stop the view's refresh, so it runs only while the
 * form is shown.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartLog;
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index
{
	public class FrmMain : FrmBaseChild
	{
		private FrmMainProcessor processor;
		public DefaultView defaultView;
		private System.ComponentModel.IContainer components = null;

		public FrmMain()
		{
			this.InitializeComponent();
			this.processor = new FrmMainProcessor(this);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			InitFace();
			// InitFace must run before this, because SelectInit reaches defaultView without a null
			// check.
			UIAssistor.AsyncCall(this.processor, "SelectInit", null, 150);
		}

		/// <summary>
		/// FrmMainProcessor.InitData sets this to true once the view's data has been initialised.
		/// </summary>
		public bool IsInited
		{
			get;
			set;
		}

		public FrmMainBean Bean
		{
			get
			{
				return processor.Bean;
			}
		}
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]键盘[{1}]", "SaleOrder.Index.FrmMain", e.KeyCode.ToString()), GLogEnum.KeyPress);

            base.OnKeyDown(e);

            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                    {
                        this.defaultView.ProcessKey(e);
                        break;
                    }
                case Keys.Enter:
                    {
                        this.defaultView.orderList.ScanTakeOrder();
                        break;
                    }
            }
        }

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// Visibility can change before OnLoad has built the view, and then there is nothing to
			// start or stop.
			if (this.defaultView == null)
			{
				return;
			}

			if (this.Visible)
			{
				this.defaultView.StartRefresh();
				this.defaultView.orderList.statusPanel.tabsStatus.SetStauts(0, true, true);
			}
			else
			{
				this.defaultView.StopRefresh();
			}
		}

		public void RefreshData()
		{
			try
			{
				// The reload is skipped when the view or its order list has not been built yet.
				if (defaultView != null && defaultView.orderList != null)
					this.defaultView.LoadData();
			}
			catch (Exception ex)
			{
				// The failure becomes a plain Exception whose message names this method, followed
				// by the original message.
				throw new Exception("error from SmartPos.Modules.Sale.SaleOrder.Index.FrmMain.RefreshData()\n" + ex.Message);
			}
		}

		#region InitFace

		private void InitFace()
		{
			DefaultView deftView = new DefaultView(this);
			this.defaultView = deftView;
			deftView.Dock = DockStyle.Fill;
			this.Controls.Add(deftView);
			deftView.BringToFront();
			deftView.InitFace();
			// Processes pending window messages so the newly added view can lay out and paint
			// before loading continues.
			Application.DoEvents();
		}
		#endregion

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
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(881, 570);
			this.Name = "FrmMain";
			this.Text = "点菜";
			this.ResumeLayout(false);
		}
	}
}
