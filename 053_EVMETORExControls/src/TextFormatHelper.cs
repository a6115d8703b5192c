/*
 * Two static text helpers for the custom controls. The first maps a ContentAlignment and a
 * right-to-left flag to TextFormatFlags for TextRenderer, which ButtonProEx uses to draw its
 * caption. The second builds a masked copy of a string under one of several ShadowTextDisplay
 * rules, keeping chosen leading and trailing characters and replacing the rest with the supplied
 * character. For input that a rule does not cover it returns an empty string.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;

namespace EVMETOR.ExControls
{
    public static class TextFormatHelper
    {
        public static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            // Every result carries WordBreak and SingleLine. Left and top alignment are zero
            // flags, so the Left and Top cases below add nothing on that axis.
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.SingleLine;
            if (rightToleft)
            {
                // Right-to-left adds Right alignment and reading order up front. A Center
                // alignment below then adds HorizontalCenter on top of Right.
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom;
                    break;

                case ContentAlignment.BottomLeft:
                    flags |= TextFormatFlags.Bottom;
                    break;

                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Right | TextFormatFlags.Bottom;
                    break;

                case ContentAlignment.MiddleCenter:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;

                case ContentAlignment.MiddleLeft:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;

                case ContentAlignment.MiddleRight:
                    flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;

                case ContentAlignment.TopCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;

                case ContentAlignment.TopLeft:
                    // Default is zero, so TopLeft keeps only the base flags plus any right-to-left
                    // ones.
                    flags |= TextFormatFlags.Default;
                    break;

                case ContentAlignment.TopRight:
                    flags |= TextFormatFlags.Right;
                    break;
            }
            return flags;
        }

        public static string GetShadowText(ShadowTextDisplay displayFormat, string inputText, char pwdChar)
        {
            // Null or empty input, and any format not matched below, returns this empty string;
            // Normal returns the text unchanged.
            string ret = "";
            if (string.IsNullOrEmpty(inputText))
            {
                return ret;
            }
            if (displayFormat == ShadowTextDisplay.Normal)
            {
                ret = inputText;
                return ret;
            }
            else if (displayFormat == ShadowTextDisplay.PartialPasswordA)
            {
                // PartialPasswordA keeps the first and last characters and masks the rest. With
                // '*', "a" becomes "*", "ab" becomes "a*" and "abcde" becomes "a***e".
                string pwdStaring = pwdChar.ToString();
                if (inputText.Length == 1)
                {
                    ret = pwdStaring;
                }
                else if (inputText.Length == 2)
                {
                    ret = inputText.Substring(0, 1) + pwdStaring;
                }
                else if (inputText.Length > 2 && !string.IsNullOrEmpty(pwdStaring))
                {
                    string sourcePwd = inputText.Substring(0, 1);
                    for (int i = 0; i < inputText.Length - 2; i++)
                    {
                        sourcePwd += pwdStaring;
                    }

                    sourcePwd += inputText.Substring(inputText.Length - 1, 1);
                    ret = sourcePwd;
                }
            }
            else if (displayFormat == ShadowTextDisplay.PartialPasswordB)
            {
                string pwdStaring = pwdChar.ToString();
                // PartialPasswordB masks everything up to four characters and otherwise keeps only
                // the last four. For example, "abc" becomes "***" and "abcdefgh" becomes
                // "****efgh".
                if (inputText.Length <= 4 && !string.IsNullOrEmpty(pwdStaring))
                {
                    string sourcePwd = "";
                    for (int i = 0; i < inputText.Length; i++)
                    {
                        sourcePwd += pwdStaring;
                    }

                    ret = sourcePwd;
                }
                else if (inputText.Length > 4 && !string.IsNullOrEmpty(pwdStaring))
                {
                    string sourcePwd = "";
                    for (int i = 0; i < inputText.Length - 4; i++)
                    {
                        sourcePwd += pwdStaring;
                    }

                    sourcePwd += inputText.Substring(inputText.Length - 4, 4);
                    ret = sourcePwd;
                }
            }
            else if (displayFormat == ShadowTextDisplay.PartialPasswordC)
            {
                // Exactly eleven digits starting with 1 keep their first three and last four
                // digits, and the middle four are masked: 13812345678 becomes 138****5678.
                string phone_regex = "^1\\d{10}$";
                if (Regex.IsMatch(inputText, phone_regex))
                {
                    StringBuilder sbpassword = new StringBuilder();
                    for (int i = 0; i < inputText.Length; i++)
                    {
                        if (i == 0 || i == 1 || i == 2 || i == inputText.Length - 1 || i == inputText.Length - 2 || i == inputText.Length - 3 || i == inputText.Length - 4)
                        {
                            sbpassword.Append(inputText.Substring(i, 1));
                        }
                        else
                        {
                            sbpassword.Append(pwdChar.ToString());
                        }
                    }

                    return sbpassword.ToString();
                }
                else
                {
                    // Other text up to four characters follows the PartialPasswordA pattern, so
                    // "abcd" becomes "a**d".
                    string pwdStaring = pwdChar.ToString();
                    if (inputText.Length == 1)
                    {
                        ret = pwdStaring;
                    }
                    else if (inputText.Length == 2)
                    {
                        ret = inputText.Substring(0, 1) + pwdStaring;
                    }
                    else if (inputText.Length > 2 && inputText.Length <= 4 && !string.IsNullOrEmpty(pwdStaring))
                    {
                        string sourcePwd = inputText.Substring(0, 1);
                        for (int i = 0; i < inputText.Length - 2; i++)
                        {
                            sourcePwd += pwdStaring;
                        }

                        sourcePwd += inputText.Substring(inputText.Length - 1, 1);
                        ret = sourcePwd;
                    }
                    else if (inputText.Length >= 4 && !string.IsNullOrEmpty(pwdStaring))
                    {
                        // Length 4 is taken by the previous branch, so this branch handles five or
                        // more characters. About half of them are masked in the middle, with the
                        // kept front count rounded up. Length 7 gives star 3 and front 2, so
                        // "abcdefg" becomes "ab***fg"; length 5 gives star 2 and front 3/2+1=2, so
                        // "abcde" becomes "ab**e".
                        int starIntNumber = inputText.Length / 2;
                        int frontIntNumber;
                        int frontIntNumber1 = (inputText.Length - starIntNumber) / 2;
                        if ((inputText.Length - starIntNumber) % 2 == 0)
                        {
                            frontIntNumber = frontIntNumber1;
                        }
                        else
                        {
                            frontIntNumber = frontIntNumber1 + 1;
                        }
                        StringBuilder sbpassword = new StringBuilder();
                        for (int i = 0; i < inputText.Length; i++)
                        {
                            if (i < frontIntNumber || i >= frontIntNumber + starIntNumber)
                            {
                                sbpassword.Append(inputText.Substring(i, 1));
                            }
                            else
                            {
                                sbpassword.Append(pwdChar.ToString());
                            }
                        }
                        ret = sbpassword.ToString();
                    }
                }
            }
            else if (displayFormat == ShadowTextDisplay.PartialPhonePassword)
            {
                // PartialPhonePassword applies only the eleven-digit rule; any other text falls
                // through and returns an empty string.
                string phone_regex = "^1\\d{10}$";
                if (Regex.IsMatch(inputText, phone_regex))
                {
                    StringBuilder sbpassword = new StringBuilder();
                    for (int i = 0; i < inputText.Length; i++)
                    {
                        if (i == 0 || i == 1 || i == 2 || i == inputText.Length - 1 || i == inputText.Length - 2 || i == inputText.Length - 3 || i == inputText.Length - 4)
                        {
                            sbpassword.Append(inputText.Substring(i, 1));
                        }
                        else
                        {
                            sbpassword.Append(pwdChar.ToString());
                        }
                    }

                    return sbpassword.ToString();
                }
            }
            return ret;
        }
    }
}
