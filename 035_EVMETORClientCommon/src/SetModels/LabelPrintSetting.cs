using NPOI.HSSF.Record.Chart;
using NPOI.SS.Formula.Functions;
using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 打标机
    /// </summary>
    public class LabelPrintSetting : Setting, ILocalSetting
    {
        /// <summary>
        /// Label printing is off by default, "0", with the printer type "NONE" and the 60*37
        /// template.
        /// </summary>
        public LabelPrintSetting()
        {
            LabelPrintModel = string.Empty;
            LablePrintName = string.Empty;
            LabelPrintPort = string.Empty;
            IsOpenLablePrint = "0";
            LabelPrintType = "NONE";
            LablePrintTemp = "60*37";
            // "0" means the exact template size is unused; when it is set, the row height below
            // applies.
            LablePrintTempSet = "0";
            LablePrintRowHeight = new decimal(25);
            IsOutPrint = "0";
            IsTotalAmount = "0";
            PrintFlowNo = "0";
            IsForwardDirection = "0";
            IsCustomLableprint = "0";
            IsDishNameBigAndBold = "0";
            IsBillNoBigAndBold = "0";
            IsTakeawayBigAndBold = "0";
            IsFractionBigAndBold = "0";
            LablePrintCustomRemarks = string.Empty;
            LabelBlankDirection = "2";
            // The dish name is scaled 1.5 times and the other text parts 1 time by default.
            LabelHeadSizeTimes = 1;
            DishNameSizeTimes = 1.5;
            DishMemoSizeTimes = 1;
            LabelTailSizeTimes = 1;
            Y_LabelBlank = "0";
            Y_LabelBlankDirection = "1";
            // Text is offset 10 along the y axis; the logo value 0 means no logo is printed.
            YPosition = 10;//y轴方向文字偏移量
            LableLogoDirection = 0;//是否打印logo
            IsPriceTagPrint = "0";//是否打印价格标签
            DishValidDays = 0;
            // Default barcode height is 70; the scale ID is a string code.
            BarCodeRowHeight = 70;
            BarCodeScaleID = "23";
        }

        public string IsTakeawayBigAndBold { get; set; }
        public string IsFractionBigAndBold { get; set; }
        /// <summary>
        /// 打印机型号
        /// </summary>
        public string LabelPrintModel { get; set; }

        /// <summary>
        /// 打标机名称
        /// </summary>
        public string LablePrintName { get; set; }

        /// <summary>
        /// 打标机端口
        /// </summary>
        public string LabelPrintPort { get; set; }

        /// <summary>
        /// 是否开启Lable打印
        /// </summary>
        public string IsOpenLablePrint { get; set; }
        /// <summary>
        /// 是否打印尾数
        /// </summary>
        public string PrintFlowNo { get; set; }

        /// <summary>
        /// 打印机类型
        /// </summary>
        public string LabelPrintType { get; set; }

        /// <summary>
        /// 标签模版
        /// </summary>
        public string LablePrintTemp { get; set; }

        /// <summary>
        /// 标签模版精确设定--默认0：表示不用设置，大于0，其他值表示精确设定
        /// </summary>
        public string LablePrintTempSet { get; set; }

        /// <summary>
        /// 标签模版精确设定的行高--默认25，不精确设定模版用
        /// </summary>
        public decimal LablePrintRowHeight { get; set; }

        /// <summary>
        /// 打包打标打印
        /// </summary>
        public string IsOutPrint { get; set; }

        /// <summary>
        /// 打印合计金额
        /// </summary>
        public string IsTotalAmount { get; set; }

        /// <summary>
        /// LocalSetting的名称，子类返回属性的名称，注意避免重名覆盖
        /// </summary>
        public string LocalSettingName
        {
            // Fixed storage name for the label printer; renaming it loses the saved settings.
            get { return "LabelPrintSetting"; }
        }

        /// <summary>
        /// 打印方向
        /// </summary>
        public string IsForwardDirection { get; set; }

        /// <summary>
        /// 定义模版
        /// </summary>
        public string IsCustomLableprint { get; set; }

        /// <summary>
        /// 菜品名称大号加粗
        /// </summary>
        public string IsDishNameBigAndBold { get; set; }
        /// <summary>
        /// 单号大号加粗
        /// </summary>
        public string IsBillNoBigAndBold { get; set; }

        /// <summary>
        /// 自定义备注
        /// </summary>
        public string LablePrintCustomRemarks { get; set; }

        /// <summary>
        /// 空格字符
        /// </summary>
        public string LabelBlank { get; set; }

        /// <summary>
        /// 空格字符位置 1内容中添加 2前 3后
        /// </summary>
        public string LabelBlankDirection { get; set; }

        /// <summary>
        /// 表头部分文字放大倍数
        /// </summary>
        public double LabelHeadSizeTimes { get; set; }

        /// <summary>
        /// 菜品名称放大倍数
        /// </summary>
        public double DishNameSizeTimes { get; set; }

        /// <summary>
        /// 菜品备注放大倍数
        /// </summary>
        public double DishMemoSizeTimes { get; set; }

        /// <summary>
        /// 备注部分文字放大倍数
        /// </summary>
        public double LabelTailSizeTimes { get; set; }

        public int YPosition { get; set; }

        public string Y_LabelBlank { get; set; }

        /// <summary>
        /// 空格字符位置 1内容中添加 2前 3后
        /// </summary>
        public string Y_LabelBlankDirection { get; set; }

        /// <summary>
        /// 是否打标签上的logo位置
        /// 0：不打印logo;1：横向右边;2:横向左边 3纵向上边;4纵向下边
        /// </summary>
        public int LableLogoDirection { get; set; }

        /// <summary>
        /// 是否打印价格标签,0不打印，1打印
        /// </summary>
        public string IsPriceTagPrint { get; set; }

        /// <summary>
        /// 呼叫菜品到期天数
        /// </summary>
        public int DishValidDays { get; set; }

        /// <summary>
        /// 条码打印机条码高度
        /// </summary>
        public decimal BarCodeRowHeight { get; set; }
        /// <summary>
        /// 条码比例ID
        /// </summary>
        public string BarCodeScaleID { get; set; }
    }
}
