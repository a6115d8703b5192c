/*
 * Formats text for a thermal ticket by padding it with spaces or wrapping it into lines.
 * MakeAlignCenter measures the string's pixel width with TextRenderer and its byte count in the
 * proxy's encoding, which gives pixels per byte. It then divides the paper width, converted by
 * PagePoints, by that figure to get a per-line byte limit. Text under the limit is padded by
 * TextAlign, and longer text is split by CutString, which counts characters above code 128 as two
 * bytes. TextCenter pads to a character width without measuring.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public class PrintTexFormattingt
    {
        public PrintTexFormattingt()
        {
            
        }

        /// <summary>
        /// 居中，输出字符串结果显示左对齐。
        /// </summary>
        /// <param name="_str"></param>
        /// <param name="_charlength"></param>
        /// <returns></returns>
        public string TextCenter(string _str, int _charlength)
        {
              //返回结果。
              string resultText = "";
              //字符串真实长度=字符短*2。
              decimal finalLength = Convert.ToDecimal(_charlength / 2.0); //str后面得.0表示是double类型，如果为float则为.f
              decimal str_reall_length = Convert.ToDecimal(_str.Length / 2.0);
              //得到实际开始位置,也是空格要循环的次数。
              int _truebegin =Math.Max(1, Convert.ToInt32((finalLength - str_reall_length)));
              // For example, width 10 and "ab" give start 4 (5 minus 1), so the result is three
              // spaces, "ab", then spaces up to position 9, nine characters in all.
              // Convert.ToInt32 rounds halves to even, and a width of 1 or less returns an empty
              // string.
              for (int resultIndex = 1; resultIndex < _charlength; resultIndex++)
               {
                  if (resultIndex == _truebegin)
                  {
                      resultText += _str;
                      resultIndex = resultIndex + _str.Length;  //直接复制数字比追加空格更少循环。
                  }
                  // This also runs on the pass that appended the string, so a space always follows
                  // it.
                  resultText += " ";
               }
             return resultText;
        }

        /// <summary>
        /// 左对齐，实际上起始位置是（0 +空格）
        /// </summary>
        /// <param name="_str"></param>
        /// <param name="_charlength"></param>
        /// <returns></returns>
        public string TextLeft(string _str, int _charlength)
        {      
            for (int i = 0; i < _charlength; i++)
            {
 
            }
            return "";
        }

        /// <summary>
        /// 右对齐，输出结果为左对齐。
        /// </summary>
        /// <param name="_str"></param>
        /// <param name="_charlength"></param>
        /// <returns></returns>
        public string TextRight(string _str, int _charlength)
        {
            return "";
        }


        /// <summary>
        /// 转换成热敏对应字符位置。
        /// </summary>
        /// <param name="str"></param>
        /// <param name="font"></param>
        /// <param name="RealSize"></param>
        /// <param name="TextAlign"></param>
        /// <returns></returns>
        public string MakeAlignCenter(string str, Font font, int RealSize, TextAlign TextAlign)
        {
            Size size = TextRenderer.MeasureText(str, font); //获取字符串像素所占用的大小
            PrintTicketProxy posprint = new PrintTicketProxy(null);
            int pearlength = posprint.OnEncoding.GetByteCount(str);     //GetByteCount是获取一个String长度byte数组 如果是gb2312 一个汉字占2个byte数组
            // Empty text returns here, before the division by a zero byte count.
            if (pearlength == 0) return str;
            double zoom = size.Width / (double)pearlength; //计算单个字节(byte)平均几个像素
            // For example, a width of 219 pixels at 7 pixels per byte gives a limit of 31 bytes.
            int rowmaxchar = (int)(PagePoints(RealSize) / zoom);//计算出一行可打印的最大字节(byte)数
            if (rowmaxchar > pearlength)
            {
                switch (TextAlign)
                {
                    case TextAlign.Left:
                        // Left alignment appends only half of the spare bytes as trailing spaces,
                        // so a 31-byte limit and 20 bytes of text add 5.
                        str = str + "".PadLeft((rowmaxchar - pearlength) / 2);//居左//2代表的下面，最大字符总长度除于(2)
                        break;
                    case TextAlign.Right:
                        str = "".PadLeft(rowmaxchar - pearlength) + str;//居右
                        break;
                    default:
                        str = "".PadLeft((rowmaxchar - pearlength) / 2) + str + "".PadLeft((rowmaxchar - pearlength) / 2);//居中
                        break;
                }
            }
            else
            {
                string setStr = str;
                string thisStr = "";
                StringBuilder stringBuilder = new StringBuilder();
                do
                {
                    // Each pass cuts at most rowmaxchar bytes into a CRLF-ended line and keeps the
                    // rest. The loop runs at least once, so text exactly one row long leaves an
                    // empty last piece that still gets padded.
                    thisStr = CutString(setStr, 0, rowmaxchar);
                    stringBuilder.Append(thisStr + "\r\n");
                    int thispearlength = posprint.OnEncoding.GetByteCount(thisStr);
                    setStr = CutString(setStr, thisStr.Length, pearlength - thispearlength);
                    pearlength = posprint.OnEncoding.GetByteCount(setStr);
                } while (pearlength > rowmaxchar);
                // Only the final remainder is aligned, and the earlier lines stay as cut.
                switch (TextAlign)
                {
                    case TextAlign.Left:
                        stringBuilder.Append(setStr + "".PadLeft((rowmaxchar - pearlength) / 2));
                        break;
                    case TextAlign.Right:
                        stringBuilder.Append("".PadLeft(rowmaxchar - pearlength) + setStr);
                        break;
                    default:
                        stringBuilder.Append("".PadLeft((rowmaxchar - pearlength) / 2) + setStr);
                        break;
                }
                str = stringBuilder.ToString();
            }
            return str;
        }

        /// <summary>
        /// Converts RealSize, read as millimetres, to pixels at the screen's horizontal DPI, so 58
        /// at 96 DPI gives about 219.
        /// </summary>
        private double PagePoints(int RealSize)
        {
            double dpi = 0;
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpi = graphics.DpiX;
            }
            double result = (dpi * RealSize) / 25.4;
            return result;
        }


        /// <summary>
        /// Takes characters from startIndex worth up to length bytes, since each character above
        /// code 128 lowers the limit by one. For example, "中文ab" with length 4 yields "中文".
        /// </summary>
        private string CutString(string str, int startIndex, int length)
        {
            int k = 0;
            for (; k < length; k++)
            {
                if (str[k + startIndex] > 128)
                {
                    length--;
                }
            }
            return str.Substring(startIndex, k);
        }
    }
}//热敏打印输出格式。
