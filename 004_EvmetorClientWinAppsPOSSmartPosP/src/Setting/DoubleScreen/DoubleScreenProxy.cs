/*
 * Exposes the customer-display settings as properties that read and write through
 * SystemParm.SystemParmProxy under a client GUID resolved once for the type. Every getter fetches
 * the stored text with a default, converts it and writes it into its backing field. The fields
 * therefore hold only the last value read or written and are never consulted in place of storage.
 * Flags are stored as "1"/"0", the mode as "1"/"2" and numbers as decimal text.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Table;
using Evmetor.Common;
using System.Data;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.DoubleScreen
{
    public class DoubleScreenProxy
    {
        private bool m_enable;
        private bool m_medioEnable;
        private DoubleScreenModel m_model;
        private string m_imgPath;
        private int m_playTimeSpan;
        private string m_mediaPath;
        private string m_twoDimeCodePath;
        private string m_remarks;
        private int m_notOperateTime;
        /// <summary>
        /// Static, so one delegate taking two decimals is shared by every instance.
        /// </summary>
        public static Action<decimal, decimal> CheckOutFunc;

        public DoubleScreenProxy() { }

        /// <summary>
        /// 启用双屏
        /// </summary>
        public bool Enable
        {
            get
            {
                // Only the exact text "1" counts as enabled; any other stored text, including the
                // default "0", reads as false.
                m_enable = SystemParm.SystemParmProxy.GetValue("sp_enable", "0", m_clientGuid: m_clientGuid).Equals("1");
                return m_enable;
            }
            set
            {
                m_enable = value;
                SystemParm.SystemParmProxy.SetValue("sp_enable", m_enable ? "1" : "0", m_clientGuid: m_clientGuid);
            }
        }

        /// <summary>
        /// 启用播放视频
        /// </summary>
        public bool MedioEnable
        {
            get
            {
                m_medioEnable = SystemParm.SystemParmProxy.GetValue("sp_medioenable", "0", m_clientGuid: m_clientGuid).Equals("1");
                return m_medioEnable;
            }
            set
            {
                m_medioEnable = value;
                SystemParm.SystemParmProxy.SetValue("sp_medioenable", m_medioEnable ? "1" : "0", m_clientGuid: m_clientGuid);
            }
        }

        /// <summary>
        /// 播放模式
        /// </summary>
        public DoubleScreenModel Model
        {
            get
            {
                // Any stored value other than "1", including the default "2", maps to
                // PartScreenModel.
                m_model = SystemParm.SystemParmProxy.GetValue("sp_model", "2", m_clientGuid: m_clientGuid).Equals("1") ? DoubleScreenModel.FullScreenModel : DoubleScreenModel.PartScreenModel;
                return m_model;
            }
            set
            {
                m_model = value;
                SystemParm.SystemParmProxy.SetValue("sp_model", m_model == DoubleScreenModel.FullScreenModel ? "1" : "2", m_clientGuid: m_clientGuid);
            }
        }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgPath
        {
            get
            {
                m_imgPath = SystemParm.SystemParmProxy.GetValue("sp_imgPath", "", m_clientGuid: m_clientGuid);
                return m_imgPath;
            }
            set
            {
                // Null is stored as an empty string.
                m_imgPath = (value == null) ? "" : value;
                SystemParm.SystemParmProxy.SetValue("sp_imgPath", m_imgPath, m_clientGuid: m_clientGuid);
            }
        }

        /// <summary>
        /// 播放时间间隔
        /// </summary>
        public int PlayTimeSpan
        {
            get
            {
                // TryParse zeroes the field on failure, so it is reset to 3 for text that is not
                // an integer.
                if (!int.TryParse(SystemParm.SystemParmProxy.GetValue("sp_playTimeSpan", "3", m_clientGuid: m_clientGuid), out m_playTimeSpan))
                {
                    m_playTimeSpan = 3;
                }
                return m_playTimeSpan;
            }
            set
            {
                m_playTimeSpan = value;
                SystemParm.SystemParmProxy.SetValue("sp_playTimeSpan", m_playTimeSpan.ToString(), m_clientGuid: m_clientGuid);
            }
        }

        /// <summary>
        /// 视频路径
        /// </summary>
        public string MediaPath
        {
            get
            {
                m_mediaPath = SystemParm.SystemParmProxy.GetValue("sp_medioPath", "", m_clientGuid: m_clientGuid);
                return m_mediaPath;
            }
            set
            {
                m_mediaPath = (value == null) ? "" : value;
                SystemParm.SystemParmProxy.SetValue("sp_medioPath", m_mediaPath, m_clientGuid: m_clientGuid);
            }
        }

        /// <summary>
        /// 媒体类型
        /// </summary>
        public string MediaType
        {
            get
            {
                // No backing field: the value is read straight from storage, with "headSystem" as
                // the default, and the setter passes null through unchanged.
                return SystemParm.SystemParmProxy.GetValue("sp_mediaType", "headSystem", m_clientGuid: m_clientGuid);
            }
            set
            {
                SystemParm.SystemParmProxy.SetValue("sp_mediaType", value, m_clientGuid: m_clientGuid);
            }
        }


        /// <summary>
        /// 二维码图片路径
        /// </summary>
        public string TwoDimeCodePath
        {
            get
            {
                m_twoDimeCodePath = SystemParm.SystemParmProxy.GetValue("sp_twoDimeCodePath", "", m_clientGuid: m_clientGuid);
                return m_twoDimeCodePath;
            }
            set
            {
                m_twoDimeCodePath = (value == null) ? "" : value;
                SystemParm.SystemParmProxy.SetValue("sp_twoDimeCodePath", m_twoDimeCodePath, m_clientGuid: m_clientGuid);
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            get
            {
                m_remarks = SystemParm.SystemParmProxy.GetValue("sp_remarks", "", m_clientGuid: m_clientGuid);
                return m_remarks;
            }
            set
            {
                // Unlike the path properties, null is passed to SetValue as is.
                m_remarks = value;
                SystemParm.SystemParmProxy.SetValue("sp_remarks", m_remarks, m_clientGuid: m_clientGuid);
            }
        }

        /// <summary>
        /// 不操作时间
        /// </summary>
        public int NotOperateTime
        {
            get
            {
                // Falls back to 5 when the stored text is not an integer.
                if (!int.TryParse(SystemParm.SystemParmProxy.GetValue("sp_notOperateTime", "5", m_clientGuid: m_clientGuid), out m_notOperateTime))
                {
                    m_notOperateTime = 5;
                }
                return m_notOperateTime;
            }
            set
            {
                m_notOperateTime = value;
                SystemParm.SystemParmProxy.SetValue("sp_notOperateTime", m_notOperateTime.ToString(), m_clientGuid: m_clientGuid);
            }
        }

        /// <summary>
        /// Initialised once for the type, so every instance reads and writes its settings under the
        /// same client GUID.
        /// </summary>
        static string m_clientGuid = Evmetor.Client.WinApps.POS.Common.SysTool.GetClientGuid();
    }
}
