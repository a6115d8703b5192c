using System;

namespace EVMETOR.Core
{
    /// <summary>
    /// 启动失败的处理方式
    /// </summary>
    public enum StartupExceptionKind
    {
        AlertAndContinue,
        AlertAndExit,
        DebugAndContinue,
        DebugAndExit,
        DebugAlertAndContinue,
        DebugAlertAndExit,
        UserConfirm,
        UserConfirmAndDebug,
        /// <summary>
        /// 本地数据缺失
        /// </summary>
        DataMissing,
        /// <summary>
        /// 找不到启动的服务类型
        /// </summary>
        NoStartType,
    }

    /// <summary>
    /// 启动过程中的异常
    /// </summary>
    [Serializable]
    public class StartupException : Exception
    {
        public StartupExceptionKind Kind { get; private set; }

        public StartupException(string message)
            : this(message, StartupExceptionKind.AlertAndExit)
        {
        }

        public StartupException(string message, StartupExceptionKind kind)
            : base(message)
        {
            this.Kind = kind;
        }
    }
}
