using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 厨房打印机设置
    /// </summary>
    public class KitchenPrintSetting : ILocalSetting
    {
        /// <summary>
        /// Yes/no fields are stored as "Y" and "N" strings, and sizes as size-name text, so readers
        /// must compare these exact strings.
        /// </summary>
        public KitchenPrintSetting()
        {
            this.Model = "58mm";
            // The 58mm model defaults to a width of 32.
            this.Width = "32";
            this.TitleSize = "大号字";
            this.IsBranch = "Y";
            this.IsDate = "Y";
            this.DiningDate = "N";
            this.IsTableNo = "Y";
            this.IsPayNo = "N";
            this.IsFlowNo = "Y";
            // Flow number length defaults to "4"; quantity and price lengths both default to "2".
            this.FlowNoLen = "4";
            this.FlowNoSize = "大号字";
            this.IsNotShowPosNo = "N";
            this.DetailSize = "中号字";
            this.IsDishPrice = "Y";
            this.IsDishNum = "Y";
            this.IsDishUnit = "N";
            this.DishNumLen = "2";
            this.DishPriceLen = "2";
            this.SummaryNumLen = "2";
            this.SummaryPriceLen = "2";
            this.IsSummaryNum = "N";
            this.IsSummaryPrice = "N";
            this.LastSize = "大号字";
            this.IsDishName = "Y";
            this.IsPrintEndOfBill = "N";
            this.PrintEndDataOfBill = "";
            this.IsAddVerticalSpacing = "N";
            this.IsGroupBySeries = "N";
            this.IsGroupByType = "N";
            this.IsSetPeople = "N";
            this.IsOrder = "N";
            this.IsPrintCurDateTime = "Y";
            this.IsOtherOperatorReason = "N";
            this.IsOrderByDishNo = "N";
            this.IsTitle = "Y";
            this.IsMemo = "Y";
            this.MemoSize = "大号字";
            // Must match one of the four option texts listed on NumberPrint.
            this.NumberPrint = "打印点菜序号";
            this.IsPrintBarCode = "N";
        }
        /// <summary>
        /// 缺省打印机型
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 纸宽
        /// </summary>
        public string Width { get; set; }

        /// <summary>
        /// 打印标题栏
        /// </summary>
        public string IsTitle { get; set; }

        /// <summary>
        /// 标题大小
        /// </summary>
        public string TitleSize { get; set; }

        /// <summary>
        /// 打印仓库名
        /// </summary>
        public string IsBranch { get; set; }

        /// <summary>
        /// 打印桌台号 或 取菜号 （借用来存取菜号的控制）
        /// </summary>
        public string IsTableNo { get; set; }

        /// <summary>
        /// 打印结算流水号
        /// </summary>
        public string IsPayNo { get; set; }

        /// <summary>
        /// 当前时间
        /// </summary>
        public string IsDate { get; set; }

        /// <summary>
        /// 营业日期
        /// </summary>
        public string DiningDate { get; set; }

        /// <summary>
        /// 打印明细部分字号大小
        /// </summary>
        public string DetailSize { get; set; }

        /// <summary>
        /// 打印菜品名称
        /// </summary>
        public string IsDishName { get; set; }

        /// <summary>
        /// 打印菜品数量
        /// </summary>
        public string IsDishNum { get; set; }

        /// <summary>
        /// 打印菜品单位
        /// </summary>
        public string IsDishUnit { get; set; }

        /// <summary>
        /// 打印单价
        /// </summary>
        public string IsDishPrice { get; set; }

        /// <summary>
        /// 菜品数量长度
        /// </summary>
        public string DishNumLen { get; set; }

        /// <summary>
        /// 菜品价格长度
        /// </summary>
        public string DishPriceLen { get; set; }

        /// <summary>
        /// 合计字号大小
        /// </summary>
        public string LastSize { get; set; }

        /// <summary>
        /// 合计打印数量--为后期预留使用
        /// </summary>
        public string IsSummaryNum { get; set; }

        /// <summary>
        /// 合计打印价格 --为后期预留使用
        /// </summary>
        public string IsSummaryPrice { get; set; }

        /// <summary>
        /// 合计打印数量的打印数字长度 --为后期预留使用
        /// </summary>
        public string SummaryNumLen { get; set; }

        /// <summary>
        /// 合计打印价格的打印数字长度
        /// </summary>
        public string SummaryPriceLen { get; set; }

        public string IsFlowNo { get; set; }

        public string IsNotShowPosNo { get; set; }

        public string FlowNoLen { get; set; }

        public string FlowNoSize { get; set; }

        /// <summary>
        /// LocalSetting的名称，子类返回属性的名称，注意避免重名覆盖
        /// </summary>
        public string LocalSettingName
        {
            // Fixed storage name for the kitchen printer; keep it unique among the models.
            get { return "KitchenPrintSetting"; }
        }

        /// <summary>
        /// 打印单据尾部信息
        /// </summary>
        public string IsPrintEndOfBill { get; set; }
        /// <summary>
        /// 单据尾部信息内容
        /// </summary>
        public string PrintEndDataOfBill { get; set; }

        /// <summary>
        /// 菜品打印添加垂直间隔
        /// </summary>
        public string IsAddVerticalSpacing { get; set; }

        /// <summary>
        /// 获取或设置是否桌台或取菜号；
        /// </summary>
        public string IsGetFoodNo
        {
            // Read-only alias that returns IsTableNo, so the table number and the pickup number
            // always share one setting.
            get { return this.IsTableNo; }
        }

        /// <summary>
        /// 分区打印
        /// </summary>
        public string IsGroupBySeries { get; set; }

        /// <summary>
        /// 分类打印
        /// </summary>
        public string IsGroupByType { get; set; }

        /// <summary>
        /// 序号打印
        /// </summary>
        public string IsOrder { get; set; }

        /// <summary>
        /// 是否打印人数
        /// </summary>
        public string IsSetPeople { get; set; }

        /// <summary>
        /// 打印当前时间
        /// </summary>
        public string IsPrintCurDateTime { get; set; }

        /// <summary>
        /// 非当前操作者打印操作原因
        /// </summary>
        public string IsOtherOperatorReason { get; set; }

        /// <summary>
        /// 打印按对应菜品编号排序
        /// </summary>
        public string IsOrderByDishNo { get; set; }

        /// <summary>
        /// 菜品备注
        /// </summary>
        public string IsMemo { get; set; }

        /// <summary>
        /// 菜品备注字体大小
        /// </summary>
        public string MemoSize { get; set; }
        /// <summary>
        /// "打印销售序号", "打印点菜序号","打印叫菜号","打印叫菜序号"
        /// </summary>
        public string NumberPrint { get; set; }

        /// <summary>
        /// 单据是否打印条码
        /// </summary>
        public string IsPrintBarCode { get; set; }


    }
}
