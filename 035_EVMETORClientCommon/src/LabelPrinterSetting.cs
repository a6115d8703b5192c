namespace EVMETOR.Client.Common
{
    /// <summary>
    /// Printer settings that the printer classes read every time they print; the values are used as
    /// given, with no range checks.
    /// </summary>
    public class LabelPrinterSetting
    {
        /// <summary>
        /// 打印机名
        /// </summary>
        public string PrinterName { get;set; }

        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 通讯端口
        /// </summary>
        public string CommunicationPort { get; set; }

        /// <summary>
        /// 标签高度
        /// </summary>
        public int LabelHeight { get; set; }

        /// <summary>
        /// 标签宽度
        /// </summary>
        public int LabelWidth { get; set; }

        /// <summary>
        /// 正常行门高度
        /// </summary>
        public int RowHeight { get; set; }

        /// <summary>
        /// 条形码高度
        /// </summary>
        public int CodeHeight { get; set; }

        /// <summary>
        /// 正向打印
        /// </summary>
        public bool IsForwardDirectionPrint { get; set; }

        /// <summary>
        /// 菜品名是否大号加粗
        /// </summary>
        public bool IsDishNameBigAndBold { get;set; }

        /// <summary>
        /// 单号是否大号加粗
        /// </summary>
        public bool IsBillNoBigAndBold { get; set; }

        /// <summary>
        /// 外带是否大号加粗
        /// </summary>
        public bool IsTakeawayBigAndBold { get; set; }

        /// <summary>
        /// 分单是否大号加粗
        /// </summary>
        public bool IsFractionBigAndBold { get; set; }

        /// <summary>
        /// 标签头字体倍数
        /// </summary>
        public double LabelHeadSizeTimes { get; set; }

        /// <summary>
        /// 菜品名称字体倍数
        /// </summary>
        public double DishNameSizeTimes { get; set; }

        /// <summary>
        /// 每道菜品明细倍数
        /// </summary>
        public double DishMemoSizeTimes { get; set; }

        /// <summary>
        /// 标签尾字体倍数
        /// </summary>
        public double LabelTailSizeTimes { get; set; }

        #region 标签纸按任意单位距离，如1.2厘米等

        /// <summary>
        /// 上下边距方向 1标签顶部、2标签底部
        /// </summary>
        public string Y_LabelBlankDirection { get; set; }

        /// <summary>
        /// 上下边距距离 单位英寸 可以小数点
        /// </summary>
        public string Y_LabelBlank { get; set; }
        #endregion

        #region 标签纸瞬时纪录缺口

        /// <summary>
        /// 接近纸尾距离开始判定缺口是否出现
        /// </summary>
        public int YPosition { get; set; }

        /// <summary>
        /// LOGO方向0有Logo 1无Logo
        /// </summary>
        public int LableLogoDirection { get; set; }

        #endregion

    }
}
