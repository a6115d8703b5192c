// Stand-in for the IssO2O dongle licence library (a native library wrapped for .NET; no dongle or
// licence server can be had here). It always refuses: InitPos answers 1 (failed), so the helper
// never marks the licence as passed, and the amount encryption that needs an opened dongle throws.
using System;

namespace JalviNo.Dinner.WCT3.KZClientService.Common
{
    public static class IssO2O
    {
        private const string Refused = "加密锁不可用";

        /// <summary>
        /// Session id of the database connection that the licence is tied to.
        /// </summary>
        public static int spdid;

        public static string lpszServer;

        public static string dbName;

        /// <summary>
        /// Set by the caller once InitPos answered 0.
        /// </summary>
        public static bool InitSucess;

        /// <summary>
        /// Opens the licence for a product on a database: 0 passed, 1 failed, 2 trial over, 3 too
        /// many users. Always 1 here.
        /// </summary>
        public static int InitPos(string productCode, string appName, string server, string database, string userId, string password, int spid)
        {
            return 1;
        }

        public static string GetDongleInfo()
        {
            return string.Empty;
        }

        public static string GetLastMessage(string server, string database)
        {
            return Refused;
        }

        public static string AmountEncrypt(decimal amount)
        {
            throw new InvalidOperationException(Refused);
        }

        public static decimal AmountDecrypt(string text)
        {
            throw new InvalidOperationException(Refused);
        }

        /// <summary>
        /// Order string of a sale bill, signed by the dongle: 0 and the string in result when the
        /// dongle answers. Always 1 (failed) here.
        /// </summary>
        public static int of_cyorderstr(int type, string billNo, string time, string productCode, System.Text.StringBuilder result, int resultSize)
        {
            return 1;
        }
    }
}
