using System.Text;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 汉字拼音首字母(按 GB2312 一级汉字的读音区间);非汉字原样转大写
    /// </summary>
    public static class ChinesePinYinHelper
    {
        private static readonly int[] AreaStarts = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        private const string AreaLetters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        public static string ChineseCap(this string text)
        {
            var gb = Encoding.GetEncoding("gb2312");
            var result = new StringBuilder();
            foreach (char c in text ?? "")
            {
                byte[] bytes = gb.GetBytes(c.ToString());
                int code = bytes.Length == 2 ? bytes[0] * 256 + bytes[1] : 0;
                char cap = char.ToUpperInvariant(c);
                for (int i = 0; i < AreaLetters.Length; i++)
                {
                    if (code >= AreaStarts[i] && code < AreaStarts[i + 1])
                    {
                        cap = AreaLetters[i];
                        break;
                    }
                }
                result.Append(cap);
            }
            return result.ToString();
        }
    }
}
