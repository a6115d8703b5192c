using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// 按键扩展：SysTool 的按键判断与转换的扩展形式
    /// </summary>
    public static class KeysExtend
    {
        /// <summary>
        /// 是否数字或字母键
        /// </summary>
        public static bool IsNumberOrLetter(this Keys key)
        {
            return SysTool.IsNumberOrLetter(key);
        }

        /// <summary>
        /// 按键转为快捷键文字
        /// </summary>
        public static string ToTextKey(this Keys keys)
        {
            return SysTool.ToTextKey(keys);
        }
    }
}
