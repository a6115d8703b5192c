using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace EVMETOR.Core
{
    /// <summary>
    /// 程序版本: 版本号.发布日期(yyyyMMdd).序号, 例如 3.5.20190618.2
    /// </summary>
    [Serializable]
    public class AppVersion : IComparable<AppVersion>
    {
        private static AppVersion _current;

        /// <summary>
        /// 版本号(不含日期与序号),例如 3.5
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 发布日期
        /// </summary>
        public DateTime PublishDate { get; set; }

        /// <summary>
        /// 同一日期的发布序号
        /// </summary>
        public int No { get; set; }

        /// <summary>
        /// 最小的版本
        /// </summary>
        public static AppVersion MinimalVersion
        {
            get { return new AppVersion { Version = "0.0", PublishDate = DateTime.MinValue.Date, No = 0 }; }
        }

        /// <summary>
        /// 当前程序的版本:取入口程序集的AssemblyInformationalVersion,不符合格式时由程序集版本得到
        /// </summary>
        public static AppVersion CurrentVersion
        {
            get
            {
                if (_current == null)
                {
                    Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(AppVersion).Assembly;
                    var info = assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false)
                        .OfType<AssemblyInformationalVersionAttribute>().FirstOrDefault();
                    AppVersion v = info == null ? null : TryParse(info.InformationalVersion, false);
                    if (v == null)
                    {
                        Version asmVersion = assembly.GetName().Version;
                        DateTime date = System.IO.File.GetLastWriteTime(assembly.Location).Date;
                        v = new AppVersion { Version = asmVersion.Major + "." + asmVersion.Minor, PublishDate = date, No = asmVersion.Revision };
                    }
                    _current = v;
                }
                return _current;
            }
        }

        /// <summary>
        /// 解析版本字符串
        /// </summary>
        /// <param name="text">版本字符串</param>
        /// <param name="throwOnError">格式错误时是否抛出异常;否则返回null</param>
        public static AppVersion TryParse(string text, bool throwOnError)
        {
            AppVersion v;
            if (TryParse(text, out v))
            {
                return v;
            }
            if (throwOnError)
            {
                throw new FormatException(string.Format("版本号格式不正确:{0}", text));
            }
            return null;
        }

        /// <summary>
        /// 解析版本字符串
        /// </summary>
        public static bool TryParse(string text, out AppVersion version)
        {
            version = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            string[] parts = text.Trim().TrimStart('v', 'V').Split('.');
            if (parts.Length < 3)
            {
                return false;
            }
            int no;
            DateTime date;
            if (!int.TryParse(parts[parts.Length - 1], out no)
                || !DateTime.TryParseExact(parts[parts.Length - 2], "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return false;
            }
            string ver = string.Join(".", parts.Take(parts.Length - 2));
            if (ver.Split('.').Any(p => !p.All(char.IsDigit) || p.Length == 0))
            {
                return false;
            }
            version = new AppVersion { Version = ver, PublishDate = date, No = no };
            return true;
        }

        public int CompareTo(AppVersion other)
        {
            if (other == null) return 1;
            int[] a = Version.Split('.').Select(int.Parse).ToArray();
            int[] b = other.Version.Split('.').Select(int.Parse).ToArray();
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
                if (x != y) return x.CompareTo(y);
            }
            int c = PublishDate.CompareTo(other.PublishDate);
            return c != 0 ? c : No.CompareTo(other.No);
        }

        public static bool operator >(AppVersion a, AppVersion b) { return Compare(a, b) > 0; }
        public static bool operator <(AppVersion a, AppVersion b) { return Compare(a, b) < 0; }
        public static bool operator >=(AppVersion a, AppVersion b) { return Compare(a, b) >= 0; }
        public static bool operator <=(AppVersion a, AppVersion b) { return Compare(a, b) <= 0; }

        private static int Compare(AppVersion a, AppVersion b)
        {
            if (ReferenceEquals(a, b)) return 0;
            if (ReferenceEquals(a, null)) return -1;
            return a.CompareTo(b);
        }

        public override string ToString()
        {
            return string.Format("{0}.{1:yyyyMMdd}.{2}", Version, PublishDate, No);
        }
    }
}
