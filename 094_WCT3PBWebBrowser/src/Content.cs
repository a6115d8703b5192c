/*
 * Process-wide static settings: BootUp.Open fills the shop, branch, table, employee and both
 * server addresses, and nothing here resets them.
 */
namespace WCT3.PBWebBrowser
{
    public static class Content
    {
        public static string baseUrl { get; set; }

        public static string shopid { get; set; }

        public static string branchno { get; set; }

        public static string tableno { get; set; }

        public static string empno { get; set; }

        public static string websocketurl { get; set; }
    }
}
