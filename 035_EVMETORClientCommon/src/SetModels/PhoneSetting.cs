/*
 * Holds settings for four voice extensions numbered 1 to 4, each an enable flag, a COM port and a
 * baud rate, plus a prefix and local number shared by all four. Ports and baud rates are stored as
 * text, so no numeric range is checked here.
 */
using EVMETOR.Middleware.Models;


namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 电话参数配置类
    /// </summary>
    public class PhoneSetting : Setting,ILocalSetting
    {
        /// <summary>
        /// Every string starts empty rather than null; the four enable flags are never assigned
        /// here and so start false, leaving all extensions off by default.
        /// </summary>
        public PhoneSetting()
        {
            EnablePhoneCom1 = string.Empty;
            EnablePhoneBaud1 = string.Empty;

            EnablePhoneCom2 = string.Empty;
            EnablePhoneBaud2 = string.Empty;

            EnablePhoneCom3 = string.Empty;
            EnablePhoneBaud3= string.Empty;

            EnablePhoneCom4 = string.Empty;
            EnablePhoneBaud4 = string.Empty;

            // Shared by all four extensions rather than kept per extension.
            PhonePrefix = string.Empty;
            LocalPhone = string.Empty;
        }

        #region  1号语音分机
       /// <summary>
       /// 是否启用1号
       /// </summary>
        public bool EnablePhone1 { get; set; }

      /// <summary>
      /// 1号Com口
      /// </summary>
        public string EnablePhoneCom1 { get; set; }

      /// <summary>
      /// 1号波特率
      /// </summary>
        public string EnablePhoneBaud1 { get; set; }
        #endregion

        #region 2号语音分机
      /// <summary>
        /// 是否启用2号
      /// </summary>
        public bool EnablePhone2 { get; set; }

       /// <summary>
       /// 2号Com口
       /// </summary>
        public string EnablePhoneCom2 { get; set; }

     /// <summary>
     /// 2号波特率
     /// </summary>
        public string EnablePhoneBaud2 { get; set; }
        #endregion

        #region 3号语音分机
        /// <summary>
        /// 是否启用3号
        /// </summary>
        public bool EnablePhone3 { get; set; }

        /// <summary>
        /// 3号Com口
        /// </summary>
        public string EnablePhoneCom3 { get; set; }

        /// <summary>
        /// 3号波特率
        /// </summary>
        public string EnablePhoneBaud3 { get; set; }
        #endregion

        #region 4号语音分机
        /// <summary>
        /// 是否启用4号
        /// </summary>
        public bool EnablePhone4 { get; set; }

        /// <summary>
        /// 4号Com口
        /// </summary>
        public string EnablePhoneCom4 { get; set; }

        /// <summary>
        /// 4号波特率
        /// </summary>
        public string EnablePhoneBaud4 { get; set; }
        #endregion


        #region 通用
        /// <summary>
        /// 前缀
        /// </summary>
        public string PhonePrefix { get; set; }

        /// <summary>
        /// 分机本机号码 
        /// </summary>
        public string LocalPhone { get; set; }
        #endregion

        /// <summary>
        /// Read-only fixed name, distinct from the names returned by the other setting classes
        /// beside it.
        /// </summary>
        public string LocalSettingName
        {
            get { return "PhoneSetting"; }
        }
    }
}
