/*
 * Holds one gift item row, with a gift class reference and number, an item number, a nullable
 * quantity and a memo, plus an IsNew flag and a shallow Clone.
 */
using System;
namespace EVMETOR.Renbenor.Model.Pos
{
    [Serializable]
    public class t_rm_gift_item : BaseEntity, ICloneable
    {
        public virtual t_rm_gift_cls GiftCls { get; set; }
        public virtual string gift_cls_no { get; set; }
        public virtual string item_no { get; set; }
        public virtual decimal? item_qty { get; set; }
        public virtual string memo { get; set; }

        #region Interface IDataEntity

        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #endregion Interface IDataEntity

        /// <summary>
        /// The copy shares the same GiftCls object with the original, so changes made through
        /// either one's GiftCls show in both.
        /// </summary>
        public object Clone() { return MemberwiseClone(); }
    }
}
