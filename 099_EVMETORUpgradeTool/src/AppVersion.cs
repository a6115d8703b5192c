using System;
using System.Globalization;

namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 门店升级包版本，文件名形如 client{yyyyMMdd}.{No}.zip：发布日期与当日序号
    /// </summary>
    public class AppVersion
    {
        private string _text;
        public DateTime PublishDate { get; private set; }
        public int No { get; private set; }

        /// <summary>
        /// 解析版本文本；无法解析时返回 null（throwOnError 为 true 时抛出异常）
        /// </summary>
        public static AppVersion TryParse(string text, bool throwOnError)
        {
            string value = (text ?? string.Empty).Trim().TrimStart('v', 'V');
            string[] parts = value.Split('.');
            DateTime date;
            int no = 0;
            if (parts.Length >= 1 && parts.Length <= 2
                && DateTime.TryParseExact(parts[0], "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                && (parts.Length == 1 || int.TryParse(parts[1], out no)))
            {
                return new AppVersion { _text = text.Trim(), PublishDate = date, No = no };
            }
            if (throwOnError)
                throw new FormatException("版本格式不正确：" + text);
            return null;
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
