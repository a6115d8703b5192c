/*
 * Holds the state that FrmMain and FrmMainProcessor share: the table number the caller sets and
 * the order fetched for it.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using WCT3.PBWebBrowser;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct
{
    public class FrmMainBean : FrmBaseBean
    {
        #region variant
        
        /// <summary>
        /// Set by FrmMainProcessor.Select from the query result; it stays null until a non-empty
        /// order arrives.
        /// </summary>
        private ScanCodeOrderMasterModel m_orderData;
        private string m_tableno;

        #endregion

        #region constructor

        public FrmMainBean() : base()
        {

        }
        
        #endregion

        #region property

        public ScanCodeOrderMasterModel OrderData
        {
            get 
            { 
                return m_orderData;
            
            }
            set 
            { 
                m_orderData = value;
            }
        }

        /// <summary>
        /// Table number passed to every proxy call and placed in the edit page address.
        /// </summary>
        public string Tableno
        {
            get 
            {
                return m_tableno;
            }
            set
            {
                m_tableno = value;
            }
        }

        #endregion

        #region Methods

        #endregion
    }
}
