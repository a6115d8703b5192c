/*
 * Shows desk states as a row of tabs; clicking a tab filters the sale desk list by that state. On
 * load, InitFace styles the tab marks, hooks the paint and click handlers and calls
 * SelectStatusList. That method turns each entry from DeskTool.GetStateList into a tab, builds the
 * tabs and selects the first one. A click stores the tab's DeskState on the main form's Bean and
 * then asks the view's desk list to refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;


using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls;
using Microsoft.WinControls.Default.TabHeader;

using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.ViewDefault;



namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk.StatusPanel
{
    /// <summary>
    /// Serializable holder for a status label's name, text, font and colours; by default the name
    /// is empty, the text black and the tips white on green.
    /// </summary>
    [Serializable()]
    public class StatusData
    {

        public StatusData() { }

        string m_name = "";
        public string Name
        {
            get { return m_name; }
            set
            {
                m_name = value;
            }
        }

        string m_text;
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }


        Color m_foreColor = Color.Black;
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        System.Drawing.Font m_font;
        public System.Drawing.Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        Color m_tipForeColor = Color.White;
        public Color TipForeColor
        {
            get { return m_tipForeColor; }
            set { m_tipForeColor = value; }
        }

        Color m_tipBackColor = Color.Green;
        public Color TipBackColor 
        {
            get { return m_tipBackColor; }
            set { m_tipBackColor = value; }
        }

        int m_tipCount;
    }

    public partial class StatusPanel : UserControl
    {
        FrmMain mainForm;
        DefaultView view;
        int m_deskCount;
        DeskProxy deskProxy = new DeskProxy();

        #region 布局初始化过程
        /// <summary>
        /// Both arguments must be non-null: the click handler writes to mainForm.Bean and refreshes
        /// view.deskList.
        /// </summary>
        public StatusPanel(FrmMain _mainForm, DefaultView _view)
        {
            InitializeComponent();
            mainForm = _mainForm;
            view = _view;
        }
        #endregion

        #region 数据加载及显示过程
        /// <summary>
        /// Tabs are built when the control loads, not in the constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitFace();
        }

        Dictionary<string, DataRow> m_dictStatus;

        /// <summary>
        /// Called by the tab control for each tab it paints; it hands the bar to RefreshStatus.
        /// </summary>
        private void tabs_itemPainting(TabHeaderBar _tab, TabHeaderMarkData _markData)
        {
            TabHeaderData data = _tab.Data as TabHeaderData;
            RefreshStatus(_tab);
        }

        public void RefreshStatus(TabHeaderBar _tab)
        {
        }
        #endregion

        #region 事件
        /// <summary>
        /// 点击状态标签时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabs_itemClick(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(String.Format("点击[{1}]按钮[{2}]:{0}", "StatusPanel", (sender as TabHeaderBar).Name, (sender as TabHeaderBar).Text), GLogEnum.UserAction);
            // Each tab's Tag is the state entry added in SelectStatusList, and that entry's own
            // Tag is cast to DeskState.
            ComItemData itemData= (sender as TabHeaderBar).Data.Tag as ComItemData;
            // The chosen state is stored on the bean before the desk list refresh is requested.
            mainForm.Bean.DeskState = (DeskState)itemData.Tag;

            view.deskList.RefreshDeskList(true);
        }
        #endregion

        #region 控制相关的方法
        /// <summary>
        /// 초기화처리
        /// </summary>
        private void InitFace()
        {
            //标签
            this.tabs.Font = new System.Drawing.Font("微软雅黑", 10, FontStyle.Bold);
            this.tabs.MarkData.ForeColor = Color.White;
            this.tabs.MarkData.IndentX = 25;
            this.tabs.MarkData.IndentY = 0;
            this.tabs.MarkData.TextOffsetX = 8;
            this.tabs.MarkData.TextOffsetY = 0;
            // ItemPainting is assigned, replacing any earlier handler, while ItemClick is added
            // with +=.
            this.tabs.ItemPainting = this.tabs_itemPainting;
            this.tabs.ItemClick += tabs_itemClick;
            SelectStatusList();
        }

        #endregion

        #region 查询状态列表
        /// <summary>
        /// Each state entry becomes one tab, using its Value as the name, its Text as the label and
        /// the entry itself as Tag for the click handler.
        /// </summary>
        private void SelectStatusList()
        {
            var states = DeskTool.GetStateList();
            foreach (var item in states)
            {
                TabHeaderData data = new TabHeaderData();
                data.Name = item.Value;
                data.Text = item.Text;
                data.Tag = item;
                this.tabs.Items.Add(data);
            }
            // Create builds the bars from Items; then the first tab, index 0, is marked as
            // current.
            this.tabs.Create();
            this.tabs.SetCurrentItem(0, false);


            // Runs after the tabs exist.
            SelectStatusSummary();

        }

        public void SelectStatusSummary()
        {
          
        }
        #endregion
    }
}
