using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    /// <summary>
    /// 桌台格子配色：空闲与使用中的顶栏、格子背景色
    /// </summary>
    public class DeskColor
    {
        /// <summary>
        /// 空闲顶栏背景色
        /// </summary>
        public Color TopBackground { get; set; }

        /// <summary>
        /// 使用中顶栏背景色
        /// </summary>
        public Color UsingTopBackground { get; set; }

        /// <summary>
        /// 空闲格子背景色
        /// </summary>
        public Color CellBackColor { get; set; }

        /// <summary>
        /// 使用中格子背景色
        /// </summary>
        public Color UsingCellBackColor { get; set; }
    }
}
