/*
 * DataVerifyAttribute records the rules for a property. VerifyTool.Verify reads each public
 * property's value through reflection, applies the null and empty rules, then sends the value to
 * VerifyValue, VerifyStr or VerifyPhone according to VerifyType. Checking stops at the first
 * failing rule, whose message is returned; an empty string means every checked rule passed.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode
{
    /// <summary>
    /// 数据验证
    /// </summary>
    public class DataVerifyAttribute : Attribute
    {
        private bool isNull;
        /// <summary>
        /// maxLenght is compared with the UTF-8 byte count, not the character count.
        /// </summary>
        private int maxLenght;
        private string name;
        private VerifyType verifyType;
        private long maxValue;
        private long mixValue;
        private bool empty;
        private string tip;

        /// <summary>
        /// With no arguments, the attribute allows null and blank values and sets no range, so only
        /// VerifyStr runs, against a limit of int.MaxValue bytes.
        /// </summary>
        public DataVerifyAttribute(VerifyType VerifyType = VerifyType.String, bool IsNull = true, bool IsEmpty = true, long MaxValue = long.MaxValue, long MinValue = long.MinValue, Int32 MaxLenght = int.MaxValue, string Name = "", string Tip = "")
        {
            this.empty = IsEmpty;
            this.verifyType = VerifyType;
            this.isNull = IsNull;
            this.maxLenght = MaxLenght;
            this.maxValue = MaxValue;
            this.mixValue = MinValue;
            this.name = Name;
            this.tip = Tip;

        }
        public string Tip
        {
            get { return tip; }
        }
        public bool IsEmpty
        {
            get { return empty; }
        }

        public long MinValue
        {
            get { return mixValue; }
        }
        public long MaxValue
        {
            get { return maxValue; }
        }
        public bool IsNull
        {
            get { return isNull; }
        }
        public VerifyType VerifyType
        {
            get { return verifyType; }
        }
        public int MaxLenght
        {
            get { return maxLenght; }
        }
        public string Name
        {
            get { return name; }
        }
    }
    /// <summary>
    /// 校码工具
    /// </summary>
    public class VerifyTool
    {
        /// <summary>
        /// 校验对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string Verify(object obj)
        {
            String errMsg = "";
            // GetProperties returns public properties in no guaranteed order, so when several
            // fail, which message comes back can vary. A null obj throws a NullReferenceException
            // here.
            foreach (PropertyInfo pi in obj.GetType().GetProperties())
            {
                foreach (var att in pi.GetCustomAttributes(false))
                {
                    var checkatt = att as DataVerifyAttribute;
                    if (checkatt != null)
                    {
                        // The value is taken as text: a null property stays null, and numbers are
                        // formatted with the current culture, the same culture decimal.TryParse
                        // later reads them with.
                        var value = pi.GetValue(obj, null)?.ToString();
                        if (!checkatt.IsNull && value == null)
                        {
                            return $"{checkatt.Name}:不能为空";
                        }
                        // IsEmpty false rejects null, empty and whitespace-only text with the same
                        // message as the IsNull rule, so the two cases cannot be told apart from
                        // the result.
                        if (!checkatt.IsEmpty && string.IsNullOrWhiteSpace(value))
                        {
                            return $"{checkatt.Name}:不能为空";
                        }
                        // A VerifyType other than these three leaves errMsg empty, because any
                        // earlier non-empty errMsg has already been returned, so such a property
                        // passes.
                        switch (checkatt.VerifyType)
                        {
                            case VerifyType.Value:
                                errMsg = VerifyValue(checkatt, value);
                                break;
                            case VerifyType.String:
                                errMsg = VerifyStr(checkatt, value);
                                break;
                            case VerifyType.Phone:
                                errMsg = VerifyPhone(checkatt, value);
                                break;
                        }
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            return errMsg;
                        }
                    }
                }
            }

            return "";
        }
        /// <summary>
        /// 验证字符串
        /// </summary>
        /// <param name="verifyCheck"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string VerifyStr(DataVerifyAttribute verifyCheck, String value)
        {
            // Null and empty text pass here; whether they are allowed is decided by the earlier
            // IsNull and IsEmpty checks. Example: '菜' is 3 UTF-8 bytes, so with MaxLenght 10,
            // '菜菜菜' (9 bytes) passes and '菜菜菜菜' (12 bytes) fails.
            if (string.IsNullOrEmpty(value)) return "";
            if (System.Text.Encoding.UTF8.GetByteCount(value) > verifyCheck.MaxLenght)
            {
                return String.Format("{0}:长度不能大于{1}", verifyCheck.Name, verifyCheck.MaxLenght);
            }
            return "";
        }
        /// <summary>
        /// 验证数字
        /// </summary>
        /// <param name="verifyCheck"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string VerifyValue(DataVerifyAttribute verifyCheck, String value)
        {
            // A null value converts to 0, so an unset number is range-checked as zero. Text that
            // is not a number returns a message.
            decimal decValue = 0;
            if (value != null && !decimal.TryParse(value, out decValue))
            {
                return String.Format("{0}:必须为数字", verifyCheck.Name);
            }
            // The long bounds convert to decimal exactly. Example: with MaxValue 100, '100' passes
            // and '100.5' fails. A null value with MinValue 1 reads as 0 and fails with the
            // lower-bound message, unless IsNull or IsEmpty is false, which catches it earlier.
            if (decValue > verifyCheck.MaxValue)
            {
                return String.Format("{0}:不能大于{1}", verifyCheck.Name, verifyCheck.MaxValue);
            }
            if (decValue < verifyCheck.MinValue)
            {
                return String.Format("{0}:不能小于{1}", verifyCheck.Name, verifyCheck.MinValue);
            }
            return "";
        }
        /// <summary>
        /// 验证手机
        /// </summary>
        /// <param name="verifyCheck"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string VerifyPhone(DataVerifyAttribute verifyCheck, String value)
        {
            // The pattern needs exactly eleven digits. In .NET, \d also matches non-ASCII decimal
            // digits, and $ also matches before one final newline.
            var reg = new Regex("^\\d{11}$");
            // Null or blank text passes; requiring a value is left to IsNull and IsEmpty.
            if (!string.IsNullOrWhiteSpace(value) && !reg.IsMatch(value))
            {
                return "请正确输入" + verifyCheck.Name + "!";
            }
            return "";
        }
        /// <summary>
        /// 验证时间
        /// </summary>
        /// <param name="verifyCheck"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string VerifyDateTime(DataVerifyAttribute verifyCheck, string value)
        {
            return "";
        }
    }
}
