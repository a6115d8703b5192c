using System.Windows.Forms;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Scan
{
    /// <summary>
    /// 扫码点餐订单的整单拒单（手机订单整单退）
    /// </summary>
    public class ScanActionBottomPanel : UserControl
    {
        private FrmMain mainForm;
        private SaleOrderProxy orderProxy = new SaleOrderProxy();

        public ScanActionBottomPanel(FrmMain _mainForm)
        {
            mainForm = _mainForm;
        }

        /// <summary>
        /// 拒绝当前手机订单：通知手机端拒单，本地整单退（退回库存、打印退菜单），成功后提示 _message
        /// </summary>
        public void RejectOrder(string _message)
        {
            SaleOrderData saleOrderData = mainForm.Bean.OrderData;
            if (saleOrderData == null) { return; }

            SQLResult<JObject> rejectResult = new MobileProxy().RejectMobileOrderApi(saleOrderData.OrderNo);
            if (!string.IsNullOrEmpty(rejectResult.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("系统提示", rejectResult.ErrMessage);
                return;
            }

            SQLResult<SaleOrderData> returnResult = orderProxy.ReturnOrder(saleOrderData);
            if (!string.IsNullOrEmpty(returnResult.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("系统提示", returnResult.ErrMessage);
                return;
            }

            saleOrderData.ItemList.ForEach((SaleItemData itemData) =>
            {
                if (itemData.ItemData.CategoryId > 0)
                {
                    SellAssistor.UpdateQuantity(itemData.ItemData, ((int)itemData.SaleQuantity * -1));
                }
            });
            new KitchenPrintProxy().KitPrint(saleOrderData, saleOrderData.ItemList, KitPrintType.Return);

            SysUIAssistor.ShowTip(_message);
        }
    }
}
