/*
 * Holds one member card's accessory and specialty settings as string properties over private
 * fields. Each field is initialized, so a new instance never returns null. It has no base class,
 * no Serializable attribute, no IsNew flag and no Clone method, unlike the BaseEntity-derived
 * entities in this model.
 */
namespace EVMETOR.Renbenor.Model
{
	/// <summary>
    /// t_rm_vip_accessories_identity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class t_rm_vip_accessories_identity
	{
        /// <summary>
        /// Empty, not null, so an unset card_id is "" and can be compared or trimmed without a null
        /// check.
        /// </summary>
        private string _card_id = string.Empty;
        /// <summary>
        /// 卡号 
        /// </summary>
        public string card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }

        /// <summary>
        /// The setter accepts any string, so nothing keeps later values to the three-character form
        /// of the "000" default.
        /// </summary>
        private string _novelty = "000";
        /// <summary>
        /// 土特产 
        /// </summary>
        public string novelty
        {
            get { return _novelty; }
            set { _novelty = value; }
        }

        /// <summary>
        /// Starts "00", two characters; as with novelty, nothing keeps later values at that length.
        /// </summary>
        private string _service = "00";
        /// <summary>
        /// 服务 
        /// </summary>
        public string service
        {
            get { return _service; }
            set { _service = value; }
        }

        /// <summary>
        /// Starts "0"; the setter accepts any other string.
        /// </summary>
        private string _is_speciality = "0";
        /// <summary>
        /// 特产品牌 
        /// </summary>
        public string is_speciality
        {
            get { return _is_speciality; }
            set { _is_speciality = value; }
        }

        /// <summary>
        /// The five accessory type fields all start empty and are independent. Nothing orders or
        /// deduplicates them, so the same type can appear in two slots.
        /// </summary>
        private string _accessories_identity_1 = string.Empty;
        /// <summary>
        /// 配送配件类型1 
        /// </summary>
        public string accessories_identity_1
        {
            get { return _accessories_identity_1; }
            set { _accessories_identity_1 = value; }
        }

        private string _accessories_identity_2 = string.Empty;
        /// <summary>
        /// 配送配件类型2 
        /// </summary>
        public string accessories_identity_2
        {
            get { return _accessories_identity_2; }
            set { _accessories_identity_2 = value; }
        }

        private string _accessories_identity_3 = string.Empty;
        /// <summary>
        /// 配送配件类型3 
        /// </summary>
        public string accessories_identity_3
        {
            get { return _accessories_identity_3; }
            set { _accessories_identity_3 = value; }
        }

        private string _accessories_identity_4 = string.Empty;
        /// <summary>
        /// 配送配件类型4 
        /// </summary>
        public string accessories_identity_4
        {
            get { return _accessories_identity_4; }
            set { _accessories_identity_4 = value; }
        }

        private string _accessories_identity_5 = string.Empty;
        /// <summary>
        /// 配送配件类型5 
        /// </summary>
        public string accessories_identity_5
        {
            get { return _accessories_identity_5; }
            set { _accessories_identity_5 = value; }
        }
	}
}
