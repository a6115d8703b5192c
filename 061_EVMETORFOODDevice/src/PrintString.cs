/*
 * Pads receipt text to a fixed column width measured in Encoding.Default bytes, so a character
 * that encodes to two bytes takes two columns. PrintStrAlign does the padding, PrintStrAlignEx
 * also cuts text that is still too wide, and GetEmptyChar supplies trailing spaces. Each
 * constructor runs the alignment once and keeps the result in PrtSrt. The big-font constructor
 * first divides the width and reads the static IsUseScaleAPI, so that flag must be set before the
 * object is built.
 */
using System.Text;
using System.Drawing;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Device
{
    public class PrintString
    {
        private bool _isBigSize = false;
        private string _prtSrt = "";

        public PrintString()
        {

        }
        /// <summary>
        /// Stores the text as given, with no padding or width limit.
        /// </summary>
        public PrintString(string strPrt)
        {
            _prtSrt = strPrt;           
        }
        /// <summary>
        /// TopLeft falls into the default branch of PrintStrAlign, which gives left alignment.
        /// </summary>
        public PrintString(string strPrt, int intLen)
        {
            _prtSrt = PrintStrAlign(strPrt, intLen, ContentAlignment.TopLeft);            
        }
        public PrintString(string strPrt, int intLen, ContentAlignment align)
        {
            _prtSrt = PrintStrAlign(strPrt, intLen, align);            
        }
        /// <summary>
        /// With isBigSize the width is divided and then truncated: for intLen 40, dividing by 1.23
        /// gives 32, by 1.8 gives 22 and by 1.26 gives 31. The 1.23 and 1.8 divisors apply only
        /// when pcType is 99 and IsUseScaleAPI is false.
        /// </summary>
        public PrintString(string strPrt, int intLen,bool isWindowPrinter,bool isHzPrinter,ContentAlignment align, bool isBigSize, int pcType)
        {
            _isBigSize = isBigSize;
            if (!isBigSize)
            {
                _prtSrt = PrintStrAlign(strPrt, intLen, align);
            }
            else
            {
                if (pcType == 99 && !IsUseScaleAPI)
                {
                    if (isWindowPrinter)
                        _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.23), align);
                    else if (isHzPrinter)
                        _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.8), align);
                    else
                        _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.26), align);
                }
                else
                    _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.26), align);
            }
          
        }
        public string PrtSrt
        {
            get { return _prtSrt; }
            set { _prtSrt = value; }
        }
        public bool IsBigSize
        {
            get { return _isBigSize; }
            set { _isBigSize = value; }
        }
        /// <summary>
        /// 是否在大秤小票机上打印文本时用16点阵
        /// </summary>
        public static bool IsUseScaleAPI { get; set; }
        /// <summary>
        /// PadLeft and PadRight count characters while the width counts bytes, so the pad target is
        /// intLen minus the byte count plus the character count. For two characters of two bytes
        /// each (4 bytes) with intLen 6 and right alignment, 6 - 4 + 2 = 4, and PadLeft(4) adds two
        /// spaces, giving 6 bytes.
        /// </summary>
        public static string PrintStrAlign(string str, int intLen, ContentAlignment align)
        {
            //对齐方式(空格补齐) 
            int intAddNum = 0;
            //剩余的空格数
            int strByteLength = System.Text.Encoding.Default.GetByteCount(str);//得到转换前的长度

            //origLength是原始字符信息的长度
            int origLength = str.Length;
            if (intLen == 0)
                str = ""; //如果限制长度是0， str就设定为空
            else
            {
                // Text whose character count already reaches intLen, or any negative intLen, comes
                // back unchanged and uncut. Text whose byte count exceeds intLen can also come
                // back longer than intLen; PrintStrAlignEx handles that case.
                if (str.Length < intLen)
                {
                    switch (align)
                    {
                        case ContentAlignment.TopCenter:  //居中
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:    
                            // Centering needs at least two spare columns. For "AB" and intLen 7,
                            // (7 - 2) / 2 + 2 = 4 pads to "  AB", then three spaces fill it out to
                            // 7. Text within one column of intLen is returned unpadded.
                            if (strByteLength + 1 < intLen) //两边各空出一格
                            {                           
                                intAddNum = (intLen - strByteLength) / 2 + origLength;
                                str = str.PadLeft(intAddNum < 0 ? 0 : intAddNum, ' ');
                                strByteLength = System.Text.Encoding.Default.GetByteCount(str);
                                if (strByteLength < intLen)
                                    str = str + GetEmptyChar(intLen - strByteLength);
                            }
                            break;
                        case ContentAlignment.TopRight:  //向右对齐
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            if (str.Length < intLen) 
                            {
                                intAddNum = intLen - strByteLength + origLength;                                
                                str = str.PadLeft(intAddNum < 0 ? 0 : intAddNum, ' ');
                            }
                            break;
                        // Left alignment and any other unlisted alignment pad on the right.
                        default:
                            if (str.Length < intLen)
                            {
                                intAddNum = intLen - strByteLength + origLength;                                
                                str = str.PadRight(intAddNum < 0 ? 0 : intAddNum, ' ');
                            }
                            break;
                    }
                }
            }
            return str;
        }
        /// <summary>
        /// 右对齐例外方式,对于右对齐时可能会超长的采用截取字符串的方式
        /// </summary>
        /// <param name="str"></param>
        /// <param name="intLen"></param>
        /// <param name="align"></param>
        /// <returns></returns>
        public static string PrintStrAlignEx(string str, int intLen, ContentAlignment align)
        {
            // If the aligned text exceeds intLen bytes, it is passed to SIString.GetString with
            // intLen, and one space is added when that result comes out shorter than intLen.
            string tmp = PrintStrAlign(str,intLen,align);
            if (System.Text.Encoding.Default.GetByteCount(tmp) > intLen)//右对齐时可能会超长
            {
                tmp = SIString.GetString(tmp, intLen);
                if (System.Text.Encoding.Default.GetByteCount(tmp) < intLen)
                {
                    return tmp + " ";
                }
                else
                {
                    return tmp;
                }
            }
            
            return tmp;
        }

        /// <summary>
        /// Returns an empty string for a count of zero or below, since the loop never runs.
        /// </summary>
        public static string GetEmptyChar(int count)
        { 
            string srt = string.Empty;
            for (int i = 0; i < count; i++)
            {
                srt = srt + " ";
            }
            return srt;
        }
    }
}
