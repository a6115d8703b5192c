using System;
using System.Reflection;
using System.Threading.Tasks;

namespace MellaFen.Client.Common
{
    /// <summary>
    /// A function that hands back a second result through an out parameter.
    /// </summary>
    public delegate TResult OutFunc<in T, TOut, out TResult>(T arg, out TOut outArg);

    public static class TaskHelper
    {
        /// <summary>
        /// Runs the action on the factory; an exception it throws is logged with the method that
        /// started it and goes no further.
        /// </summary>
        public static Task StartNewTask(TaskFactory factory, MethodBase method, Action action)
        {
            return factory.StartNew(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Logger.InfoFormat("{0}.{1}发生异常：{2}", method == null ? "" : method.DeclaringType?.Name, method == null ? "" : method.Name, ex);
                }
            });
        }
    }

    public static class StringExtension
    {
        public static bool HasValue(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }

    public static class Logger
    {
        public static void InfoFormat(string format, params object[] args)
        {
            EVMETOR.Renbenor.Common.Utils.Logger.Instance.InfoFormat(format, args);
        }
    }

    /// <summary>
    /// The amounts are 3DES ciphertext under the maker's key, which stands nowhere in the tree; no
    /// decoder for the code's hidden strings is written, so nothing decrypts and Decrypt answers
    /// null (the callers show nothing and read 0).
    /// </summary>
    public static class TripleDESCryptoHelper
    {
        public static string Decrypt(string cipherText)
        {
            return null;
        }
    }
}
