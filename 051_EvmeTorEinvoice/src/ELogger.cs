using System;
using EvmeTor.Einvoice.FP;

namespace EvmeTor.Einvoice
{
    /// <summary>
    /// The add-on's error and trace log; entries go to the day log of FPLog in the add-on folder.
    /// </summary>
    public static class ELogger
    {
        public static void Info(string message)
        {
            FPLog.Info(message);
        }

        public static void Error(string message)
        {
            FPLog.Info("错误：" + message);
        }

        public static void Error(Exception ex)
        {
            FPLog.Info("错误：" + ex);
        }

        public static void Error(string message, Exception ex)
        {
            FPLog.Info("错误：" + message + " " + ex);
        }
    }
}
