using System.Windows.Forms;


namespace EVMETOR.ElectronicScale
{
    #region 结构体

    /// <summary>
    /// 电子秤版本
    /// </summary>
    public enum ProductVer
    {
        /// <summary>
        /// Declaration order sets the values, ZM9 = 0 through ESHOP4 = 3; inserting a member
        /// renumbers the ones after it.
        /// </summary>
        ZM9,
        FOOD3,
        ESHOP5,
        ESHOP4,
        STOREV8
    }
    #endregion


    /// <summary>
    /// 影响的行数
    /// </summary>
    public enum EffentNextType
    {
        /// <summary>
        /// None is 0, the value an unset field of this type holds.
        /// </summary>
        None,
        /// <summary>
        /// 当强制继续的时候影响
        /// </summary>
        WhenHaveContine,
        /// <summary>
        /// 当不继续的时候影响
        /// </summary>
        WhenNoHaveContine,
        /// <summary>
        /// 执行成功影响的行数
        /// </summary>
        ExcuteEffectRows,
        /// <summary>
        /// 带事件参数的
        /// </summary>
        SolicitationEvent
    }

    /// <summary>
    /// 过滤方式
    /// </summary>
    public enum FilterMode
    {
        /// <summary>
        /// 不过滤
        /// </summary>
        None,
        /// <summary>
        /// 按供应商
        /// </summary>
        Supplier,
        /// <summary>
        /// 按类别
        /// </summary>
        Cls,
        /// <summary>
        /// 按品牌
        /// </summary>
        Brand
    }

    /// <summary>
    /// 单据类型
    /// </summary>
    public enum SheetTransNo
    {
        /// <summary>
        /// Values are explicit, so stored numbers stay stable when members are added; None is -1,
        /// keeping 0 for PI.
        /// </summary>
        None = -1,
        PI = 0,
        SO = 1,
        RI = 2,
        OO = 3,
        CR = 4,
        PD = 5,
        FB = 6,
        RP = 7,
        AP = 8,
        DY = 9,
        DO = 10,
        DI = 11,
        CF = 12,
        BO = 13,
        BA = 14,
        RO = 15,
        PX = 16,
        MD = 17,
        JK = 18
    }
}
