/*
 * Drives the kitchen-ticket detail form. It loads one KitchenMoreModel into the head, detail and
 * tail setting panels, writes the panels back, and persists the model through the proxy. It also
 * renders previews or test prints from a sample sale order. Bean and Proxy hold the same model
 * object, so panel saves reach the proxy without copying. The sample order is fetched once and
 * reused by both print paths.
 */
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail
{
    public class FrmDetailProcessor
        : FrmBaseProcessor<FrmDetail, FrmDetailBean, KitchenPrintProxy>
    {
        internal void InitData()
        {
            if (Bean?.KitchenMoreModel == null) return; 
            ShowData(Bean.KitchenMoreModel);
        }
        public FrmDetailProcessor(
            FrmDetail _face,
            KitchenPrintProxy proxy)
        {
            this.Face = _face;
            this.Bean = new FrmDetailBean();
            this.Proxy = proxy;
            this.Bean.KitchenMoreModel = proxy.KitchenMoreModel;
        }
        SaleOrderProxy m_saleOrderProxy = new SaleOrderProxy();

        SaleOrderData m_saleOrder;

        public void ShowData(KitchenMoreModel data)
        {
            Face.kitchenPrintHeadSet1.ShowData(data);
            Face.kitchenPrintDetailSet1.ShowData(data);
            Face.kitchenPrintTailSet1.ShowData(data); 
        }
        public void Save()
        {
            int iReturn = -1;
            if (Bean.KitchenMoreModel==null)
            {
                // A new model is assigned to both Bean and Proxy so the two keep pointing at the
                // same object.
                Proxy.KitchenMoreModel = Bean.KitchenMoreModel = new KitchenMoreModel();
            }
            // && stops at the first panel whose SaveData returns false, so the later panels are
            // not written. iReturn is 1 only when all three panels succeed.
            iReturn = Face.kitchenPrintHeadSet1.SaveData(Bean.KitchenMoreModel) && Face.kitchenPrintDetailSet1.SaveData(Bean.KitchenMoreModel) && Face.kitchenPrintTailSet1.SaveData(Bean.KitchenMoreModel) ? 1 : 0;
            if (iReturn!=0)
            {
                Proxy.SaveBillBaseMore();
                SysUIAssistor.ShowConfirm("保存成功", 0, 0, null);
                // The preview is redrawn with the values just saved.
                PreviewPrint();
            }
        }
        public void ReSet()
        {
            // Only the panel controls are reset. Nothing reaches the model or the proxy until
            // Save.
            Face.kitchenPrintHeadSet1.ReSet();
            Face.kitchenPrintDetailSet1.ReSet();
            Face.kitchenPrintTailSet1.ReSet();
        }
        public void TestPrint()
        {
            if(m_saleOrder==null)
            {
                m_saleOrder = m_saleOrderProxy.TestSaleOrderData();
            }
            // Printing runs on a thread-pool task. The sample order is fetched before that, on the
            // calling thread.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                Proxy.IsPrintPreView = false;
                var result=Proxy.KitPrint(m_saleOrder, m_saleOrder.ItemList, SmartPosPro.LocalMode.BizCom.KitPrintType.UnfinishedOrder,null);
                if(!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                }
            });
        }
        public void PreviewPrint()
        {
            if (m_saleOrder == null)
            {
                m_saleOrder = m_saleOrderProxy.TestSaleOrderData();
            }
            Proxy.IsPrintPreView = true;
            Proxy.PrintContentData = new PrintContentData();
            // This replaces the cached order's ItemList with only the items of that name, so later
            // TestPrint calls also print the filtered list. Repeating the filter changes nothing
            // further.
            m_saleOrder.ItemList = m_saleOrder.ItemList.FindAll(f => f.ItemName == "鸡蛋炒饭");
            var result = Proxy.KitPrint(m_saleOrder, m_saleOrder.ItemList, SmartPosPro.LocalMode.BizCom.KitPrintType.UnfinishedOrder,null);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(result.ErrMessage);
            }
            // The preview is reloaded from the PrintContentData object that was assigned before
            // KitPrint ran.
            Face.pvPreView.ReLoad(Proxy.PrintContentData);
        }
    }
}
