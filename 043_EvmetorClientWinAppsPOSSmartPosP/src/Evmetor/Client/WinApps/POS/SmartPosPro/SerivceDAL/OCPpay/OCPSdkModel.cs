/*
 * Request and reply shapes plus the VALUES result-code constants. The request classes carry only
 * properties, and the only defaults set here are those in the OCTGetRequest constructor.
 */
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.OCPpay
{
    /// <summary>
    /// The base GetApiName returns an empty string, so a type that does not override it reports no
    /// API name.
    /// </summary>
    public class ApiIncludeTokenRequest
    {
		public virtual string GetApiName()
		{
			return "";
		}
	}

	/// <summary>
	/// 返回结果值
	/// </summary>
	public class VALUES
	{
		/// <summary>
		/// 成功
		/// </summary>
		public const int SUCCESS = 0;
		/// <summary>
		/// 失败
		/// </summary>
		public const int FAILED = 1;
		/// <summary>
		/// 未登录
		/// </summary>
		public const int LOGIN = 2;
		/// <summary>
		/// 超时
		/// </summary>
		public const int RETRYPAY = 3;

		/// <summary>
		/// 已掉线
		/// </summary>
		public const int OFFLINE = -1;
	}

	/// <summary>
	/// Single-field holder for a token string.
	/// </summary>
	public class DateToApiToken
	{
		public string Token { get; set; }
	}

	public class OCTGetRequest : ApiOCTRequest
	{
		/// <summary>
		/// Query starts as an empty string so it serializes as "" rather than null; Mode 0 only
		/// restates the int default.
		/// </summary>
		public OCTGetRequest()
		{
			Query = "";
			Mode = 0;
		}
		public string Query { get; set; }
		public int Mode { get; set; }
		public string Password { get; set; }
		public bool IsRequestPassword { get; set; }
		public String PKV { get; set; }
		/// <summary>
		/// 显示自定义属性，Mode传1时
		/// </summary>
		public bool ShowCustomPropert { get; set; }

		/// <summary>
		/// 显示积分设置
		/// </summary>
		public bool ShowScoreSetting { get; set; }
	}

	public class OCTPayRequest : ApiOCTRequest
	{
		public string BillNo { get; set; }
		public long MemberId { get; set; }
		public decimal Amount { get; set; }
		public string OperDate { get; set; }
	
		public string OriginalBillNo { get; set; }
	}

	public class OCTCouponGetRequest : ApiOCTRequest
	{
		/// <summary>
		/// 卡券编号，卡号，手机号
		/// </summary>
		public string Query { get; set; }

		/// <summary>
		/// 查询类型，0 查询卡券信息， 1 查询会话存量卡券信息
		/// </summary>
		public int Mode { get; set; }
	}

	public class OCTCouponPayRequest : ApiOCTRequest
	{
		public string BillNo { get; set; }

		/// <summary>
		/// 操作时间
		/// </summary>
		public string OperDate { get; set; }
		/// <summary>
		///优惠券编码
		/// </summary>
		public string Code { get; set; }

		/// <summary>
		/// Mode取消时有效，是否取消所有卡券
		/// </summary>
		public bool IsCancel { get; set; }

		/// <summary>
		/// 会员编码
		/// </summary>
		public long MemberId { get; set; }
	}

	public class QueryOCTPayRequest : ApiOCTRequest
	{
		/// <summary>
		/// 账单编码或顾客编码
		/// </summary>
		public string Query { get; set; }
	}

	/// <summary>
	/// PageSize and PageIndex default to 0 and are not checked here; Sort stays null unless it is
	/// set.
	/// </summary>
	public class QueryOCTCouponRequest : ApiOCTRequest
	{
		public int PageSize { get; set; }
		public int PageIndex { get; set; }
		/// <summary>
		/// 排序数据
		/// </summary>
		public virtual ICollection<SortDto> Sort { get; set; }

		/// <summary>
		/// 账单编码或顾客编码
		/// </summary>
		public string Query { get; set; }
	}

	public class SortDto
	{
		public string Name { get; set; }

		/// <summary>
		/// true:descend false:acend 
		/// </summary>
		public bool Direction { get; set; }
	}

	/// <summary>
	/// Declares no members of its own beyond those it inherits.
	/// </summary>
	public class OCTMemberGetResponse : ApiResponse
	{

	}

	public class OCTMemberDetail
	{
		/// <summary>
		/// 1 人脸识别接口返回
		/// </summary>
		public int ResultType { get; set; }
		public List<OCTMember> Members { get; set; }

		public List<MemberPropertySetting> MemberPropertySetting { get; set; }

	}


	/// <summary>
	/// This class and the two reply classes below each wrap one Data list, which stays null if the
	/// JSON omits it.
	/// </summary>
	public class QueryOCTCouponInfoResponse
	{
		public List<QueryOCTCouponDto> Data { get; set; }
	}

	public class QueryOCTCouponResponse
	{
		public List<OCTCouponWriteOffModel> Data { get; set; }
	}

	public class QueryOCTResponse
	{
		public List<OCTWriteOffModel> Data { get; set; }
	}
}
