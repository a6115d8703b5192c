/*
 * Holds one payment method: number and name, category code, rate and face value, a set of Y/N
 * capability flags, channel IDs and per-store settings. Read-only properties turn the category
 * code into a label and each flag into 是/否 for display. They only read stored fields and never
 * change them. PayType is a separate flat record for payment-method types, each carrying a parent
 * number and name.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 支付方式
    /// </summary>	
    [Serializable]
    public class PayModeModel : BaseViewModel
    {
        /// <summary>
        /// 是系统内置支付方式
        /// </summary>		
        public virtual string isSysPattern { get; set; }

        /// <summary>
        /// 支付方式编号
        /// </summary>		
        public virtual string PayModeNo { get; set; }
        /// <summary>
        /// 支付方式名称
        /// </summary>		
        public virtual string PayModeName { get; set; }
        /// <summary>
        /// 支付类别
        /// </summary>		
        public virtual string Type { get; set; }
        /// <summary>
        /// 折扣率/折让率
        /// </summary>		
        public virtual decimal? Rate { get; set; }
        /// <summary>
        ///快捷方式
        /// </summary>		
        public virtual string Shortcut { get; set; }	      
        /// <summary>
        /// 面额
        /// </summary>		
        public virtual decimal Maxface { get; set; }
		/// <summary>
		/// 整单有效;
		/// </summary>		
		public virtual string Pointflag {get;set;}
		/// <summary>
		/// 验证证件
		/// </summary>		
		public virtual string Check {get;set;}
		/// <summary>
		/// 招待券优惠
		/// </summary>		
		public virtual string Ticketno {get;set;}
		/// <summary>
		/// 账目归属
		/// </summary>		
		public virtual string Validflag {get;set;}
        /// <summary>
        /// 账目归属 线上
        /// </summary>		
        public virtual string MobileShop_Validflag { get; set; }
        /// <summary>
        /// 挂账
        /// </summary>		
        public virtual string Hang {get;set;}
        /// <summary>
        /// 使用会员
        /// </summary>		
        public virtual string Member { get; set; }
		/// <summary>
		/// 使用企业礼卡
		/// </summary>		
		public virtual string Bus {get;set;}
        /// <summary>
        /// 定金
        /// </summary>		
        public virtual string Depositflag { get; set; }
        /// <summary>
        /// 充值
        /// </summary>		
        public virtual string Incomeflag { get; set; }
        /// <summary>
        /// 代客收取
        /// </summary>		
        public virtual string Ctrl { get; set; }
        /// <summary>
        /// 免单
        /// </summary>		
        public virtual string Free { get; set; }
		/// <summary>
		/// 是否可挂单接收;Y可以接收，N不可以接收
		/// </summary>		
		public virtual string Receivedflag {get;set;}
		/// <summary>
		/// 门店支付方式是否启用
		/// </summary>		
		public virtual string PosEnableFlag {get;set;}

        /// <summary>
        /// 支付方式类别标志
        /// </summary>		
        public virtual string CommissionFlag { get; set; }

        /// <summary>
        /// 代收方式
        /// </summary>		
        public virtual string ActingCollectFlag { get; set; }
        /// <summary>
        /// 支付类别 1-现金，2-会员，3-财付通，4-代金券，5-折让，6-其它
        /// </summary>
		#region 外部使用字段
        public virtual string TypeName
        {
            // Switches on the raw Type string. "1" through "6" each map to a label, e.g. "3" gives
            // 第3方支付. A null Type, "", "7" or a padded value such as " 1" all fall to default and
            // give an empty string.
            get
            {
                switch (Type)
                {
                    case "1":
                        return "现金";
                    case "2":
                        return "会员支付";
                    case "3":
                        return "第3方支付";
                    case "4":
                        return "代金券";
                    case "5":
                        return "折让";
                    case "6":
                        return "其它";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// 整单有效是否
        /// </summary>
        public virtual string PointflagText
        {
            get
            {
                // The comparison is ordinal and case-sensitive: only "Y" gives 是, while null,
                // empty, "y" or "N" give 否. The flag texts below follow the same rule.
                if (!string.IsNullOrEmpty(this.Pointflag) && this.Pointflag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 账目归属是否
        /// </summary>
        public virtual string ValidflagText
        {
            get
            {
                // Reads only Validflag; MobileShop_Validflag has no text form here.
                if (!string.IsNullOrEmpty(this.Validflag) && this.Validflag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 定金是否
        /// </summary>
        public virtual string DepositflagText
        {
            get
            {
                // Reads only the string Depositflag; the separate bool CanDepositflag is not
                // consulted.
                if (!string.IsNullOrEmpty(this.Depositflag) && this.Depositflag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 挂账是否
        /// </summary>
        public virtual string HangText
        {
            get
            {
                // 是 only when Hang is exactly "Y"; an unset Hang shows as 否.
                if (!string.IsNullOrEmpty(this.Hang) && this.Hang.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 会员支付是否
        /// </summary>
        public virtual string MemberText
        {
            get
            {
                // Reflects Member alone; Bus is shown separately by BusText.
                if (!string.IsNullOrEmpty(this.Member) && this.Member.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 企业礼卡是否
        /// </summary>
        public virtual string BusText
        {
            get
            {
                // An unset Bus shows as 否, the same as an explicit "N".
                if (!string.IsNullOrEmpty(this.Bus) && this.Bus.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 充值是否P
        /// </summary>
        public virtual string IncomeflagText
        {
            get
            {
                // Only an exact "Y" in Incomeflag shows 是.
                if (!string.IsNullOrEmpty(this.Incomeflag) && this.Incomeflag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 挂单午接收时间是已启用
        /// </summary>
        public virtual string ReceivedflagText
        {
            get
            {
                // An unset Receivedflag shows as 否, the same as "N".
                if (!string.IsNullOrEmpty(this.Receivedflag) && this.Receivedflag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 支付方式类别标志是否
        /// </summary>
        public virtual string CommissionFlagText
        {
            get
            {
                // Mirrors CommissionFlag; any value other than "Y" gives 否.
                if (!string.IsNullOrEmpty(this.CommissionFlag) && this.CommissionFlag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 代收方式是否
        /// </summary>
        public virtual string ActingCollectFlagText
        {
            get
            {
                // Mirrors ActingCollectFlag; null and empty give 否.
                if (!string.IsNullOrEmpty(this.ActingCollectFlag) && this.ActingCollectFlag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

		/// <summary>
		/// The Z7 settings are plain string auto-properties with no defaults, so each is null until
		/// assigned. Z7Port is held as text, so nothing here checks that it is numeric.
		/// </summary>
		public virtual string Z7ServerAddress {
			get;
			set;
		}

		public virtual string Z7Port {
			get;
			set;
		}

		public virtual string Z7OperId {
			get;
			set;
		}

		public virtual string Z7Key {
			get;
			set;
		}

		public virtual string Z7VaildPwd {
			get;
			set;
		}

		public virtual string Z7ShopId {
			get;
			set;
		}
        /// <summary>
        /// 支付方式对应siss_pay的ID
        /// </summary>
        public string zalreno_id_hq { get; set; }

        /// <summary>
        /// 支付方式对应siss_pay的商户ID
        /// </summary>
        public string zalreno_sub_id_hq { get; set; }

        /// <summary>
        /// 扫码枪模式类别
        /// </summary>
        public string saomaModeType { get; set; }

        /// <summary>
        /// 门店是否可借支
        /// </summary>
        public bool CanDepositflag { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 门店启用类型 Y,N
        /// </summary>
        public string IsOpenMoneyBox { get; set; }
	    #endregion
	}

    /// <summary>
    /// 支付方式类型
    /// </summary>
    public class PayType
    { 
        /// <summary>
        /// 类型编号
        /// </summary>
        public  virtual string TypeNo { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public  virtual string TypeName { get; set; }

        /// <summary>
        /// ParentNo and ParentName are stored independently; nothing here derives the name from the
        /// number, so both must be set together to stay consistent.
        /// </summary>
        public virtual string ParentNo { get; set; }
        public virtual string ParentName { get; set; }

        /// <summary>
        /// Plain string with no default, null until assigned.
        /// </summary>
        public virtual string SysType { get; set; }

    }
}
