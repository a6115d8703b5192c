/*
 * Holds one sub-brand row: its id, parent brand id, name, sort position and several switches. The
 * switches IsCoupon, IsMember, IsItemPosition and OpenLowConsumer are strings, not bools, so this
 * class neither defines nor checks their allowed values.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd
{
    /// <summary>
    /// 子品牌表 
    /// </summary>
    [Serializable]
    public class SubdData : Common.ComBase.BaseData
    {
        //子品牌ID
        private int m_subdId;
        //品牌id
        private int m_categoryId;
        //子品牌名称
        private string m_subdName;
        //是否启用电子卷
        private string m_isCoupon;
        //排序品牌
        private int? m_sortNo;
        //是否启用会员
        private string m_isMember;
                
        public SubdData() : base()
        {
            
        }
        /// <summary>
        /// 子品牌ID
        /// </summary>
        public int SubdId
        {
            // SubdId and CategoryId are int here, while SubdQuery filters on them as long.
            get { return m_subdId; }
            set { m_subdId = value; }
        }
        /// <summary>
        /// 品牌id
        /// </summary>
        public int CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }
        /// <summary>
        /// 子品牌名称
        /// </summary>
        public string SubdName
        {
            get { return m_subdName; }
            set { m_subdName = value; }
        }
        /// <summary>
        /// 排序品牌
        /// </summary>
        public int? SortNo
        {
            // SortNo is nullable, so a sub-brand can have no sort position. Any code that orders
            // by it has to decide where the nulls go.
            get { return m_sortNo; }
            set { m_sortNo = value; }
        }
        /// <summary>
        /// 是否启用电子卷
        /// </summary>
        public string IsCoupon
        {
            get { return m_isCoupon; }
            set { m_isCoupon = value; }
        }
        /// <summary>
        /// 是否启用会员
        /// </summary>
        public string IsMember
        {
            get { return m_isMember; }
            set { m_isMember = value; }
        }

        /// <summary>
        /// 是否开启菜品定位
        /// </summary>
        public string IsItemPosition { get; set; }
        /// <summary>
        /// 开启低消
        /// </summary>
        public string OpenLowConsumer { get; set; }
    }
}
