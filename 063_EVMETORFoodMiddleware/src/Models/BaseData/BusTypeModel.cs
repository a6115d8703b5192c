using System;


namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 企业礼卡类别实体类
    /// </summary>	
    [Serializable]
    public class BusTypeModel : BaseViewModel
    {

        

        /// <summary>
        /// 企业礼卡类别编号
        /// </summary>		
        public virtual string BusTypeNo { get; set; }
        /// <summary>
        /// 企业礼卡类别名称
        /// </summary>		
        public virtual string BusTypeName { get; set; }
        /// <summary>
        /// 有效日期
        /// </summary>		
        public virtual DateTime? Begin { get; set; }



    }

}
