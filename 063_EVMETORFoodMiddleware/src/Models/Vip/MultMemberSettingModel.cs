using System;
using System.Collections.Generic;
namespace EVMETOR.Food.Middleware.Models.Vip
{
    /// <summary>
    /// 批量配卡
    /// </summary>
    public class MultMemberSetting
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MultMemberSetting()
        {
            // Defaults are chosen so a fresh batch is issued with a validity date two years from
            // the moment this object is built, duplicate card numbers and duplicate phone numbers
            // are both flagged "0", and no physical card is made ("N").
            DtLimit = DateTime.Now.AddYears(2);
            CardSame = "0";
            CardNoSame = "0";
            // ListMember and MType start non-null so callers can add members or read type fields
            // without a null check; replace them rather than assign null.
            ListMember = new List<VipMemberModel>();
            IsMakeCard = "N";
            MType = new VipMemberTypeModel();
        }
        /// <summary>
        /// 会员类型
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime DtLimit { get; set; }
        /// <summary>
        /// 重复卡号是否发卡
        /// </summary>
        public string CardSame { get; set; }
        /// <summary>
        /// 重复手机号是否发卡
        /// </summary>
        public string CardNoSame { get; set; } 

        #region 自动生成卡号
        /// <summary>
        /// 首卡号
        /// </summary>
        public int FlowNo { get; set; }
        /// <summary>
        /// 前
        /// </summary>
        public string BeforeString { get; set; }
        /// <summary>
        /// 首卡
        /// </summary>
        public long BeforeNo { get; set; }
        /// <summary>
        /// 去尾
        /// </summary>
        public string EndString { get; set; }
        /// <summary>
        /// 尾卡
        /// </summary>
        public long EndNo { get; set; }
        /// <summary>
        /// 不使用的卡号
        /// </summary>
        public string NoExist { get; set; }
        
        /// <summary>
        /// 个数
        /// </summary>
        public int NoCount { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string DefaultName { get; set; }
        #endregion

        /// <summary>
        /// 卡号列表
        /// </summary>
        public List<VipMemberModel> ListMember { get; set; }
        /// <summary>
        /// 卡片抬头
        /// </summary>
        public CardSettingModel CardSetting { get; set; }
        /// <summary>
        /// 是否制卡
        /// </summary>
        public string IsMakeCard { get; set; }
        /// <summary>
        /// 会员类型
        /// </summary>
        public VipMemberTypeModel MType { get; set; }
    }

    /// <summary>
    /// 批量充值
    /// </summary>
    public class MultMemberRecarge
    {
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal RealAmount { get; set; }

        /// <summary>
        /// 充值金额(不含赠送)
        /// </summary>
        public decimal NumAmount { get; set; }

        /// <summary>
        /// 储值备注
        /// </summary>
        public virtual string RechargeMemo { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public virtual string PayModeNo { get; set; }
        /// <summary>
        /// 付款账号
        /// </summary>
        public virtual string PayCode { get; set; }

        /// <summary>
        /// 卡号列表
        /// </summary>
        public List<VipMemberModel> ListMember { get; set; }

        /// <summary>
        /// 批量操作记录Id
        /// </summary>
        public string MultMarkId { get; set; }
    }


    /// <summary>
    /// 批配卡充值打印
    /// </summary>
    public class RecargePrintModel
    {

        /// <summary>
        /// 赠送积分
        /// </summary>
        public virtual decimal ZSIntegral { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string MemberNo { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public virtual string MemberName { get; set; }
        /// <summary>
        /// 会员类型
        /// </summary>
        public virtual string MemberTypeName { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public virtual string PayModeNoName { get; set; }
        /// <summary>
        /// 卡内余额
        /// </summary>
        public decimal ReallyMoney { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal CZMoney { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public string Vch_RealAmount { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal RealAmount { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string OperName { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime OperDate { get; set; }

        /// <summary>
        /// 卡备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// MarkName has no summary; it sits beside the printed receipt fields and is carried as
        /// plain text.
        /// </summary>
        public string MarkName { get; set; }

    }


    /// <summary>
    /// 会员充值卡报表
    /// </summary>
    public class VipMemberReport
    {
        /// <summary>
        /// 充值金额
        /// </summary>
        public string vch_amount { get; set; }
        /// <summary>
        /// 当前余额
        /// </summary>
        public string encrypt_dqye { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public string vch_realamount { get; set; }
        /// <summary>
        /// 实际余额
        /// </summary>
        public string encrypt_sjye { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal realamount { get; set; }
    }
}
