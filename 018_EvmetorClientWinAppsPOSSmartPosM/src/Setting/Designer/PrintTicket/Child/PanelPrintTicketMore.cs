/*
 * Mirrors two receipt options between check boxes and the ReceiptBaseMoreModel of an assigned
 * PrintTicketProxy. On load the model flags are copied into the boxes; Save, reached through
 * SaveData or the confirm button, copies the box states back into the same model. The proxy must
 * be assigned before the panel first loads, or the boxes keep their designer state.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.Child
{
    public partial class PanelPrintTicketMore : UserControl
    {      
        /// <summary>
        /// 打印小票数据管理器
        /// </summary>
        private PrintTicketProxy m_printTicketProxy;

        public PanelPrintTicketMore()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 数据管理器
        /// </summary>
        public PrintTicketProxy PrintTicketProxy
        {
            set { m_printTicketProxy = value; }
            get { return m_printTicketProxy; }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool SaveData()
        {
            // Public entry for the owning form; returns false when Save fails.
            return Save();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // InitData runs only here, so a proxy assigned after loading is not shown until the
            // next load.
            InitData();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitData()
        {
            // With no proxy the check boxes stay unchecked as built by the designer.
            if (m_printTicketProxy == null)
            {
                return;
            }
            chkPrintConsumerCount.Checked = m_printTicketProxy.ReceiptBaseMoreModel.IsPrintConsumerCount;
            chkPrintCurrentSorce.Checked = m_printTicketProxy.ReceiptBaseMoreModel.IsPrintCurrentSorce;
        }

        #region 回调

        /// <summary>
        /// 按钮单击事件
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]:{2}",
                    (sender as Control).Name,
                    (sender as Control).Text,
                    "PanelKitchenPrintMore"),
                    GLogEnum.bizOperated);

            // Dispatch goes by control Name, so renaming a button changes its behavior.
            string tag = (sender as Control).Name;
            switch (tag)
            {
                case "btnConfirm":    //确定
                    // The panel stays visible when saving fails, so the user can see the error and
                    // retry.
                    if (!Save())
                    {
                        return;
                    }
                    Hide();
                    return;
                case "btnClose":
                // Close and cancel hide without writing, leaving the model unchanged.
                case "btnCancel":
                    Hide();
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private bool Save()
        {
            // Any exception here, including a null proxy, is shown to the user and reported as
            // false instead of being thrown.
            try
            {
                m_printTicketProxy.ReceiptBaseMoreModel.IsPrintConsumerCount = chkPrintConsumerCount.Checked;
                m_printTicketProxy.ReceiptBaseMoreModel.IsPrintCurrentSorce = chkPrintCurrentSorce.Checked;
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage("保存厨打更多设置异常:" + ex.Message);
                return false;
            }
            return true;
        }

        #endregion
    }
}
