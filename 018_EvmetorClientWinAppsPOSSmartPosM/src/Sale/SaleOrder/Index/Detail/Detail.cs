using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Net;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Scan;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail
{
    /// <summary>
    /// 订单明细：按订单渠道显示扫码点餐明细（"Scan"）或网络订单明细（其它渠道）
    /// </summary>
    public class Detail : UserControl
    {
        private FrmMain mainForm;
        private DefaultView view;

        public NetDetail netDetail;
        public ScanDetail scanDetail;
        private DetailChildBase m_current;

        public Detail(FrmMain _mainForm, DefaultView _view)
        {
            this.mainForm = _mainForm;
            this.view = _view;
        }

        public void InitFace()
        {
            netDetail = new NetDetail(mainForm, view, this);
            netDetail.Dock = DockStyle.Fill;
            scanDetail = new ScanDetail(mainForm, view, this);
            scanDetail.Dock = DockStyle.Fill;
            this.Controls.Add(netDetail);
            this.Controls.Add(scanDetail);
            SwitchView("");
        }

        /// <summary>
        /// 切换订单渠道：扫码点餐显示 scanDetail，其它渠道显示 netDetail
        /// </summary>
        public void SwitchView(string _sourceCode)
        {
            netDetail.SourceCode = _sourceCode;
            m_current = _sourceCode == "Scan" ? (DetailChildBase)scanDetail : netDetail;
            netDetail.Visible = m_current == netDetail;
            scanDetail.Visible = m_current == scanDetail;
        }

        public void ProcessKey(KeyEventArgs e)
        {
            m_current.ProcessKey(e);
        }

        public void RefreshOrder()
        {
            m_current.RefreshOrder();
        }
    }
}
