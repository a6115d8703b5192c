/*
 * Defines the contract for AI recognition adapters. A static file check runs first, then Init,
 * RecoItem and MarkItem, with SyncItem and Dispose available to override; every call returns an
 * AIBalacnceResult instead of throwing. CheckFiles is static and keyed by a name, so it can run
 * before any adapter is built. WriteLog sends adapter messages to the balance log only while the
 * factory's AI-logging flag is on.
 */
namespace EVMETOR.Balance
{
    using EVMETOR.Balance;
    using EVMETOR.Balance.AIBalance;
    using EVMETOR.Balance.Utils;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public abstract class AIBalanceBase
    {
        /// <summary>
        /// Maps each supported name to the DLL file names that CheckFiles expects in the startup
        /// folder. A name that is not a key here makes the indexer throw KeyNotFoundException
        /// instead of returning the message.
        /// </summary>
        private static Dictionary<string, List<string>> AIBalanceFiles = new Dictionary<string, List<string>>
        {
            { 
                "进化动力",
                new List<string> { "libcurl.dll", "libeay32.dll", "RetailBot_win.dll", "ssleay32.dll", "zlibwapi.dll" }
            },
            { 
                "由由科技",
                new List<string> { "AForge.Video.DirectShow.dll", "AForge.Video.dll" }
            }
        };

        /// <summary>
        /// Returns string.Empty when every listed file exists and a fixed missing-files message
        /// otherwise. The loop stops at the first missing file, so the message never says which
        /// file is absent.
        /// </summary>
        public static string CheckFiles(string name)
        {
            bool isExisted = true;
            foreach (string file in AIBalanceFiles[name])
            {
                if (!File.Exists($@"{Application.StartupPath}\{file}"))
                {
                    isExisted = false;
                    break;
                }
            }
            if (!isExisted)
            {
                return @"缺少必要的AI接口所需文件，请确认产品是否对接了AI识别功能";
            }
            return string.Empty;
        }

        /// <summary>
        /// The base Dispose and SyncItem (below) do nothing and report success, so a subclass
        /// overrides them only when it holds resources or needs item syncing.
        /// </summary>
        public virtual AIBalacnceResult<string> Dispose()
        {
            return new AIBalacnceResult<string> { IsSuccess = true };
        }

        public abstract AIBalacnceResult<string> Init(string json = "");
        public abstract AIBalacnceResult<AIBalance.RecorgnizeItems> RecoItem(string json = "");
        public abstract AIBalacnceResult<string> MarkItem(string uid, ItemInfo item, string json = "");
        public virtual AIBalacnceResult<string> SyncItem(List<ItemInfo> items)
        {
            return new AIBalacnceResult<string> { IsSuccess = true };
        }

        /// <summary>
        /// 记录AI接口日志
        /// </summary>
        /// <param name="s">日志内容</param>
        public virtual void WriteLog(string s)
        {
            // Logs only while the factory flag is set; otherwise the text is dropped.
            if (EvmetorBalanceFatory.IsLogAI)
            {
                GLog.WriteBalanceLog(s);
            }
        }
    }
}
