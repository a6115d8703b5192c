using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class TmpBusinessSheetModel
    {
        /// <summary>
        /// 接单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 台号
        /// </summary>
        public string TableNo { get; set; }


        /// <summary>
        /// 台号名稱
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 接单总金额
        /// </summary>
        public decimal Cost { get; set; }

        /// <summary>
        /// 接单人姓名
        /// </summary>
        public string OrderName { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public string OperDateText { get; set; }

        /// <summary>
        /// Parses OperDateText with the current culture. Null or unparsable text gives
        /// DateTime.MinValue. The setter discards the value.
        /// </summary>
        public DateTime OperDate
        {
            get 
            {
                DateTime oper = DateTime.MinValue;
                DateTime.TryParse(this.OperDateText, out oper);
                return oper;
            }
            set { }
        }

        /// <summary>
        /// 业务类型：待办转单；挂单转指令单；挂单、指令单转账单；
        /// </summary>		
        public string BusType { get; set; }

        /// <summary>
        /// 打印功能名称
        /// </summary>
        public string PrintActionName { get; set; }

        /// <summary>
        /// 作废功能名称
        /// </summary>
        public string CancelActionName { get; set; }

        public IList<TmpBusinessSheetDetailModel> Details { get; set; }

        /// <summary>
        /// Details starts empty, so it can be iterated without a null check.
        /// </summary>
        public TmpBusinessSheetModel()
        {
            this.Details = new List<TmpBusinessSheetDetailModel>();
        }
    }

    [Serializable]
    public class TmpBusinessSheetDetailModel
    {
        /// <summary>
        /// Defaults are unchecked, kitchen print flag "0", and an empty serial number.
        /// </summary>
        public TmpBusinessSheetDetailModel()
        {
            this.CheckFlag = false;
            this.KitchenPrintFlag = "0";
            this.LscSeriesNo = "";
        }

        /// <summary>
        /// 勾选标志
        /// </summary>
        public bool CheckFlag { get; set; }

        /// <summary>
        /// 接单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 台号
        /// </summary>
        public string TableNo { get; set; }

        /// <summary>
        /// 台号名称
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishNo { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int IntId { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 做法
        /// </summary>
        public string MakePractice { get; set; }

        /// <summary>
        /// 接单人姓名
        /// </summary>
        public string OrderName { get; set; }

        /// <summary>
        /// 接单时间
        /// </summary>
        public string OrderTimeText { get; set; }

        /// <summary>
        /// Set separately and not parsed from OrderTimeText.
        /// </summary>
        public DateTime OrderTime { get; set; }

        /// <summary>
        /// 厨房退单原因（暂定）
        /// </summary>
        public string PrintAbnormalReason { get; set; }

        /// <summary>
        /// 营业项目
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 厨房打印标志
        /// </summary>
        public string KitchenPrintFlag { get; set; }

        /// <summary>
        /// 厨房打印唯一编号
        /// </summary>
        public string LscSeriesNo { get; set; }
    }
}
