using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// Store details: contacts, credit, payment and feature settings. BranchNo carries the Readonly
    /// attribute. Most flags are strings, while the counts and amounts are value types that default
    /// to zero.
    /// </summary>
    [Serializable]
    public class BranchInfo : EVMETOR.Core.Data.BaseEntity
    {
        /// <summary>
        /// 配送中心编号
        /// </summary>
        public virtual string DcNo { get; set; }
        /// <summary>
        /// 分部编号
        /// </summary>
        [Readonly]
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 品牌编号
        /// </summary>
        public virtual string BrandNo { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        public virtual string Company { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        public virtual string Principal { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public virtual string Tel { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public virtual string HandTel { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// 所属地区
        /// </summary>
        public virtual string AreaNo { get; set; }
        /// <summary>
        /// 地区类型编号
        /// </summary>
        public virtual string AreaTypeNo { get; set; }
        /// <summary>
        /// 公司标志
        /// </summary>
        public virtual string RegFlag { get; set; }
        /// <summary>
        /// 分部类型编号
        /// </summary>
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// PriceId is kept as a string code.
        /// </summary>
        public virtual string PriceId { get; set; }
        /// <summary>
        /// 面积
        /// </summary>
        public virtual decimal Acreage { get; set; }
        /// <summary>
        /// 台数
        /// </summary>
        public virtual int TableNum { get; set; }
        /// <summary>
        /// 座位数
        /// </summary>
        public virtual int SeatNum { get; set; }
        /// <summary>
        /// Email
        /// </summary>
        public virtual string Email { get; set; }
        /// <summary>
        /// 停用标志
        /// </summary>
        public virtual string StopFlag { get; set; }
        /// <summary>
        /// 是否Android
        /// </summary>
        public virtual string IsAndroid { get; set; }
        /// <summary>
        /// 重新计算零库存
        /// </summary>
        public virtual string AutoStock { get; set; }


        /// <summary>
        /// IsMark is a string flag that sits beside MarkAddRate.
        /// </summary>
        public virtual string IsMark { get; set; }

        /// <summary>
        /// 打折卡叠加噢送积分比率
        /// </summary>
        public virtual int MarkAddRate { get; set; }

        /// <summary>
        /// 是否启用信用额度
        /// </summary>
        public virtual string IsCredit { get; set; }
        /// <summary>
        /// 剩余信用额度
        /// </summary>
        public virtual decimal SurplusCredit { get; set; }

        /// <summary>
        /// Overdraft is a non-nullable decimal kept beside the credit settings, so it is 0 when it
        /// is not set.
        /// </summary>
        public virtual decimal Overdraft { get; set; }
        /// <summary>
        /// IsFinance is a string flag.
        /// </summary>
        public virtual string IsFinance { get; set; }
        /// <summary>
        /// 云代客支付方代客商户ID
        /// </summary>
        public virtual string ZalreNo_ID { get; set; }

        /// <summary>
        /// BusinessMode and IsCreateFlow are string codes.
        /// </summary>
        public virtual string BusinessMode { get; set; }

        public virtual string IsCreateFlow { get; set; }

        /// <summary>
        /// 是否独立加盟
        /// </summary>
        public virtual string IsFranchisees { get; set; }

        /// <summary>
        ///贵宾通独立加盟门店编号
        /// </summary>
        public virtual string VipIndependentFranchiseesNo { get; set; }

        /// <summary>
        ///美食广场门店编号
        /// </summary>
        public virtual string FoodPlazaNo { get; set; }

        /// <summary>
        ///营运类型
        /// </summary>
        public virtual string SaleType { get; set; }

        /// <summary>
        /// IsNotAllowReturnOrder is a string flag.
        /// </summary>
        public virtual string IsNotAllowReturnOrder { get; set; }

        /// <summary>
        /// 广场门店应收累计金额
        /// </summary>
        public virtual decimal PlazaBranchIncomeDueAmt { get; set; }
        /// <summary>
        /// 广场门店应收累计金额最后更新日期
        /// </summary>
        public virtual DateTime? DtUpdateIncomeDueAmt { get; set; }

        /// <summary>
        /// 批发销售门店标识
        /// </summary>
        public virtual string WholesaleFlag { get; set; }

        /// <summary>
        /// 门店开放微管家功能
        /// </summary>
        public virtual string IsOpenMicro { get; set; }

        /// <summary>
        /// 门店开放众宝门票功能
        /// </summary>
        public virtual string IsOpenKZY { get; set; }

        /// <summary>
        /// 打印系列过滤
        /// </summary>
        public virtual string limitSeries { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public virtual string MemberTypeno { get; set; }

        //打印标题
        public virtual string PrintTitle { get; set; }

        //zfb pos机门店Id
        public virtual string member_charge_use_zb_zalreno_shopid { get; set; }

        /// <summary>
        /// This property name uses snake case, like the pay shop id above it.
        /// </summary>
        public virtual string payment_code_operid { get; set; }
    }
}
