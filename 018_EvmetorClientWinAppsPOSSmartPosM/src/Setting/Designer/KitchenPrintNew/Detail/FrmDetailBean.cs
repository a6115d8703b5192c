/*
 * Holds the detail form's kitchen print data. FrmDetailProcessor.InitData assigns it from the
 * proxy on form load, and FrmDetail reads it through its Bean property.
 */
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew.Detail
{
    public class FrmDetailBean : FrmBaseBean
    {
        private KitchenPrintNewData m_kitchenPrintNewData;
        
        #region "属性"
        public KitchenPrintNewData KitchenPrintNewData
        {
            get { return m_kitchenPrintNewData; }
            set { m_kitchenPrintNewData = value; }
        }
        #endregion
    }
}
