namespace EVMETOR.Renbenor.Model 
{
    /// <summary>
    /// 事件表列表
    /// </summary>
    public enum CombListFlag
    {
        /// <summary>
        /// 无
        /// </summary>
        None = - 1,

        /// <summary>
        /// 工号
        /// </summary>
        BranchNo ,
        /// <summary>
        /// 客户
        /// </summary>
        Custom,
        /// <summary>
        /// 供应商
        /// </summary>
        Supply,
        /// <summary>
        /// 操作员
        /// </summary>
        Opertor ,
        /// <summary>
        /// 商品类别
        /// </summary>
        ClsNo, 
        /// <summary>
        /// 品牌
        /// </summary>
        BrandNo,
        /// <summary>
        /// Subtype
        /// </summary>
        ItemType,
        /// <summary>
        /// 类型
        /// </summary>
        SubNoType,
        /// <summary>
        /// 材质
        /// </summary>
        Metrial,
        /// <summary>
        /// 季节
        /// </summary>
        Season,
        /// <summary>
        /// 单位
        /// </summary>
        Unit,
        /// <summary>
        /// 折扣
        /// </summary>
        ReturnRate,
        /// <summary>
        /// 客户
        /// </summary>
        Region,

        /// <summary>
        /// 业务员
        /// </summary>
        SaleMan,
         
        /// <summary>
        /// VIPcardid
        /// </summary>
        CardID,
        /// <summary>
        /// CardNo
        /// </summary>
        CardNo,
        /// <summary>
        /// VIPNAME
        /// </summary>
        VipName,
        /// <summary>
        /// vip生日
        /// </summary>
        BeginDate,
        /// <summary>
        /// vip生日
        /// </summary>
        EndDate
       
    }
}
