/*
 * Shows a grid of tile buttons and forwards each tile click to whoever set AfterItemClick. OnLoad
 * attaches item_click to every tile in panel2, and item_click passes the clicked ButtonItem on as
 * sender, so the host can tell which tile was pressed.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Home
{
    //首页相关逻辑
    public partial class FrmHome : Form
    {

        /// <summary>
        /// Single callback slot set by the host; while it is null, tile clicks are dropped.
        /// </summary>
        public EventHandler AfterItemClick;

        public FrmHome()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //绑定Item事件
            foreach (Control btn in this.panel2.Controls)
            {
                // The designer puts only ButtonItem tiles in panel2, including the hidden card
                // tile, so each cast finds a tile.
                ButtonItem button = btn as ButtonItem;
                button.EventHandler += new EventHandler(item_click);
            }
        }

        //响应窗口大小改变
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        #region private method

        private void item_click(object sender, EventArgs e)
        {
            if (this.AfterItemClick != null)
                this.AfterItemClick(sender as ButtonItem, e);
        }

        #endregion

        #region method

        public void InitFace()
        {
            
        }

        private void InitData()
        {

        }
        #endregion
    }
}
