using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using System;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Param
{
    /// <summary>
    /// 通道初始化信息
    /// </summary>
    public class ChannelInitParam
    {
        /// <summary>
        /// Size defaults are kept as text: card, quantity and attachment sizes start large, and the
        /// tail size starts small.
        /// </summary>
        private string m_cardFontSize = "大";
        private string m_qtyFontSize = "大";
        private string m_attachFontSize = "大";
        private string m_tailFontSize = "小";
        /// <summary>
        /// Backing field for KitPrintSchemeName. It is null until set.
        /// </summary>
        private string m_kitPrintSchemeName;


        #region 1.0 通道信息
        /// <summary>
        /// 打印机类型
        /// </summary>
        public PrinterTypeEnum PrinterType { get; set; }
        /// <summary>
        /// 打印机IP
        /// </summary>
        public string Ip { get; set; }


        /// <summary>
        /// 打印机端口号
        /// 通用
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// 打印机名称
        /// 通用
        /// </summary>
        public string PrinterName { get; set; }
        /// <summary>
        /// 打印机模式
        /// WIN专用
        /// </summary>
        public WinPrintModel WinPrintType { get; set; }


        /// <summary>
        /// 串口名称 com口编号
        /// COM专用
        /// </summary>
        public int PortNum { get; set; }
        /// <summary>
        /// 波特率
        /// COM专用
        /// </summary>
        public int BaudRate { get; set; }
        /// <summary>
        /// 校验位
        /// 只能取n,e,o,s N：NONE E：EVEN O：ODD S：SPACE 
        /// COM专用
        /// </summary>
        public Char Parity { get; set; }
        /// <summary>
        ///数据位
        ///默认8
        /// COM专用
        /// </summary>
        public byte ByteSize { get; set; }

        /// <summary>
        /// 停止位
        /// 只能取1和2
        /// COM专用
        /// </summary>
        public byte StopBits { get; set; }

        /// <summary>
        /// 打印口名字
        /// LPT专用
        /// </summary>
        public string LptName { get; set; }
        #endregion



        #region 2.0厨打参数
        /// <summary>
        /// 厨打票纸宽度
        /// 统一改造
        /// </summary>
        public int PaperWidth { get; set; }
        /// <summary>
        /// 厨打票纸字体(单倍字体)
        /// 统一改造
        /// </summary>
        public string PrintFont { get; set; }
        /// <summary>
        ///厨打打印张数(每份单子)
        ///统一改造
        /// </summary>
        public int PrintQuantity { get; set; }
        /// <summary>
        ///响铃次数
        ///统一改造
        /// </summary>
        public int BeepQuantity { get; set; }




        /// <summary>
        ///厨打中是否打印菜品单位
        ///统一改造
        /// </summary>
        public int IsPrintItemUnit { get; set; }
        /// <summary>
        /// 菜肴单中是否打印菜式类别
        /// </summary>
        public int IsKitListClassPrint { get; set; }
        /// <summary>
        /// 菜肴单中是否打印菜式类别 自带厨打用到
        ///统一改造
        /// </summary>
        public int IsKitListClassOrderPrint { get; set; }
        /// <summary>
        /// 方案名称
        /// 统一改造
        /// </summary>
        public string KitPrintSchemeName { get { return m_kitPrintSchemeName; } set { m_kitPrintSchemeName = value; } }

        #endregion

        /// <summary>
        /// 打印机是否是新系列打印机
        /// </summary>
        public bool PrinterNew
        {
            // Defaults to false, like every bool property here, until the caller sets it.
            get;
            set;
        }

        /// <summary> 
        /// 是否打印货号(1-小票类单据上打印商品编码 2-厨打类小票打印商品编码)
        /// </summary> 
        public int IsPrintManufactureCode { get; set; }


        /// <summary>
        /// 是否打印口味
        /// </summary>
        public bool IsPrintItemMark { get; set; }

        public bool IsOneVoteOneControl { get; set; }


        /// <summary>
        /// 报错信息
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// This and HandUp stay null until assigned.
        /// </summary>
        public string Hand { get; set; }

        public string HandUp { get; set; }
    }
}
