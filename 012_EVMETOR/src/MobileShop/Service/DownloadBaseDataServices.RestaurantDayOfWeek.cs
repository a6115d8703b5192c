#region

using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;

#endregion

namespace MobileShop.Service
{
    public partial class DownloadBaseDataServices : IDownloadBaseData
    {
        /// <summary>
        /// Each day takes one bit, from Sunday at 0x01 to Saturday at 0x40, so days combine with
        /// bitwise OR and are tested with AND. AllWeek (0x7F) equals all seven bits set. For
        /// example, Monday|Friday = 0x22 = 34.
        /// </summary>
        public enum RestaurantDayOfWeek : byte
        {
            /// <summary>
            /// 全周
            /// 127
            /// </summary>
            AllWeek = 0x7F,
            /// <summary>
            /// 周日
            /// 1
            /// </summary>
            Sunday = 0x01,
            /// <summary>
            /// 周一
            /// 2
            /// </summary>
            Monday = 0x02,
            /// <summary>
            /// 周二
            /// 4
            /// </summary>
            Tuesday = 0x04,
            /// <summary>
            /// 周三
            /// 8
            /// </summary>
            Wednesday = 0x08,
            /// <summary>
            /// 周四
            /// 16
            /// </summary>
            Thursday = 0x10,
            /// <summary>
            /// 周五
            /// 32
            /// </summary>
            Friday = 0x20,
            /// <summary>
            /// 周六
            /// 64
            /// </summary>
            Saturday = 0x40
        }
    }
}
