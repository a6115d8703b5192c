using System;
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// A table type with its service fee settings.
    /// </summary>
    [Serializable]
    public class TableType_BranchBackendModel : BaseViewModel
    {
        /// <summary>
        /// 餐桌类型编号
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 餐桌类型名称
        /// </summary>
        public virtual string Typename { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public virtual string Picname { get; set; }
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 服务费模式 4:菜品消费服务费率 
        /// </summary>
        public virtual string ServiceMode { get; set; }
        /// <summary>
        /// 附加服务费规则
        /// Y:折后服务费
        /// N:折前服务费
        /// </summary>
        public virtual string ServiceFlag { get; set; }
        /// <summary>
        /// 费率
        /// </summary>
        public virtual decimal? Rate { get; set; }
        /// <summary>
        /// 服务费上限
        /// </summary>
        public virtual decimal? MaxService { get; set; }
        /// <summary>
        /// 服务费是否折扣 Y 是 N 否
        /// </summary>
        public virtual string ServiceDiscountflag { get; set; }
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public virtual DateTime TimeStamp { get; set; }
        /// <summary>
        /// LOGO
        /// </summary>
        public virtual string GoodsTitle { get; set; }
        /// <summary>
        /// 容纳最低人数
        /// </summary>
        public virtual int? MinPerson { get; set; }
        /// <summary>
        /// 容纳最大人数
        /// </summary>
        public virtual int? MaxPerson { get; set; }

        /// <summary>
        /// 服务费模式 显示文本
        /// </summary>
        public string ServiceModeText
        {
            get
            {
                // Only mode "4" has a name, and every other value, null included, shows as
                // unknown.
                if (ServiceMode == "4")
                {
                    return "菜品消费服务费率";
                }
                else
                {
                    return "未知";
                }
            }
        }
        /// <summary>
        /// 附加服务费规则 显示文本
        /// </summary>
        public string ServiceFlagText
        {
            get
            {
                // Anything but exact "Y", null included, shows as the before-discount fee.
                if (ServiceFlag == "Y")
                {
                    return "折后服务费";
                }
                else
                {
                    return "折前服务费";
                }
            }
        }
        /// <summary>
        /// 服务费是否折扣 显示文本
        /// </summary>
        public string ServiceDiscountflagText
        {
            get
            {
                // Only exact "Y" shows as yes.
                if (ServiceDiscountflag == "Y")
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }
        /// <summary>
        /// 最低消费
        /// </summary>
        public virtual decimal? minimum_consumption { get; set; }
    }
}
