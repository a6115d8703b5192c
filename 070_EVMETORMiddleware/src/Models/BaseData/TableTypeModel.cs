using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 台位类别
    /// </summary>
    [Serializable]
    public class TableTypeModel : BaseViewModel
    {
        /// <summary>
        /// 台位类别编号
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 台位类别名称
        /// </summary>
        public virtual string Typename { get; set; } 
        /// <summary>
        /// 图片名称(未用到)
        /// </summary>
        public virtual string Picname { get; set; }
        /// <summary>
        /// 所属连锁(已用，数据库没取值)
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 服务费类型(未用到)
        /// </summary>
        public virtual string ServiceMode { get; set; }
        /// <summary>
        /// 服务费标记(未用到)
        /// </summary>
        public virtual string ServiceFlag { get; set; }
        /// <summary>
        /// 服务费率(未用到)
        /// </summary>
        public virtual decimal? Rate { get; set; }
        /// <summary>
        /// 最大服务费
        /// </summary>
        public virtual decimal? MaxService { get; set; }
        /// <summary>
        /// 打折标志(未用到)
        /// </summary>
        public virtual string ServiceDiscountflag { get; set; }
        /// <summary>
        /// 是否选择(见新增台位时，是否所有的台位都要选择)
        /// </summary>
        public bool Selected { get; set; } 
        /// <summary>
        /// (未用到)
        /// </summary>
        public virtual string GoodsNoTitle { get; set; }
        /// <summary>
        /// 最小人数(未用到)
        /// </summary>
        public virtual int MinPerson { get; set; }
        /// <summary>
        /// 最大人数(未用到)
        /// </summary>
        public virtual int MaxPerson { get; set; }
        /// <summary>
        /// 服务费类型描述(见表格)
        /// </summary>
        public string ServiceModeText
        {
            // Only ServiceMode "4" has a label. Every other value, including null, shows as
            // unknown.
            get
            {
                if (ServiceMode == "4") { return "菜品消费服务费率"; }
                else { return "未知"; }
            }
        }
        /// <summary>
        /// 服务费标记描述(见表格)
        /// </summary>
        public string ServiceFlagText
        {
            // Anything other than exactly "Y", including null, is shown as a pre-discount service
            // fee.
            get
            {
                if (ServiceFlag == "Y") { return "折后服务费"; }
                else { return "折前服务费"; }
            }
        }
        /// <summary>
        /// 打折标志描述(见表格)
        /// </summary>
        public string ServiceDiscountflagText
        {
            // Anything other than exactly "Y", including null, is shown as no.
            get
            {
                if (ServiceDiscountflag=="Y") { return "是"; }
                else { return "否"; }
            }
        }
        /// <summary>
        /// Nullable, so a missing minimum consumption stays null instead of becoming 0. Callers
        /// must tell null apart from a real 0.
        /// </summary>
        public virtual decimal? minimum_consumption { get; set; }
    }
}
