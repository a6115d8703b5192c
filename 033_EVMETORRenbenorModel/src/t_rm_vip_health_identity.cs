/*
 * Holds a member's health profile keyed by card_id. It stores a health status, three slots each
 * for current, past, liked and forbidden food types, an attention level and five spare memo
 * strings. Every string starts non-null, so readers can compare or concatenate without null checks
 * until a caller assigns null. Unlike the other entities in this model, it is not marked
 * Serializable, does not derive from BaseEntity and has no Clone or IsNew member.
 */
namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// t_rm_vip_health_identity:健康档案表实体类
	/// </summary>
	public class t_rm_vip_health_identity
	{
		#region Model
		private string _card_id = string.Empty;
		/// <summary>
		/// health_status and attention are the only fields with non-empty defaults, "00000" and
		/// "0". The class does not check the length or characters of values assigned later.
		/// </summary>
		private string _health_status= "00000";
		/// <summary>
		/// Each food category is spread over three numbered fields rather than a collection, so
		/// adding a fourth slot means adding a new field and property.
		/// </summary>
		private string _now_eat_1 = string.Empty;
		private string _now_eat_2 = string.Empty;
		private string _now_eat_3 = string.Empty;
		private string _before_eat_1 = string.Empty;
		private string _before_eat_2 = string.Empty;
		private string _before_eat_3 = string.Empty;
		private string _like_buy_1 = string.Empty;
		private string _like_buy_2 = string.Empty;
		private string _like_buy_3 = string.Empty;
		private string _forbid_eat_1 = string.Empty;
		private string _forbid_eat_2 = string.Empty;
		private string _forbid_eat_3 = string.Empty;
		/// <summary>
		/// attention is a string, not a number, so an ordinal comparison of two values compares
		/// text, and "10" sorts before "9".
		/// </summary>
		private string _attention = "0";
		private string _memo_1 = string.Empty;
		private string _memo_2 = string.Empty;
		private string _memo_3 = string.Empty;
		private string _memo_4 = string.Empty;
		private string _memo_5 = string.Empty;
		/// <summary>
		/// 会员卡号
		/// </summary>
		public string card_id
		{
			// The setter stores whatever is passed, null and empty included, so the empty-string
			// default holds only until a caller assigns something else.
			set{ _card_id=value;}
			get{return _card_id;}
		}
		/// <summary>
		/// 健康状态
		/// </summary>
		public string health_status
		{
			set{ _health_status=value;}
			get{return _health_status;}
		}
		/// <summary>
		/// 现食品类型1
		/// </summary>
		public string now_eat_1
		{
			set{ _now_eat_1=value;}
			get{return _now_eat_1;}
		}
		/// <summary>
		/// 现食品类型2
		/// </summary>
		public string now_eat_2
		{
			set{ _now_eat_2=value;}
			get{return _now_eat_2;}
		}
		/// <summary>
		/// 现食品类型3
		/// </summary>
		public string now_eat_3
		{
			set{ _now_eat_3=value;}
			get{return _now_eat_3;}
		}
		/// <summary>
		/// 曾食品类型1
		/// </summary>
		public string before_eat_1
		{
			set{ _before_eat_1=value;}
			get{return _before_eat_1;}
		}
		/// <summary>
		/// 曾食品类型2
		/// </summary>
		public string before_eat_2
		{
			set{ _before_eat_2=value;}
			get{return _before_eat_2;}
		}
		/// <summary>
		/// 曾食品类型3
		/// </summary>
		public string before_eat_3
		{
			set{ _before_eat_3=value;}
			get{return _before_eat_3;}
		}
		/// <summary>
		/// 爱好食品类型1
		/// </summary>
		public string like_buy_1
		{
			set{ _like_buy_1=value;}
			get{return _like_buy_1;}
		}
		/// <summary>
		/// 爱好食品类型2
		/// </summary>
		public string like_buy_2
		{
			set{ _like_buy_2=value;}
			get{return _like_buy_2;}
		}
		/// <summary>
		/// 爱好食品类型3
		/// </summary>
		public string like_buy_3
		{
			set{ _like_buy_3=value;}
			get{return _like_buy_3;}
		}
		/// <summary>
		/// 禁忌食品类型1
		/// </summary>
		public string forbid_eat_1
		{
			set{ _forbid_eat_1=value;}
			get{return _forbid_eat_1;}
		}
		/// <summary>
		/// 禁忌食品类型2
		/// </summary>
		public string forbid_eat_2
		{
			set{ _forbid_eat_2=value;}
			get{return _forbid_eat_2;}
		}
		/// <summary>
		/// 禁忌食品类型3
		/// </summary>
		public string forbid_eat_3
		{
			set{ _forbid_eat_3=value;}
			get{return _forbid_eat_3;}
		}
		/// <summary>
		/// 关注度
		/// </summary>
		public string attention
		{
			set{ _attention=value;}
			get{return _attention;}
		}
		/// <summary>
		/// 备用1
		/// </summary>
		public string memo_1
		{
			set{ _memo_1=value;}
			get{return _memo_1;}
		}
		/// <summary>
		/// 备用2
		/// </summary>
		public string memo_2
		{
			set{ _memo_2=value;}
			get{return _memo_2;}
		}
		/// <summary>
		/// 备用3
		/// </summary>
		public string memo_3
		{
			set{ _memo_3=value;}
			get{return _memo_3;}
		}
		/// <summary>
		/// 备用4
		/// </summary>
		public string memo_4
		{
			set{ _memo_4=value;}
			get{return _memo_4;}
		}
		/// <summary>
		/// 备用5
		/// </summary>
		public string memo_5
		{
			set{ _memo_5=value;}
			get{return _memo_5;}
		}
		#endregion Model

	}
}
