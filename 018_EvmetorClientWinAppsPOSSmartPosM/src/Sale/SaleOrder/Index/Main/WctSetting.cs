/*
 * Shows two on/off toggles tied to the system parameters "Wct3AutoAccount" and "Wct3PrintPremium".
 * When the control loads, LoadData reads both values from SystemParmProxy.Npgsysparm and sets the
 * toggles. Clicking a toggle logs the click, then saves the toggle's current value as "Y" or "N"
 * through SystemParmProxy.SetValue. The same value is copied into Npgsysparm only when that save
 * returns true.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main {
    public partial class WctSetting : UserControl {
        public WctSetting() {
            InitializeComponent();
        }
        public FrmIndex FrmIndex {
            get;
            set;
        }
        /// <summary>
        /// Used here only in the click log text; it stays "MeiTuan" unless FromType is set.
        /// </summary>
        private string m_fromType = "MeiTuan";
        public string FromType {
            get {
                return m_fromType;
            }
            set {
                m_fromType = value;
            }
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            InitFace();
            InitData();
            //加载数据
        }
        #region Private Events
        private void buttons_click(object sender, EventArgs e) {
            // The log records the control's name and text and the source type before any setting
            // changes.
            GLog.Instance.WriteLog(string.Format(@"点击[{0}]按钮[{1}]来源[{2}]:{3}", (sender as Control).Name, (sender as Control).Text, m_fromType, "FldSetting"), GLogEnum.Info);
            switch ((sender as Control).Name) {
                case "ckWct3AutoAccount":
                    SetAutoAccount();
                    break;
                case "ckPrintPremium":
                    SetPrintPremium();
                    break;
            }
        }
        #endregion

        #region Public Methods
        public bool LoadData() {
            // A missing parameter falls back to "Y", so auto-account starts on. Only an exact "Y"
            // counts as on: a stored "y" shows as off.
            this.ckWct3AutoAccount.Value = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "Wct3AutoAccount", "Y") == "Y";
            // Print premium falls back to "N", so it starts off when unset.
            this.ckPrintPremium.Value = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "Wct3PrintPremium","N") == "Y";
            return true;
        }
        public void SetEnabled() {
        }

        #endregion

        #region Private Methods
        private void InitFace() {
        }

        private void InitData() {
            LoadData();
        }
        private void SetAutoAccount()
        {
            try
            {
                bool IsAutoConfrim = ckWct3AutoAccount.Value;
                // Npgsysparm is updated only after SetValue reports success; -1 and null are
                // passed as given.
                if (SystemParmProxy.SetValue("Wct3AutoAccount", IsAutoConfrim ? "Y" : "N", -1, null))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "Wct3AutoAccount", IsAutoConfrim ? "Y" : "N");
                }
            }
            catch (Exception ex)
            {
                // Any exception from either call is shown in an error message and not rethrown.
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }
        }
        private void SetPrintPremium()
        {
            try
            {
                bool isPrintPremium = this.ckPrintPremium.Value;
                // Follows the same save-then-mirror steps as SetAutoAccount, for the print premium
                // key.
                if (SystemParmProxy.SetValue("Wct3PrintPremium", isPrintPremium ? "Y" : "N", -1, null))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "Wct3PrintPremium",  isPrintPremium ? "Y" : "N");
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }
        }
        #endregion
    }
}
