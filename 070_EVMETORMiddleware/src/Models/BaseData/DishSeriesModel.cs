using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 菜品系列
    /// </summary>
    [Serializable]
    public class DishSeriesModel
    {
        /// <summary>
        /// TokenFlag starts as "N", so a new series is not priced by weight unless "Y" is set
        /// explicitly. The other flags start null.
        /// </summary>
        public DishSeriesModel()
        {
            TokenFlag = "N";
        }
        /// <summary>
        /// 系列编码
        /// </summary>
        public virtual string ChSeriesno { get; set; }
        /// <summary>
        /// 系列名称
        /// </summary>
        public virtual string VchSeriesname { get; set; }
        /// <summary>
        /// 上级编号
        /// </summary>
        public virtual string ParentNo { get; set; }
        /// <summary>
        /// 赠送类别
        /// </summary>
        public virtual string ChGiftflag { get; set; }
        /// <summary>
        /// 赠送单位：根据赠送类别设置这个值，这个值定为：如果是1，就是按单，如果是2，就是按份
        /// </summary>
        public virtual decimal? NumGiftunit { get; set; }
        /// <summary>
        /// 赠送数量：根据赠送类别设置这个值，这个值定为：如果是1，就是单数，如果是2，就份数
        /// </summary>
        public virtual decimal? NumGiftamount { get; set; }
        /// <summary>
        /// 标签打印：Y 素食 R 荤食
        /// </summary>
        public virtual string LablePrint { get; set; }
        /// <summary>
        /// 流量标记 :Y按重量计算,按重量计算就是:value/10的倍数保存
        /// </summary>
        public virtual string TokenFlag { get; set; }
        /// <summary>
        /// 打折标志：Y 打折
        /// </summary>
        public virtual string DzqFlag { get; set; }
        /// <summary>
        /// 所打印菜单：(1-3)
        /// </summary>
        public virtual string MPFlag { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public virtual string VchPicname { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public virtual string ChOrder { get; set; }
        /// <summary>
        /// 积分兑换比例：积分兑换比例代表是1积分抵消了多少金额
        /// </summary>
        public virtual decimal? PointExchangeRate { get; set; }
        public bool Selected { get; set; }//是否当前选择项

    }
}
