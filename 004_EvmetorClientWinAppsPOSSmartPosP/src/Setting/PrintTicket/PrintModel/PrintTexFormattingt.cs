/*
 * Lays out text to fit a receipt or label line. TextCenter pads a string with spaces by character
 * count. MakeAlignCenter measures the text in a font, turns a millimetre width into a column count
 * using screen DPI, then either pads the text on one line or breaks it into CRLF-separated lines
 * with CutString and aligns the last line. PosPrintOut holds one output line's text, flags and
 * font.
 */
using System;
using System.Linq;
using System.Text;
using Evmetor.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.SmartPos;
using System.Windows.Forms;
using System.Drawing;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Aspect;
using Evmetor.Common.WinPOS;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Param;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Invoice;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Printer;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Printer;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Exceptions;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Settle;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Return;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Cust.CustEvalThinking;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Cust;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Cust.CusView;
using Evmetor.Data;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using Encoding = System.Text.Encoding;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// 各式化小票格式
    /// </summary>
    public class PrintTexFormattingt
    {
        public PrintTexFormattingt()
        {
         
        }
        /// <summary>
        /// 字符居中处理
        /// </summary>
        /// <param name="_str">字符串</param>
        /// <param name="_charlength">小票字符长度</param>
        public string TextCenter(string _str,int _charlength)
        {
        
            // The string starts at column num = max(1, length/2 - text/2), with fractions dropped.
            // For length 32 and "ABCD", num is 14: 13 spaces, the text, one space, then 13 more
            // spaces, 31 characters in all.
            string stars = "";
            decimal d = _charlength / 2m;
            decimal b = _str.Length / 2m;
            int num = Math.Max(1, (int)(d - b));
            for (int i = 1; i < _charlength; i ++ )
			{
			    if (i == num)
                {
                    stars += _str;
                    i += _str.Length;
                }
                stars += " ";
			}
            return stars;
        }
        
        /// <summary>
        /// 字符靠左
        /// </summary>
        /// <param name="_str">字符串</param>
        /// <param name="_charlength">字符长度</param>
        public string TextLeft(string _str, int _charlength)
        {
            for (int i = 0; i < _charlength; i++)
            {
            }
            return "";
        }

        /// <summary>
        /// 字符靠右
        /// </summary>
        /// <param name="_str">字符串</param>
        /// <param name="_charlength">字符长度</param>
        public string TextRight(string _str, int _charlength)
        {
            return "";
        }

        #region 居中对齐固定大小的英文字符串（文本）
        /// <summary>
        /// 居中对齐固定大小的英文字符串（文本）
        /// </summary> 
        /// <param name="str">需要打印的英文文本</param> 
        /// <param name="font">字体</param> 
        /// <param name="RealSize">标签宽度,单位mm</param> 
        /// <returns>添加空格后的文本</returns> 
        public string MakeAlignCenter(string str, Font font, int RealSize, TextAlign TextAlign)
        {
            //字符串的长度 
            Size textLength = TextRenderer.MeasureText(str, font);
            //中文长度的多少倍数 
            int stringBytes = new PrintTicketProxy(null).OnEncoding.GetByteCount(str);
            // An empty string is returned unchanged, which also avoids dividing by zero below.
            if (stringBytes == 0) return str;
            //标签图片的长度/标签中文字符串的长度 
            double ss = Convert.ToDouble(textLength.Width) / Convert.ToDouble(stringBytes);
            //标签像素点除每个中文字符的长度 
            int num = (int)(PagePoints(RealSize) / ss);
            // When the text fits, the spare columns are split. Center pads half on each side (27 -
            // 10 = 17 gives 8 each), Right pads all of them in front, and Left appends half after
            // the text.
            if (num > stringBytes)
            {
                string stars = "";
                switch (TextAlign)
                {
                    case TextAlign.Left:
                        stars += "".PadLeft((num - stringBytes) / 2);
                        str = str + stars;
                        break;
                    case TextAlign.Right:
                        stars = "".PadLeft(num - stringBytes);
                        str = stars + str;
                        break;
                    default:
                        stars = "".PadLeft((num - stringBytes) / 2);
                        str = stars + str + stars;
                        break;
                }
               
                return str;
            }
            string emptyString = str;
            string newString = "";
            StringBuilder sb = new StringBuilder();
            // Cuts off one line of up to num columns at a time, each ending in CRLF, and repeats
            // while the remainder still has more bytes than num; the remainder is then padded as a
            // final line.
            do
            {
                newString = CutString(emptyString, 0, num);
                sb.Append(newString + "\r\n");
                //新字符串长度 
                int newStringBytes = new PrintTicketProxy(null).OnEncoding.GetByteCount(newString);
                //余出的字符串 
                emptyString = CutString(emptyString, newString.Length, stringBytes - newStringBytes);
                //余出的长度 
                stringBytes = new PrintTicketProxy(null).OnEncoding.GetByteCount(emptyString);
            }
            while (stringBytes > num);

            switch (TextAlign)
            {
                case TextAlign.Left:
                    sb.Append(emptyString + "".PadLeft((num - stringBytes) / 2));
                    break;
                case TextAlign.Right:
                    sb.Append("".PadLeft(num - stringBytes) + emptyString);
                    break;
                default:
                    sb.Append("".PadLeft((num - stringBytes) / 2) + emptyString);
                    break;
            }
            
            str = sb.ToString();
            return str;
        }
        /// <summary> 
        /// 截取长度 为1时是128则不添加，因为这个值为汉字占的字符数 
        /// </summary> 
        /// <param name="str"></param> 
        /// <param name="startIndex"></param> 
        /// <param name="length"></param> 
        /// <returns></returns> 
        private string CutString(string str, int startIndex, int length)
        {
            // Walks up to length characters from startIndex; each character code above 128 lowers
            // the limit by one, so it takes two columns. With length 6, "中文abcd" yields "中文ab".
            int n = 0;
            for (; n < length; ++n)
            {
                if (str[n + startIndex] > 128)
                {
                    length--;
                }
            }
            return str.Substring(startIndex, n);
        }


        /// <summary> 
        /// 标签像素点（以180dpi计算,可以*relLog获得实际top） 
        /// </summary> 
        /// <param name="modle"></param> 
        /// <returns></returns> 
        private double PagePoints(int RealSize)
        {
            //1mm=0.0393英寸 
            //1mm=0.0393*DPI像素 
            double dpi = 0;
           
            // Uses the screen's horizontal DPI, not the printer's; millimetres times dpi / 25.4
            // gives pixels.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpi = g.DpiX;
            }
            return (dpi * RealSize) / 25.4;
        }
        #endregion
    }
   /// <summary>
   /// Plain data holder for one output line; the font defaults to 宋体 at 9 points.
   /// </summary>
   public class PosPrintOut
    {
       public string Text = "";
       public bool BigFont;
       public bool IsImaged;
       public Font ContentFont = new Font("宋体",9);

    }
}
