/*
 * Holds the operator's UserData and creates an empty one on first read, so reading OperatorData
 * never returns null.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.Login {
    public class LoginData {
        private Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User.UserData m_operatorData;
        public LoginData() {
        }

        public Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User.UserData OperatorData {
            get {
                // Assigning null does not stick: the next read replaces it with a fresh, empty
                // UserData.
                if(m_operatorData == null) {
                    m_operatorData = new Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User.UserData();
                }
                return m_operatorData;
            }
            set {
                m_operatorData = value;
            }
        }
    }
}
