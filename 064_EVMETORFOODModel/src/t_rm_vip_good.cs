/*
 * Holds one record keyed by vg_no with a count, a member quantity, begin and end dates, a branch
 * and a limit count. It also has an IsNew marker, a MainItem string and a shallow Clone; setters
 * store values unchanged.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    [Serializable]
    public class t_rm_vip_good : BaseEntity, ICloneable
    {
        private string _vg_no;
        public string vg_no
        {
            set { _vg_no = value; }
            get { return _vg_no; }
        }
        private int? _vg_num;
        public int? vg_num
        {
            set { _vg_num = value; }
            get { return _vg_num; }
        }
        private decimal? _vg_vip_num;
        public decimal? vg_vip_num
        {
            set { _vg_vip_num = value; }
            get { return _vg_vip_num; }
        }
        /// <summary>
        /// Non-nullable, so an unset begin or end date reads DateTime.MinValue rather than null;
        /// nothing checks that vg_bdate comes before vg_edate.
        /// </summary>
        private DateTime _vg_bdate;
        public DateTime vg_bdate
        {
            set { _vg_bdate = value; }
            get { return _vg_bdate; }
        }
        private DateTime _vg_edate;
        public DateTime vg_edate
        {
            set { _vg_edate = value; }
            get { return _vg_edate; }
        }
        private string _vg_branch_no;
        public string vg_branch_no
        {
            set { _vg_branch_no = value; }
            get { return _vg_branch_no; }
        }
        /// <summary>
        /// Starts at 0 rather than null, unlike vg_num and vg_vip_num, which start null.
        /// </summary>
        private int? _vg_limit_num = 0;
        public int? vg_limit_num
        {
            get { return _vg_limit_num; }
            set { _vg_limit_num = value; }
        }
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        //vip_go__team列表卡类型，不是真的vip_no，用于UI展示用
        private string _mainItem = string.Empty;
        public string MainItem
        {
            get { return _mainItem; }
            set { _mainItem = value; }
        } 

        #region 克隆

        public object Clone()
        {
            // MemberwiseClone copies MainItem and _isNew too, so a clone keeps the display text
            // and the IsNew value.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
