/*
 * Holds the kitchen-print detail screen's state: a single KitchenMoreModel, the local storage
 * model, kept in a private field behind a read/write property that starts as null.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail
{
    public class FrmDetailBean : FrmBaseBean
    {
        public FrmDetailBean()
            : base()
        { 
        
        }

        /// <summary>
        /// 本地存储模型
        /// </summary>
        private KitchenMoreModel m_kitchenMoreModel = null;
        public KitchenMoreModel KitchenMoreModel
        {
            get { return this.m_kitchenMoreModel; }
            set { this.m_kitchenMoreModel = value; }
        }
    }
}
