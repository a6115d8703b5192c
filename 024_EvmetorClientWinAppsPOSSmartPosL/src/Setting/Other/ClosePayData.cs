/*
 * Holds two plain properties, an enable flag and a display duration, each copying its field
 * unchanged.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.Other
{
    /// <summary>
    /// 买完单后是否弹出界面
    /// </summary>
    public class ClosePayData
    {
        private bool isClosePayViewEnabled;
        /// <summary>
        /// 是否买完单后弹出界面
        /// </summary>
        public bool IsClosePayViewEnabled
        {
            get { return isClosePayViewEnabled; }
            set { isClosePayViewEnabled = value; }
        }

        /// <summary>
        /// An int with no unit or range given here; zero or negative values are kept as set.
        /// </summary>
        private int closePayTime;
        /// <summary>
        /// 买完单后界面显示时间
        /// </summary>
        public int ClosePayTime
        {
            get { return closePayTime; }
            set { closePayTime = value; }
        }

    }
}
