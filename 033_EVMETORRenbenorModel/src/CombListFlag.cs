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
        EndDate,

        // 组合框（UCCombList）加载时自取数据的表；All：数据由窗体自己给
        All,
        StockInfo,
        Operator,
        OperList,
        Handle,
        SalerMan,
        InputMan,
        DirectClass,
        StockInfoInside,
        StockInfoOut,
        StockOffice,
        DirectMark,
        RmsClass,
        // 其他窗体的写法，取值同上面对应的项
        CardId = CardID,
        VipStartDate = BeginDate,
        VipEndDate = EndDate
    }
}
