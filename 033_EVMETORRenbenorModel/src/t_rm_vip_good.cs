/*
 * Models a special-price discount scheme: scheme number, discounted quantity and rate, a validity
 * window, branch, purchase limit and a main item string. Values are only stored; nothing here
 * checks the window or applies the rate. Clone copies every field into an independent object.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// 特价商品消费折扣
	/// </summary>
	[Serializable]
	public class t_rm_vip_good : BaseEntity, ICloneable
	{
       #region Model
        private string _vg_no;
        private int? _vg_num;
        private decimal? _vg_vip_num;
        /// <summary>
        /// Both dates are non-nullable, so an unset window runs from DateTime.MinValue to
        /// DateTime.MinValue. The setters do not require vg_bdate to be on or before vg_edate.
        /// </summary>
        private DateTime _vg_bdate;
        private DateTime _vg_edate;
        private string _vg_branch_no;
        /// <summary>
        /// vg_limit_num starts at 0, while vg_num and vg_vip_num start null. A fresh scheme
        /// therefore reports a limit of 0 but no quantity or rate.
        /// </summary>
        private int? _vg_limit_num = 0;
        private bool _isNew;

        /// <summary>
        /// MainItem starts as an empty string, not null, so code that reads it before any
        /// assignment can call string members without a null check.
        /// </summary>
        private string _mainItem = string.Empty;

        /// <summary>
        /// 方案编码
        /// </summary>
        public string vg_no
        {
            set { _vg_no = value; }
            get { return _vg_no; }
        }
        /// <summary>
        /// 享受商品打折数量
        /// </summary>
        public int? vg_num
        {
            set { _vg_num = value; }
            get { return _vg_num; }
        }
        /// <summary>
        /// 享受商品折扣率
        /// </summary>
        public decimal? vg_vip_num
        {
            set { _vg_vip_num = value; }
            get { return _vg_vip_num; }
        }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime vg_bdate
        {
            set { _vg_bdate = value; }
            get { return _vg_bdate; }
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime vg_edate
        {
            set { _vg_edate = value; }
            get { return _vg_edate; }
        }
        /// <summary>
        /// 所属柜组
        /// </summary>
        public string vg_branch_no
        {
            set { _vg_branch_no = value; }
            get { return _vg_branch_no; }
        }
        /// <summary>
        /// 限购数量
        /// </summary>
        public int? vg_limit_num
        {
            set { _vg_limit_num = value; }
            get { return _vg_limit_num; }
        }
        /// <summary>
        /// 是否为新增数据
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }

        public string MainItem
        {
            get{ return _mainItem;}
            set{ _mainItem = value;}
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns>返回克隆后新实体</returns>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
	}
}
