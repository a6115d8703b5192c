using System.Collections.Concurrent;

namespace JalviNo.Dinner.WCT3.ClientService
{
    /// <summary>
    /// 整单备注按账单号暂存在内存（v5 下单时存，结账时随账单送出）
    /// </summary>
    public static class MemoDictUtil
    {
        private static readonly ConcurrentDictionary<string, string> memos = new ConcurrentDictionary<string, string>();

        public static void Set(string billno, string memo)
        {
            memos[billno] = memo;
        }

        /// <summary>
        /// 账单的备注；未存时为空
        /// </summary>
        public static string Get(string billno)
        {
            string memo;
            return memos.TryGetValue(billno, out memo) ? memo : "";
        }
    }
}
