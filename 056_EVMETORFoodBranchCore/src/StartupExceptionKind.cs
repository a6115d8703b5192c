/*
 * Ways to handle an exception during startup, combining debugging, logging, an alert box and user
 * confirmation with either continuing or exiting; values are numbered from 0.
 */
namespace EVMETOR.Food.Branch.Core
{
    public enum StartupExceptionKind
    {
        AlertAndContinue,//Debug模式调试，Release模式弹出提示框
        AlertAndExit,//Debug模式调试，Release模式弹出提示框后退出
        DebugAndContinue,//Debug模式调试，Release模式退回日志记录后继续
        DebugAndExit,//Debug模式调试，Release模式退回日志记录后退出
        DebugAlertAndContinue, //Debug模式调试，Release模式退回日志记录并提示框后继续
        DebugAlertAndExit, //Debug模式调试，Release模式退回日志记录并提示框后退出

        UserConfirm, //退回并有用户确认继续

        UserConfirmAndDebug,//退回记录日志，有用户确认继续，并Debug模式调试
    }
}
