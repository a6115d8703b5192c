/*
 * Reads and writes the second-screen settings as system parameters keyed by this client's GUID:
 * on/off, media on/off, display mode, image, video and QR code paths, play interval and idle time.
 * Every getter calls SystemParmProxy.GetValue with its key and a default. Every setter writes back
 * through SetValue under the DoubleScreenSetting category, so nothing is cached between calls.
 * Booleans are stored as the text "1" or "0" and integers as decimal text. CheckOutFunc is a
 * static hook for a checkout callback taking two decimal amounts.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.DoubleScreen
{
    public class DoubleScreenProxy
    {
        /// <summary>
        /// Backing fields such as this one are overwritten on each get and only mirror the last
        /// read or write; the stored parameter is the real value.
        /// </summary>
        private bool m_enable;
        /// <summary>
        /// 是否开启副屏
        /// </summary>
        public bool Enable
        {
            get
            {
                // Only the stored text "1" means enabled; the default "0", or any other text,
                // reads as false.
                m_enable = SystemParmProxy.GetValue("sp_enable", "0", -1, _LocalGuid: m_clientGuid).Equals("1");
                return m_enable;
            }
            set
            {
                m_enable = value;
                // Unlike the other setters here, this one also updates the in-memory Npgsysparm
                // dictionary, adding the key if absent. Code that reads that dictionary then sees
                // the new value as well as the persisted one.
                if (SystemParmProxy.Npgsysparm.ContainsKey("sp_enable"))
                {
                    SystemParmProxy.Npgsysparm["sp_enable"] = m_enable ? "1" : "0";
                }
                else
                {
                    SystemParmProxy.Npgsysparm.Add("sp_enable", m_enable ? "1" : "0");
                }
                SystemParmProxy.SetValue("sp_enable", m_enable ? "1" : "0", -1, m_clientGuid, _category: SysParmsCategory.DoubleScreenSetting);
            }
        }

        /// <summary>
        /// Being static, the GUID is fetched once, on first use of the type, and shared by all
        /// instances; it scopes every parameter in this class to this client.
        /// </summary>
        private static string m_clientGuid = POS.Common.SysTool.GetClientGuid();

        private bool m_medioEnable;

        /// <summary>
        /// 是否开启多媒体功能
        /// </summary>
        public bool MedioEnable
        {
            get
            {
                // Same "1"-only rule as Enable, but the setter writes only through SetValue and
                // leaves Npgsysparm untouched.
                m_medioEnable = SystemParmProxy.GetValue("sp_medioenable", "0", -1, _LocalGuid: m_clientGuid).Equals("1");
                return m_medioEnable;
            }
            set
            {
                m_medioEnable = value;
                SystemParmProxy.SetValue("sp_medioenable", m_medioEnable ? "1" : "0", -1, m_clientGuid, _category: SysParmsCategory.DoubleScreenSetting);
            }
        }

        private DoubleScreenModel m_model;
        /// <summary>
        /// 显示模式
        /// </summary>
        public DoubleScreenModel Model
        {
            get
            {
                // Only "1" maps to FullScreenModel; the default "2" and any other text give
                // ListModel. The setter writes back "1" or "2" to match.
                m_model = SystemParmProxy.GetValue("sp_model", "2", -1, _LocalGuid: m_clientGuid).Equals("1") ? DoubleScreenModel.FullScreenModel : DoubleScreenModel.ListModel;
                return m_model;
            }
            set
            {
                m_model = value;
                SystemParmProxy.SetValue("sp_model", m_model == DoubleScreenModel.FullScreenModel ? "1" : "2", -1, m_clientGuid, _category: SysParmsCategory.DoubleScreenSetting);
            }
        }

        private string m_imgPath;
        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgPath
        {
            get
            {
                m_imgPath = SystemParmProxy.GetValue("sp_imgPath", "", -1, _LocalGuid: m_clientGuid);
                return m_imgPath;
            }
            set
            {
                // Null is stored as an empty string, which is also what the getter returns when
                // nothing is stored.
                m_imgPath = value == null ? "" : value;
                SystemParmProxy.SetValue("sp_imgPath", m_imgPath, -1, m_clientGuid, _category: SysParmsCategory.DoubleScreenSetting);
            }
        }

        private int m_playTimeSpan;
        /// <summary>
        /// 播放时间间隔
        /// </summary>
        public int PlayTimeSpan
        {
            get
            {
                // Text that is not an integer falls back to 3, the same as the stored default. For
                // example, "abc" reads as 3 while "10" reads as 10, and no range check is applied.
                if (!int.TryParse(SystemParmProxy.GetValue("sp_playTimeSpan", "3", -1, _LocalGuid: m_clientGuid), out m_playTimeSpan))
                {
                    m_playTimeSpan = 3;
                }
                return m_playTimeSpan;
            }
            set
            {
                m_playTimeSpan = value;
                SystemParmProxy.SetValue("sp_playTimeSpan", m_playTimeSpan.ToString(), -1, m_clientGuid, _category: SysParmsCategory.DoubleScreenSetting);
            }
        }

        private string m_mediaPath;
        /// <summary>
        /// 视频路径
        /// </summary>
        public string MediaPath
        {
            get
            {
                m_mediaPath = SystemParmProxy.GetValue("sp_medioPath", "", -1, _LocalGuid: m_clientGuid);
                return m_mediaPath;
            }
            set
            {
                m_mediaPath = value == null ? "" : value;
                SystemParmProxy.SetValue("sp_medioPath", m_mediaPath, -1, m_clientGuid, _category: SysParmsCategory.DoubleScreenSetting);
            }
        }

        /// <summary>
        /// 视频类型
        /// </summary>
        public string MediaType
        {
            get
            {
                // There is no backing field: the value passes straight through, "headSystem" comes
                // back when nothing is stored, and a null value is handed to SetValue unchanged.
                return SystemParmProxy.GetValue("sp_mediaType", "headSystem", -1, _LocalGuid: m_clientGuid);
            }
            set
            {
                SystemParmProxy.SetValue("sp_mediaType", value, -1, m_clientGuid, _category: SysParmsCategory.DoubleScreenSetting);
            }
        }

        private string m_twoDimeCodePath;
        /// <summary>
        /// 二维码路径
        /// </summary>
        public string TwoDimeCodePath
        {
            get
            {
                m_twoDimeCodePath = SystemParmProxy.GetValue("sp_twoDimeCodePath", "", -1, _LocalGuid: m_clientGuid);
                return m_twoDimeCodePath;
            }
            set
            {
                m_twoDimeCodePath = value == null ? "" : value;
                SystemParmProxy.SetValue("sp_twoDimeCodePath", m_twoDimeCodePath, -1, m_clientGuid, _category: SysParmsCategory.DoubleScreenSetting);
            }
        }

        private string m_remarks;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            get
            {
                m_remarks = SystemParmProxy.GetValue("sp_remarks", "", -1, _LocalGuid: m_clientGuid);
                return m_remarks;
            }
            set
            {
                // Unlike the path setters, this setter does not turn null into an empty string.
                m_remarks = value;
                SystemParmProxy.SetValue("sp_remarks", m_remarks, -1, m_clientGuid, _category: SysParmsCategory.DoubleScreenSetting);
            }
        }

        private int m_notOperateTime;
        /// <summary>
        /// 无操作时间(s)
        /// </summary>
        public int NotOperateTime
        {
            get
            {
                // Unparseable text reads as 5 seconds, matching the stored default.
                if (!int.TryParse(SystemParmProxy.GetValue("sp_notOperateTime", "5", -1, _LocalGuid: m_clientGuid), out m_notOperateTime))
                {
                    m_notOperateTime = 5;
                }
                return m_notOperateTime;
            }
            set
            {
                m_notOperateTime = value;
                SystemParmProxy.SetValue("sp_notOperateTime", m_notOperateTime.ToString(), -1, m_clientGuid, _category: SysParmsCategory.DoubleScreenSetting);
            }
        }

        /// <summary>
        /// 结账方法(参数1为优惠后金额,参数2为实收金额)
        /// </summary>
        public static System.Action<decimal, decimal> CheckOutFunc;
    }
}
