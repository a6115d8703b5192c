/*
 * Links a member number and a store number to a nullable sale date and a sale string.
 */
using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    /// <summary>
    /// VipMemberSaleSetModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class VipMemberSaleSetModel
    {
        #region Model
        public virtual string vch_memberno { get; set; }
        
        /// <summary>
        /// 门店编号，营销管理门店编号
        /// </summary>
        public virtual string vch_no { get; set; }

        public virtual DateTime? dt_Sale { get; set; }

        /// <summary>
        /// vch_sale is not virtual, unlike the other three members.
        /// </summary>
        public string vch_sale { get; set; }
        #endregion Model

    }
}
