/*
 * Keeps the more-settings data: the constructor loads it through the base class's GetAll, callers
 * read or replace it via Data, and Save writes it back through SaveAll under
 * SysParmsCategory.开台选人数.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.More;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Base;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.MoreSetting
{
    /// <summary>
    /// 更多设置代理类
    /// </summary>
    public class MoreSettingProxy : BaseSettingProxy<MoreSettingData>
    {
        private MoreSettingData m_data;
        public MoreSettingProxy()
        {
            // Loading here means Data is already filled when construction ends.
            Get();
        }
        public MoreSettingData Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        public void Get()
        {
            m_data= GetAll(null);
        }

        public bool Save()
        {
         // Saves whatever object Data holds at the time of the call, including one assigned
         // through the setter.
         return   SaveAll(m_data,  SysParmsCategory.开台选人数);
        }


        private string m_allKeyIds = "";

       
    }
}
