using System.Collections.Generic;
using System.Drawing;


namespace EVMETOR.Hardware.Printer
{
    public class t_pos_printer_out
    {
        /// <summary>
        /// Child is created in both constructors, so a new instance never has a null Child list.
        /// </summary>
        public t_pos_printer_out()
        {
            this.Child = new List<t_pos_printer_out>();
        }

        /// <summary>
        /// Text defaults to an empty string and is replaced here.
        /// </summary>
        public t_pos_printer_out(string t)
        {
            this.Text = t;
           this.Child = new List<t_pos_printer_out>();
        }

        /// <summary>
        ///   <para>获取或设置类型 0 文本 10 换行 对应 POS_PrintText </para>
        /// </summary>
        public int nType;
        /// <summary>
        ///  <para>文本单行文本内容</para>
        /// </summary>
        public string Text="";
        /// <summary>
        /// <para>获取或设置字号</para>
        /// </summary>
        public bool BigFont;
        public string Origin = string.Empty;
        /// <summary>
        /// <para>字型样式，只能用Regular Italic Bold Underline 这个四个字段</para>
        /// </summary>
        public FontStyle FontStyle;
        /// <summary>
        /// <para>LOGO图片的长度</para>
        /// </summary>
        public int LogoHeight { get; set; }
        /// <summary>
        /// 子集
        /// </summary>
        public  List<t_pos_printer_out> Child { get; set; }
    }


}
