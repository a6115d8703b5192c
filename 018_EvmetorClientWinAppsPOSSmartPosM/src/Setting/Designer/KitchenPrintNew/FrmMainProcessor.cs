/*
 * Binds a main form to a new bean and kitchen print proxy created in its constructor. InitData
 * stores the proxy's GetAll result on the bean and overwrites the previous data.
 */
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrintNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew
{
    public class FrmMainProcessor : FrmBaseProcessor<FrmMain,FrmMainBean, KitchenPrintNewProxy>
    {
        public FrmMainProcessor(FrmMain _face)
        {
            Face = _face;
            Bean = new FrmMainBean();
            Proxy = new KitchenPrintNewProxy();
        }

        #region "外观操作"
        internal void InitData()
        {
            Bean.KitchenPrintNewData = Proxy.GetAll();
        }

        public void ShowData(KitchenPrintNewData data)
        {
        }
        #endregion
    }
}
