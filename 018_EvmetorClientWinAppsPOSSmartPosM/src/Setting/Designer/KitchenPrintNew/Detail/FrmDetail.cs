/*
 * Runs the kitchen print detail settings form. The constructor builds the layout, creates a
 * processor bound to this form, and loads a one-line sample into the preview. On load, the
 * processor fetches all kitchen print data through its proxy into the bean that Bean exposes.
 * Button clicks are logged, and btn_Click stops with a prompt on a non-master POS.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew.Detail
{
    public partial class FrmDetail : FrmSetBase
    {
        public FrmDetail()
        {
            // Must come before the preview reload below, because pvPreView is only created inside
            // InitializeComponent.
            InitializeComponent();
            // Created before OnLoad because InitFace and the Bean property both read processor.
            processor = new FrmDetailProcessor(this);

            //参数模拟
            var content = new SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail.PrintContentData();
            // The sample is one content holding one line holding one block with fixed text.
            var line = new SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail.PrintLineData();
            content.printLineDataList.Add(line);
            var block = new SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail.PrintBlockData();
            line.PrintBlockDataList.Add(block);
            block.Text = "测试打印";
            pvPreView.ReLoad(content);
        }

        private FrmDetailProcessor processor;
        private SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();
        /// <summary>
        /// This is the same object that InitData fills, so its KitchenPrintNewData stays null until
        /// OnLoad has run.
        /// </summary>
        public FrmDetailBean Bean
        {
            get { return processor.Bean; }
        }

        #region 重写函数

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }
        
        #endregion

        private void buttons_click(object sender, EventArgs e)
        {
            // {0} is a fixed form label, {1} is the control name and {2} is its text.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "KitchenPrintNew.FrmMain",
                  ((sender as Control).Name),(sender as Control).Text));
            switch ((sender as Control).Name)
            {
                case "btnSearch":
                    break;
                case "btnemploy":
                    break;
                case "btnGetCardId":
                    break;
            }
        }

        #region "UI"

        private void InitFace()
        {
            processor.InitData();
        }

        #endregion

        private void btn_Click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Designer.KitchenPrint",
              ((sender as Control).Name), (sender as Control).Text));
            // Checked before the name switch, so on a secondary POS no case is reached.
            if(!m_sQLiteSyncSaleProxy.IsMasterPos)
                {
                    SysUIAssistor.ShowPrompt("副收银禁止厨打设置");
                    return;
                }

            var c = sender as Control;
            if (c == null)
            {
                return;
            }

            switch (c.Name)
            {
                case "btnPrint":
                    break;
                case "btnNPrint":
                    
                    break;
                case "chkTotalDish":
                    break;
                case "btnSave":
                    break;
                case "btnMore":
                    break;
                default:
                    break;
            }

        }
    }
}
