using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Order header with its dish lines.
    /// </summary>
    [Serializable]
    public class ProceedModel
    {
        #region 接单表实体属性
        /// <summary>
        /// 所属门店编号
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 接单号
        /// </summary>
        public virtual string Proceedno { get; set; }

        /// <summary>
        /// uuid 通过orderid来生成
        /// </summary>
        public virtual Guid Uuid { get; set; }

        /// <summary>
        /// 接单门店编号
        /// </summary>
        public virtual string BranchNoGet { get; set; }

        /// <summary>
        /// 接单日期
        /// </summary>
        public virtual DateTime? DateGet { get; set; }

        /// <summary>
        /// 做单门店编号
        /// </summary>
        public virtual string BranchNoWorking { get; set; }

        /// <summary>
        /// 做单完成时间
        /// </summary>
        public virtual DateTime? DateRealyGet { get; set; }

        /// <summary>
        /// 做单日期
        /// </summary>
        public virtual DateTime? DateWorking { get; set; }

        /// <summary>
        /// 做单人ID
        /// </summary>
        public virtual string WorkingId { get; set; }

        /// <summary>
        /// 取消日期
        /// </summary>
        public virtual DateTime? DateCancel { get; set; }

        /// <summary>
        /// 取消人ID
        /// </summary>
        public virtual string CancelId { get; set; }

        /// <summary>
        /// 实际应付
        /// </summary>
        public virtual decimal? Cost { get; set; }

        /// <summary>
        /// 菜品折扣
        /// </summary>
        public virtual decimal? Discount { get; set; }

        /// <summary>
        /// 菜品赠送
        /// </summary>
        public virtual decimal? Present { get; set; }

        /// <summary>
        /// 菜品满减
        /// </summary>
        public virtual decimal? Allowance { get; set; }

        /// <summary>
        /// 抹零
        /// </summary>
        public virtual decimal? Blotout { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        public virtual string CustNo { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public virtual string CustName { get; set; }

        /// <summary>
        /// 客户地址
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public virtual string Tel { get; set; }

        /// <summary>
        /// 合计金额
        /// </summary>
        public virtual decimal? OrderAmt { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public virtual string PayNo { get; set; }

        /// <summary>
        /// 可选值
        /// </summary>
        public virtual string Status { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 确认标识 数据的搜索条件
        /// </summary>
        public virtual bool CheckFlag { get; set; }

        /// <summary>
        /// 是否处于补打出单状态
        /// </summary>
        public virtual bool ReprintFlag { get; set; }

        /// <summary>
        /// 做单支付方式编号
        /// </summary>
        public virtual string PaymodeNo { get; set; }

        /// <summary>
        /// 接单门店支付方式编号
        /// </summary>
        public virtual string PaymodeNo_TakeDish { get; set; }

        /// <summary>
        /// 实收金额备注（聚合支付时，方便重打时可以跳转）
        /// </summary>
        public virtual string PaymodeMemo { get; set; }

        public virtual string EVMETOR_wx_sub_openid { get; set; }
        #endregion

        /// <summary>
        /// Operdate defaults to local time at construction, and the openid starts as an empty
        /// string.
        /// </summary>
        public ProceedModel()
        {
            
            this.ProceedDish = new List<ProceedDishModel>();
            this.CheckFlag = false;
            this.ReprintFlag = false;
            this.Operdate = new DateTime?(DateTime.Now);
            this.EVMETOR_wx_sub_openid = "";
        }

        #region 作为业务参数，而非数据库字段
        /// <summary>
        /// 点菜明细
        /// </summary>
        public IList<ProceedDishModel> ProceedDish { get; set; }

        /// <summary>
        /// 操作人名称
        /// </summary>
        public virtual string OperName { get; set; }

        /// <summary>
        /// 做单门店名称
        /// </summary>
        public virtual string WorkingBranchName { get; set; }

        /// <summary>
        /// 接单门店名称
        /// </summary>
        public virtual string GettingBranchName { get; set; }

        /// <summary>
        /// 应收总额
        /// </summary> 
        public virtual decimal? ReceivableOrderAmt
        {
            get
            {
                // Order amount minus every reduction. For example, 150 - 10 - 5
                // - 0.5 - 4.5 = 130. If any operand is null, the result is null. The setter
                // discards the value.
                return this.OrderAmt - this.Discount - this.Present - this.Blotout - this.Allowance;
            }
            set { }

        }

        /// <summary>
        /// 实收总额
        /// </summary> 
        public virtual decimal? PayRealAmt
        {
            get
            {
                // Cost minus the reductions only. For example, 200 - 10 - 5 - 0.5 - 4.5 = 180. A
                // null in any operand gives null.
                return this.Cost - this.Discount - this.Present - this.Blotout - this.Allowance;
            }
            set { }

        }

        /// <summary>
        /// 做单支付方式名称
        /// </summary>
        public virtual string PayModeName { get; set; }

        /// <summary>
        /// 接单支付方式名称
        /// </summary>
        public virtual string PayModeName_TakeDish { get; set; }

        /// <summary>
        /// 做单支付方式类型
        /// </summary>
        public virtual string PayModeType { get; set; }

        /// <summary>
        /// 接单支付方式类型
        /// </summary>
        public virtual string PayModeType_TakeDish { get; set; }

        /// <summary>
        /// 做单是否已收
        /// </summary>
        public virtual string ReceivedFlag { get; set; }

        /// <summary>
        /// 接单是否已收
        /// </summary>
        public virtual string ReceivedFlag_TakeDish { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        public virtual string DataType { get; set; }
        #endregion

        public virtual string PayShopid { get; set; }
    }
}
