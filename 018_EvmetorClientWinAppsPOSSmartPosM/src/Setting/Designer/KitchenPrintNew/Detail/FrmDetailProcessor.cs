/*
 * Binds the detail form to a new bean and a kitchen print proxy, both created in the constructor.
 * InitData overwrites the bean's data with the result of the proxy's GetAll.
 */
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrintNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew.Detail
{
    public class FrmDetailProcessor : FrmBaseProcessor<FrmDetail, FrmDetailBean, KitchenPrintNewProxy>
    {
        public FrmDetailProcessor(FrmDetail _face)
        {
            Face = _face;
            Bean = new FrmDetailBean();
            Proxy = new KitchenPrintNewProxy();
        }

        #region "外观操作"
        /// <summary>
        /// FrmDetail calls this from OnLoad. Each call fetches the data again rather than reusing
        /// what the bean already holds.
        /// </summary>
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
