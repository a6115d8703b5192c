namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 会员卡状态枚举
    /// </summary>
    public enum CardStatus
    {
        /// <summary>
        /// 0 正常
        /// </summary>
        Normal,
        /// <summary>
        /// 2 挂失
        /// </summary>
        Loss = 2,
        /// <summary>
        /// 3 作废
        /// </summary>
        ToVoid,
        /// <summary>
        /// 4 黑名单
        /// </summary>
        BlackList,
        /// <summary>
        /// 5 其他
        /// </summary>
        Other,
        // 会员卡状态变更窗体的写法：挂失、作废
        OffLoss = Loss,
        Cancel = ToVoid,
    }

    /// <summary>
    /// 组合搜索操作标志类型
    /// </summary>
    public enum ComSearchFlag
    {
        /// <summary>
        /// 组合颜色查询代码
        /// </summary>
        CombColor=0,
        /// <summary>
        /// 组合货品查询代码
        /// </summary>
        CombItem=1,
        /// <summary>
        /// 组合尺码查询代码
        /// </summary>
        CombSize=2,
        /// <summary>
        /// 组合赠送品查询代码
        /// </summary>
        CombGift=3,
    }

    /// <summary>
    /// 组合清单刷新触发操作类型
    /// </summary>
    public enum CombListFlag
    {
        /// <summary>
        /// 无任何需要触发刷新条件
        /// </summary>
        None = -1,
        /// <summary>
        /// 组合清单更换分店
        /// </summary>
        BranchNo = 0,
        /// <summary>
        /// 组合清单更换客户
        /// </summary>
        Custom = 1,
        /// <summary>
        /// 组合清单更换供应商
        /// </summary>
        Supply = 2,
        /// <summary>
        /// 组合清单更换经办人
        /// </summary>
        Opertor = 3,
        /// <summary>
        /// 组合清单更换类编码
        /// </summary>
        ClsNo = 4,
        /// <summary>
        /// 组合清单更换类品牌编码
        /// </summary>
        BrandNo = 5,
        /// <summary>
        /// 组合清单更换货品类型
        /// </summary>
        ItemType = 6,
        /// <summary>
        /// 组合清单更换货品子号类型
        /// </summary>
        SubNoType = 7,
        /// <summary>
        /// 组合清单更换材质编码
        /// </summary>
        Metrial = 8,
        /// <summary>
        /// 组合清单更换季节编码
        /// </summary>
        Season = 9,
        /// <summary>
        /// 组合清单更换计量单位
        /// </summary>
        Unit = 10,
        /// <summary>
        /// 组合清单更换退货率
        /// </summary>
        ReturnRate = 11,
        /// <summary>
        /// 无用
        /// </summary>
        Region = 12,
        /// <summary>
        /// 组合清单更换营业员
        /// </summary>
        SaleMan = 13,
        /// <summary>
        /// 组合清单更换会员卡号
        /// </summary>
        CardID = 14,
        /// <summary>
        /// 组合清单更换会员卡号
        /// </summary>
        CardNo = 15,
        /// <summary>
        /// 组合清单更换会员名称
        /// </summary>
        VipName = 16,
        /// <summary>
        /// 组合清单更换生日起
        /// </summary>
        BeginDate = 17,
        /// <summary>
        /// 组合清单更换生日止
        /// </summary>
        EndDate = 18,
        // 会员资料窗体的写法
        ComVipCardId = CardID,
        ComVipCardNo = CardNo,
        ComVipName = VipName,
        ComVipStartDate = BeginDate,
        ComVipEndDate = EndDate,
    }
}
