/*
 * Holds one member's health card profile keyed by card_id. It has a health status, three slots
 * each for current tastes, earlier tastes, favourite purchases and forbidden tastes, an attention
 * value and five spare memo slots. Every field starts non-null: most start as empty strings,
 * health_status as "00000" and attention as "0", so a fresh object can be bound or saved without
 * null checks. The setters do not guard against null, so that guarantee lasts only until a caller
 * assigns null.
 */
namespace EVMETOR.Renbenor.Model.Pos
{/// <summary>
    /// 会员健康卡
 /// </summary>
    public class t_rm_vip_health_identity_pos
    {
        /// <summary>
        /// card_id starts empty, so an unset card compares equal to string.Empty rather than to
        /// null.
        /// </summary>
        private string _card_id = string.Empty;
        /// <summary>
        /// Five '0' characters by default, and nothing here interprets this string or checks its
        /// length.
        /// </summary>
        private string _health_status = "00000";
        /// <summary>
        /// The numbered _1 to _3 fields of each group are independent slots, and nothing orders
        /// them or prevents the same value in several slots.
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
        /// Starts as "0" rather than empty, unlike the other text fields.
        /// </summary>
        private string _attention = "0";
        /// <summary>
        /// The five memo fields start empty, and this class gives them no meaning beyond plain
        /// storage.
        /// </summary>
        private string _memo_1 = string.Empty;
        private string _memo_2 = string.Empty;
        private string _memo_3 = string.Empty;
        private string _memo_4 = string.Empty;
        private string _memo_5 = string.Empty;

        /// <summary>
        ///  会员卡号
        /// </summary>
        public string card_id
        {
            // Any value, including null or an empty string, is stored without trimming or checks.
            set { _card_id = value; }
            get { return _card_id; }
        }

        /// <summary>
        /// 健康状况
        /// </summary>
        public string health_status
        {
            // Nothing stops health_status from being replaced with null or with a string of
            // another length.
            set { _health_status = value; }
            get { return _health_status; }
        }

        /// <summary>
        /// 现需求口味1
        /// </summary>
        public string now_eat_1
        {
            set { _now_eat_1 = value; }
            get { return _now_eat_1; }
        }

        /// <summary>
        ///现需求口味2
        /// </summary>
        public string now_eat_2
        {
            set { _now_eat_2 = value; }
            get { return _now_eat_2; }
        }

        /// <summary>
        /// 现需求口味3
        /// </summary>
        public string now_eat_3
        {
            set { _now_eat_3 = value; }
            get { return _now_eat_3; }
        }

        /// <summary>
        /// 以前消或调养口味
        /// </summary>
        public string before_eat_1
        {
            set { _before_eat_1 = value; }
            get { return _before_eat_1; }
        }

        /// <summary>
        /// 以前消费口味
        /// </summary>
        public string before_eat_2
        {
            // before_eat_2 and before_eat_3 share one summary text, but each property keeps its
            // own field.
            set { _before_eat_2 = value; }
            get { return _before_eat_2; }
        }

        /// <summary>
        /// 以前消费口味
        /// </summary>
        public string before_eat_3
        {
            set { _before_eat_3 = value; }
            get { return _before_eat_3; }
        }

        /// <summary>
        /// 喜欢购买的产品
        /// </summary>
        public string like_buy_1
        {
            set { _like_buy_1 = value; }
            get { return _like_buy_1; }
        }
        
        /// <summary>
        /// 喜欢购买的产品
        /// </summary>
        public string like_buy_2
        {
            set { _like_buy_2 = value; }
            get { return _like_buy_2; }
        }

        /// <summary>
        /// 喜欢购买的产品
        /// </summary>
        public string like_buy_3
        {
            set { _like_buy_3 = value; }
            get { return _like_buy_3; }
        }

        /// <summary>
        /// 禁食口味1
        /// </summary>
        public string forbid_eat_1
        {
            set { _forbid_eat_1 = value; }
            get { return _forbid_eat_1; }
        }

        /// <summary>
        /// 禁食口味2
        /// </summary>
        public string forbid_eat_2
        {
            set { _forbid_eat_2 = value; }
            get { return _forbid_eat_2; }
        }

        /// <summary>
        /// 禁食口味3
        /// </summary>
        public string forbid_eat_3
        {
            set { _forbid_eat_3 = value; }
            get { return _forbid_eat_3; }
        }
        /// <summary>
        /// 注意事项
        /// </summary>
        public string attention
        {
            // attention is a string even though it defaults to a digit, so callers must compare it
            // as text, for example "0", and not as the number 0.
            set { _attention = value; }
            get { return _attention; }
        }

        /// <summary>
        /// 备用1
        /// </summary>
        public string memo_1
        {
            set { _memo_1 = value; }
            get { return _memo_1; }
        }

        /// <summary>
        /// 备用2
        /// </summary>
        public string memo_2
        {
            set { _memo_2 = value; }
            get { return _memo_2; }
        }

        /// <summary>
        /// 备用3
        /// </summary>
        public string memo_3
        {
            set { _memo_3 = value; }
            get { return _memo_3; }
        }

        /// <summary>
        /// 备用4
        /// </summary>
        public string memo_4
        {
            set { _memo_4 = value; }
            get { return _memo_4; }
        }

        /// <summary>
        /// 备用5
        /// </summary>
        public string memo_5
        {
            set { _memo_5 = value; }
            get { return _memo_5; }
        }
    }
}
