using System;
namespace EVMETOR.Middleware.Models.Sys
{
	/// <summary>
	/// 企业与营业点
	/// </summary>
	[Serializable]
	public class SysCompanyModel
	{
        public SysCompanyModel()
        {
            // New companies start with franchisee "00" and sale type "0" (normal trading) instead
            // of null.
            this.FranchiseesNo = "00";
            this.SaleType = "0";
        }
		/// <summary>
		///企业编号
		/// </summary>
		public virtual string ChBranchno
		{
			get;
			set;
		}
		/// <summary>
		///企业名称
		/// </summary>
		public virtual string VchCompany
		{
			get;
			set;
		}
		/// <summary>
		///负责人
		/// </summary>
		public virtual string VchPrincipal
		{
			get;
			set;
		}
		/// <summary>
		///电话
		/// </summary>
		public virtual string VchTel
		{
			get;
			set;
		}
		/// <summary>
		///手机
		/// </summary>
		public virtual string VchHandtel
		{
			get;
			set;
		}
		/// <summary>
		///地址
		/// </summary>
		public virtual string VchAddress
		{
			get;
			set;
		}
		/// <summary>
		///所在地区
		/// </summary>
		public virtual string ChAreano
		{
			get;
			set;
		}
		/// <summary>
		///行政区域
		/// </summary>
		public virtual string ChAreaTypeno
		{
			get;
			set;
		}
		/// <summary>
		///是否注册
		/// </summary>
		public virtual string ChRegflag
		{
			get;
			set;

		}

		#region 是否注册
		/// <summary>
		/// 是否注册
		/// </summary>
		public virtual bool IfReg
		{
			get
			{
				// True only for the exact string "Y". The comparison is case-sensitive, so "y" and
				// null give false.
				if ("Y".Equals(ChRegflag))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			// The setter ignores its value. IfReg always follows ChRegflag, so set ChRegflag to
			// change it.
			set
			{ }
		}
		#endregion

		/// <summary>
		///价目表
		/// </summary>
		public virtual string ChTypeno
		{
			get;
			set;
		}
		/// <summary>
		///价格表
		/// </summary>
		public virtual string ChPriceId
		{
			get;
			set;
		}
		/// <summary>
		///营业面积
		/// </summary>
		public virtual decimal? NumAcreage
		{
			get;
			set;
		}
		/// <summary>
		///台位数(未用)
		/// </summary>
		public virtual int? IntTablenum
		{
			get;
			set;
		}
		/// <summary>
		///座位数
		/// </summary>
		public virtual int? IntSeatnum
		{
			get;
			set;
		}
		/// <summary>
		///电子邮件
		/// </summary>
		public virtual string VchEmail
		{
			get;
			set;
		}
		/// <summary>
		///停用标志
		/// </summary>
		public virtual string ChStopflag
		{
			get;
			set;
		}
		/// <summary>
		///自动入库批划影响库存
		/// </summary>
		public virtual string ChAutostock
		{
			get;
			set;
		}
		/// <summary>
		///软件钥匙
		/// </summary>
		public virtual string VchDogno
		{
			get;
			set;
		}
		/// <summary>
		/// POS授权码
		/// </summary>
		public virtual string PosPwd
		{
			get;
			set;
		}
		/// <summary>
		/// 是否自动开单
		/// </summary>
		public virtual string IsCreateFlow
		{
			get;
			set;
		}

		/// <summary>
		/// 安卓POS是否可以自动打单/出单
		/// </summary>
		public virtual string IsAndroid
		{
			get;
			set;
		}

		/// <summary>
		/// 归属会员编号
		/// </summary>
		public virtual string FranchiseesNo
		{
			get;
			set;
		}

		/// <summary>
		/// 美食广场编号
		/// </summary>
		public virtual string FoodPlazaNo
		{
			get;
			set;
		}
		/// <summary>
		/// 营业类型：0－正常营业，1－早餐营业(时点)，2－早点
		/// </summary>
		public virtual string SaleType
		{
			// 0 means normal trading, 1 means breakfast by time slot and 2 means morning snacks.
			// The constructor sets "0".
			get;
			set;
		}
		
		/// <summary>
		/// POS允许退菜先上菜功能0-允许 1-不允许
		/// </summary>
		public virtual string IsNotAllowReturnOrder
		{
			// Inverted sense: "0" allows the action and "1" forbids it.
			get;
			set;
		}

        /// <summary>
        /// 门店类型名称：自营/加盟/合作/子商户
        /// </summary>
        public string BranchTypeName { get; set; }

        #region 微外卖小程序门店编号

        public string WxDeliveryShopid
        {
            get;
            set;
        }
        #endregion
    }
}
