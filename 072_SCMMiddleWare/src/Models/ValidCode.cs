/*
 * Models an SMS verification code and renders its message text. ValidCodeType tags the purpose of
 * the code. ToString picks a template by type and fills in the product name from ServiceConfig
 * together with the code, or the old mobile number for account changes. SetSelfMessage builds
 * custom text from the code and switches the type to Default, whose ToString returns that text.
 * UniqueId is created lazily as a GUID without hyphens.
 */
using System;
using SCM.Core.Base;

namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// Each member's value is the character code of its char literal, so editing a character
    /// changes the stored integer for that member.
    /// </summary>
    public enum ValidCodeType
    {
        ChangeAccount   = ':',


        FoundPwd        = '!',
        
        /// <summary>
        /// 用于不做验证处理的短信发送
        /// </summary>
        Default         = '@',

        /// <summary>
        /// 绑定验证码还依据合法性进行进一步验证
        /// </summary>
        Bind            = '/',

        /// <summary>
        /// 忘记密码
        /// </summary>
        ForgetPwd       = '>',

        /// <summary>
        /// 重置账套
        /// </summary>
        ResetAccount    = '<',

        /// <summary>
        /// 重置密码
        /// </summary>
        ResetPassword   = ')',
        
        /// <summary>
        /// 注册
        /// </summary>
        Regist          = '[',


        /// <summary>
        /// 登录
        /// </summary>
        Login           = ']',

    }

    public class ValidCode:IMessage
    {
        public ValidCode()
        {
            // New codes start as Default, so ToString returns the custom text, which stays empty
            // until SetSelfMessage runs, unless CodeType is changed first.
            this.CodeType = ValidCodeType.Default;
        }

        public string Mobile { get; set; }

        public string Code { get; set ; }

        private string _privateCode = string.Empty;

        /// <summary>
        /// 切换账套新手机号码会往旧手机号发短验证信,极易用新手机验证旧手机号;
        /// 故此进行设置并新选择录入形式.
        /// </summary>
        public string OldMobile { get; set; }

        /// <summary>
        /// 验证码类型，说明了验证码的用途
        /// </summary>
        public ValidCodeType CodeType { get; set; }


        /// <summary>
        /// Bind, Regist and Login put the configured product name in {0} and Code in {1}, and
        /// ChangeAccount puts OldMobile in {0}. FoundPwd uses only Code. ForgetPwd, ResetAccount,
        /// ResetPassword and any undefined value fall to the default branch and return an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;
            switch (this.CodeType)
            {
                case ValidCodeType.Bind:
                    str = string.Format(MessageContent.Bind_User_SmS_Template, ServiceConfig.Current.ProductionName, this.Code);
                    break;
                case ValidCodeType.Regist:
                    str = string.Format(MessageContent.Regist_User_SmS_Template, ServiceConfig.Current.ProductionName, this.Code);
                    break;
                case ValidCodeType.Login:
                    str = string.Format(MessageContent.Login_User_SmS_Template, ServiceConfig.Current.ProductionName, this.Code);
                    break;
                case ValidCodeType.ChangeAccount:
                    str = string.Format(MessageContent.Account_ChangeAccount_SmS_Template, OldMobile, this.Code);
                    break;
                case ValidCodeType.FoundPwd:
                    str = string.Format(MessageContent.Account_Pwd_SmS_Template, this.Code);
                    break;
                case ValidCodeType.Default:
                    str = _selfMessage;
                    break;
                default:
                    break;
            }
            return str;
        }

        /// <summary>
        /// 自定义发送文本信息内容
        /// </summary>
        private string _selfMessage = string.Empty;
        /// <summary>
        /// Calls the formatter once with the current Code and stores the result, so changing Code
        /// later does not update the text. The type is forced to Default so ToString returns this
        /// text. A null formatter throws here.
        /// </summary>
        public void SetSelfMessage(Func<string, string> foramter)
        {
            this._selfMessage = foramter(this.Code);
            this.CodeType = ValidCodeType.Default;
        }

        /// <summary>
        /// 当前验证码唯一标识符
        /// </summary>
        public string UniqueId
        {
            get
            {
                // Generated on first read in "N" format, 32 hex digits with no hyphens. Assigning
                // null or empty makes the next read generate a fresh id.
                if (string.IsNullOrEmpty(this._privateCode))
                    this._privateCode = Guid.NewGuid().ToString("N");
                return this._privateCode;
            }
            set
            {
                this._privateCode = value;
            }
        }

        /// <summary>
        /// 短信请求响应结果
        /// </summary>
        public string[] SmSResult { get; set; }

        public bool SmsSendState { get; set; }

        /// <summary>
        /// 短信发送成功
        /// </summary>
        public DateTime SmsSuccessTime { get; set; }

        /// <summary>
        /// Templates are private to this class and are filled only by ToString.
        /// </summary>
        private sealed class MessageContent
        {
            /// <summary>
            /// 授权员工操作验证码
            /// </summary>
            public const string Bind_User_SmS_Template = "[云鼎系统]您在{0}申请绑定，验证码：{1}(3分钟内有效)";
            /// <summary>
            /// 授权账套登录验证码
            /// </summary>
            public const string Login_User_SmS_Template = "[云鼎系统]您在{0}申请登录，验证码：{1}(3分钟内有效)";
            /// <summary>
            /// 授权账套新注册用户验证码
            /// </summary>
            public const string Regist_User_SmS_Template = "[云鼎系统]您在{0}申请注册，验证码：{1}(3分钟内有效)";

            //账户模块通用短信验证码
            /// <summary>
            /// 账套切用户验证码
            /// </summary>
            public const string Account_ChangeAccount_SmS_Template = "[云鼎系统]您在申请更换账套,原账套为:{0}，验证码：{1}(3分钟内有效)";
            /// <summary>
            /// 账套密码重置验证码
            /// </summary>
            public const string Account_Pwd_SmS_Template = "[云鼎系统]您在申请修改密码，验证码：{0}(3分钟内有效)";
        }
    }
}
