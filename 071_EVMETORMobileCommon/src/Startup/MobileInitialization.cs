/*
 * Exposes Initialize as the public startup entry, which hands off to the private InitConfig step.
 */
using System.Windows.Forms;

namespace EVMETOR.Mobile.Common.Startup
{
    /// <summary>
    /// 系统初始化
    /// </summary>
    public class MobileInitialization
    {
        /// <summary>
        /// 系统初始化
        /// </summary>
        public void Initialize()
        {
            InitConfig();
        }

        private void InitConfig()
        {

        }
    }
}
