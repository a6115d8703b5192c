/*
 * Holds the state behind the member main form, which is the member record most recently shown by
 * FrmMainProcessor.ShowData, exposed through a plain get/set property that stores the reference it
 * is given without checks.
 */
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Member.Archive;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.StoredValue.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member
{
    public class FrmMainBean : FrmBaseBean
    {
        public FrmMainBean()
            : base()
        {

        }

        /// <summary>
        /// Null until ShowData stores a lookup result; a failed lookup in Select never reaches
        /// ShowData, so the earlier member stays here.
        /// </summary>
        private MemberData m_memberData;

        public MemberData MemberData
        {
            get { return m_memberData; }
            set { m_memberData = value; }
        }
    }
}
