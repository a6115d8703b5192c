/*
 * DownloadParamModel is one stored parameter (key, value, menu code, store, POS number and backup
 * name), and parmsCategory turns its menu code into a category label. SysParamModel describes a
 * parameter backup and renders its two millisecond epoch timestamps as local-time strings.
 */
using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Sysparms
{
    public class DownloadParamModel
    {

        /// <summary>
        /// 租户Id
        /// </summary>
        public long tenantId { get; set; }

        /// <summary>
        /// 备份名称
        /// </summary>
        public string backupName { get; set; }

        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 门店Id
        /// </summary>
        public long branchId { get; set; }

        /// <summary>
        ///参数键名
        /// </summary>
        public string keyId { get; set; }

        /// <summary>
        /// 参数值
        /// </summary>
        public string keyValue { get; set; }

        /// <summary>
        /// 菜单模块
        /// </summary>
        public string menu { get; set; }

        /// <summary>
        /// 堂食机机号
        /// </summary>
        public string posId { get; set; }

        /// <summary>
        /// Read-only and recomputed from menu on every read; there is no stored category.
        /// </summary>
        public string parmsCategory
        {
            get
            {
                string str = "";
                // Matches the exact string only, so "01" or " 1" hit no case. A null menu matches
                // no label either, leaving the empty result.
                switch (menu)
                {
                    // Codes run from "0" to "18", each mapped to a fixed label; e.g. menu "4"
                    // yields the shortcut-key label.
                    case "0":
                        str = "其他" ;
                        break;
                    case "1":
                        str = "小票打印";
                        break;
                    case "2":
                        str = "厨房打印";
                        break;
                    case "3":
                        str = "标签打印";
                        break;
                    case "4":
                        str = "快捷键";
                        break;
                    case "5":
                        str = "总单设置";
                        break;
                    case "6":
                        str = "双屏设置";
                        break;
                    case "7":
                        str = "钱箱";
                        break;
                    case "8":
                        str = "计价秤";
                        break;
                    case "9":
                        str = "条码称";
                        break;
                    case "10":
                        str = "智慧餐台";
                        break;
                    case "11":
                        str = "取餐号设置";
                        break;
                    case "12":
                        str = "设置-其他";
                        break;
                    case "13":
                        str = "设置-更多";
                        break;
                    case "14":
                        str = "客显";
                        break;
                    case "15":
                        str = "读卡器";
                        break;
                    case "16":
                        str = "交班";
                        break;
                    case "17":
                        str = "扫码点餐设置";
                        break;
                    case "18":
                        str = "微外卖设置";
                        break;
                };
                // Any code outside the cases, e.g. "19", returns an empty string rather than
                // throwing.
                return str;
            }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        public int useFlag { get; set; } = 1;

        /// <summary>
        /// 类别，compony:企业配置，service:智慧服务配置，net:联网配置，app:操作台配置，client:收银机配置
        /// </summary>  
        public string type { get; set; }


    }
    public class SysParamModel
    {
        /// <summary>
        /// 备份名称
        /// </summary>
        public string backupName { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string branchCode { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public long branchId { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string branchName { get; set; }

        /// <summary>
        /// 租户ID
        /// </summary>
        public long tenantId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public long createTime { get; set; }
        /// <summary>
        ///最后修改时间
        /// </summary>
        public long updateTime { get; set; }

        /// <summary>
        /// Ticks are built as epoch ticks + createTime × 10000 (ticks per millisecond) + offset
        /// hours × 3600 × 10⁷. Example: createTime 3600000 under a +8 hour offset gives 09:00:00.
        /// Only the whole-hour part of the current offset is used, so a +5:30 zone adds 5 hours.
        /// The offset is taken for DateTime.Now, not for the timestamp's own date. Values too large
        /// for DateTime make its constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public string createTimeStr { get => new DateTime(new DateTime(1970, 1, 1).Ticks + createTime * 10000 + TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours * 3600 * 10000000L).ToString("yyyy-MM-dd HH:mm:ss"); }

        /// <summary>
        /// Same conversion applied to updateTime, with the same whole-hour offset and the same
        /// current-time offset rule.
        /// </summary>
        public string updateTimeStr { get => new DateTime(new DateTime(1970, 1, 1).Ticks + updateTime * 10000 + TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours * 3600 * 10000000L).ToString("yyyy-MM-dd HH:mm:ss"); }

        /// <summary>
        /// 堂食机机号
        /// </summary>
        public string posId { get; set; }
    }
}
