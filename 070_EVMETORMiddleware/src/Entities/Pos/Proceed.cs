using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 记录工牌领取和归还的实体 对应的表结构是 cyhq_proceed
    /// </summary>
    public class Proceed : BaseEntity
    {
        /// <summary>
        /// 分店
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 领取单
        /// </summary>
        public virtual string Proceedno { get; set; }

        /// <summary>
        /// 唯一标识
        /// </summary>
        public virtual Guid Uuid { get; set; }

        /// <summary>
        /// 领取分店(物流配送单必须有此项值)
        /// </summary>
        public virtual string BranchNoGet { get; set; }

        /// <summary>
        /// 领取时间
        /// </summary>
        public virtual DateTime? DateGet { get; set; }

        /// <summary>
        /// 归还分店(物流配送单必须有此项值)
        /// </summary>
        public virtual string BranchNoWorking { get; set; }

        /// <summary>
        /// 实际领取时间(物流配送单必须有此项值)
        /// </summary>
        public virtual DateTime? DateRealyGet { get; set; }

        /// <summary>
        /// 实际归还时间(物流配送单必须有此项值)
        /// </summary>
        public virtual DateTime? DateWorking { get; set; }

        /// <summary>
        /// 代理人编号(物流配送单必须有此项值)
        /// </summary>
        public virtual string WorkingId { get; set; }

        /// <summary>
        /// 取消时间(物流配送单必须有此项值)
        /// </summary>
        public virtual DateTime? DateCancel { get; set; }

        /// <summary>
        /// 取消人员编号(物流配送单必须有此项值)
        /// </summary>
        public virtual string CancelId { get; set; }

        /// <summary>
        /// 材料费用(物流配送单必须有此项值)
        /// </summary>
        public virtual decimal? Cost { get; set; }

        /// <summary>
        /// 折扣金额(物流配送单必须有此项值)
        /// </summary>
        public virtual decimal? Discount { get; set; }

        /// <summary>
        /// 赠送金额(物流配送单必须有此项值)
        /// </summary>
        public virtual decimal? Present { get; set; }

        /// <summary>
        /// 调整金额(物流配送单必须有此项值)
        /// </summary>
        public virtual decimal? Allowance { get; set; }

        /// <summary>
        /// 抹零金额(物流配送单必须有此项值)
        /// </summary>
        public virtual decimal? Blotout { get; set; }

        /// <summary>
        /// 客户编码(物流配送单必须有此项值)
        /// </summary>
        public virtual string CustNo { get; set; }

        /// <summary>
        /// 客户名称(物流配送单必须有此项值)
        /// </summary>
        public virtual string CustName { get; set; }

        /// <summary>
        /// 客户地址(物流配送单必须有此项值)
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// 客户电话(物流配送单必须有此项值)
        /// </summary>
        public virtual string Tel { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public virtual decimal? OrderAmt { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 付款单号(物流配送单必须有此项值)
        /// </summary>
        public virtual string PayNo { get; set; }

        /// <summary>
        /// 领取状态(物流配送单必须有此项值)
        /// </summary>
        public virtual string Status { get; set; }

        /// <summary>
        /// 备注(物流配送单必须有此项值)
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 付款方式编号(物流配送单必须有此项值)
        /// </summary>
        public virtual string PaymodeNo { get; set; }

        /// <summary>
        /// 付款方式编号(物流配送单必须有此项值)
        /// </summary>
        public virtual string PaymodeNo_TakeDish { get; set; }

        /// <summary>
        /// 备注(物流配送单必须有此项值)
        /// </summary>
        public virtual string PaymodeMemo { get; set; }

        /// <summary>
        /// EVMETOR OpenId
        /// </summary>
        public virtual string EVMETOR_wx_sub_openid { get; set; }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public virtual string PayModeName { get; set; }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public virtual string PayModeName_TakeDish { get; set; }
        /// <summary>
        /// 支付方式类别(0:现金 - 对应微信线下支付)
        /// </summary>
        public virtual string PayModeType { get; set; }

        /// <summary>
        /// 支付方式类别(0:现金 - 对应微信线下支付)
        /// </summary>
        public virtual string PayModeType_TakeDish { get; set; }

        /// <summary>
        /// 是否已收款
        /// </summary>
        public virtual string ReceivedFlag { get; set; }
        /// <summary>
        /// 是否已收款
        /// </summary>
        public virtual string ReceivedFlag_TakeDish { get; set; }
        /// <summary>
        /// 单据类型（普通：4，配送4.1，自取4.2）
        /// </summary>
        public virtual string DataType { get; set; }
    }
}
