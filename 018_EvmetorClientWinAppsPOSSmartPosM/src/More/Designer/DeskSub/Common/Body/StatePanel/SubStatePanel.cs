/*
 * Shows the desk-subscription states as a row of tab headers and passes the chosen state back to
 * the owning form. On load, InitFace restyles the tab control and wires its paint and click
 * handlers. SelectStatusList then adds one tab for each entry from DeskTool.GetSubStateList and
 * selects the first. A click logs the tab, stores its state in mainForm.Bean.DeskSubState and asks
 * the form to refresh the subscription list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls.Default.TabHeader;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body.StatePanel
{
    public class SubStatePanel : UserControl
    {
        private FrmDeskSub_Subscribe mainForm;
        private DeskSubProxy deskProxy = new DeskSubProxy();
        private SubList subList;
        private Dictionary<string, DataRow> m_dictStatus;
        private int m_deskCount;
        private System.ComponentModel.IContainer components;
        private TabHeaderControl tabs;

        /// <summary>
        /// The form receives the selected state and the refresh calls, and the list reference is
        /// kept in subList.
        /// </summary>
        public SubStatePanel(FrmDeskSub_Subscribe _mainForm, SubList _subList)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            this.subList = _subList;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitFace();
        }

        private void tabs_itemPainting(TabHeaderBar _tab, TabHeaderMarkData _markData)
        {
            object obj = _tab.Data;
        }

        private void tabs_itemClick(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "StatusPanel", (sender as TabHeaderBar).Name, (sender as TabHeaderBar).Text), GLogEnum.Debug);
            ComItemData itemData = (sender as TabHeaderBar).Data.Tag as ComItemData;
            // The tab's Data.Tag holds the ComItemData stored in SelectStatusList, and that item's
            // own Tag must unbox to DeskSubState, so a null or differently typed tag throws here.
            this.mainForm.Bean.DeskSubState = (DeskSubState)itemData.Tag;
            this.mainForm.SublistReFresh();
        }

        private void InitFace()
        {
            // These values override the font and mark settings from InitializeComponent, because
            // InitFace runs at load, after the constructor.
            tabs.Font = new Font("微软雅黑", 10f, FontStyle.Bold);
            tabs.MarkData.ForeColor = Color.White;
            tabs.MarkData.IndentX = 25;
            tabs.MarkData.IndentY = 0;
            tabs.MarkData.TextOffsetX = 8;
            tabs.MarkData.TextOffsetY = 0;
            tabs.ItemPainting = tabs_itemPainting;
            tabs.ItemClick += tabs_itemClick;
            SelectStatusList();
        }

        private void SelectStatusList()
        {
            List<ComItemData> dataSource = DeskTool.GetSubStateList();
            foreach (ComItemData item in dataSource)
            {
                TabHeaderData thd_Time = new TabHeaderData();
                thd_Time.Name = item.Value;
                thd_Time.Text = item.Text;
                // Tag keeps the whole ComItemData so the click handler can read its state value
                // back.
                thd_Time.Tag = item;
                tabs.Items.Add(thd_Time);
            }
            tabs.Create();
            tabs.SetCurrentItem(0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            TabHeaderMarkData markData = new TabHeaderMarkData();
            this.tabs = new TabHeaderControl();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.BackColor = Color.White;
            this.tabs.BorderColor = Color.FromArgb(201, 201, 201);
            this.tabs.CurBar = null;
            this.tabs.DefaultIndex = 0;
            this.tabs.Dock = DockStyle.Fill;
            this.tabs.Font = new Font("微软雅黑", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.tabs.ForeColor = Color.FromArgb(40, 40, 40);
            this.tabs.ItemFillMode = ItemFillMode.Fill;
            this.tabs.ItemWidth = 90;
            this.tabs.LastIndex = -100;
            this.tabs.Location = new Point(0, 0);
            this.tabs.Margin = new Padding(3, 4, 3, 4);
            markData.BackColor = Color.Green;
            markData.Font = new Font("Arial", 9f);
            markData.ForeColor = Color.White;
            markData.IndentX = 30;
            markData.IndentY = 30;
            markData.LinkCtrl = null;
            markData.TextOffsetX = 12;
            markData.TextOffsetY = 3;
            this.tabs.MarkData = markData;
            this.tabs.Name = "tabs";
            this.tabs.Padding = new Padding(1);
            this.tabs.SelectedBackColor = Color.FromArgb(255, 227, 0);
            this.tabs.SelectedForeColor = Color.FromArgb(40, 40, 40);
            this.tabs.Size = new Size(597, 60);
            this.tabs.TabIndex = 5;
            // 
            // SubStatePanel
            // 
            this.AutoScaleDimensions = new SizeF(12f, 26f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabs);
            this.Font = new Font("微软雅黑", 14f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            this.Margin = new Padding(0);
            this.Name = "SubStatusPanel";
            this.Padding = new Padding(0, 0, 0, 10);
            this.Size = new Size(597, 70);
            this.ResumeLayout(false);
        }

    }

}
