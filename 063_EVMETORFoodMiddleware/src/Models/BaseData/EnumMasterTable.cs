using EVMETOR.Food.Middleware.Models;
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// Values run from 0 for None to 7 for Year in listed order, so any reorder changes stored or
    /// sent numbers.
    /// </summary>
    public enum DateChosenType
    {
        /// <summary>
        // 不可选择
        /// </summary>
        None,

        /// <summary>
        // 秒
        /// </summary>
        Second,

        /// <summary>
        // 分
        /// </summary>
        Minute,

        /// <summary>
        // 小时
        /// </summary>
        Hour,

        /// <summary>
        // 天
        /// </summary>
        Day,

        /// <summary>
        // 周
        /// </summary>
        Week,

        /// <summary>
        /// 月
        /// </summary>
        Month,

        /// <summary>
        // 年
        /// </summary>
        Year
    }

    /// <summary>
    /// Only one value, starting at 1, so the default 0 is not a named member.
    /// </summary>
    public enum OperLocationFlag
    {
        //菜单树
        menuStyle = 1
    }


    public enum QtyFlagEnum
    {
        /// <summary>
        /// 否能转入前台
        /// </summary>
        B = 0,
        /// <summary>
        /// 否能转入前台
        /// </summary>
        N = 1,
        /// <summary>
        /// 是能转入前台
        /// </summary>
        Y = 2,
        /// <summary>
        /// 在基础设置中控制
        /// </summary>
        K = 3
    }

    /// <summary>
    /// 通用下拉框数据类型
    /// </summary>
    public enum CommonDataType
    {
        /// <summary>
        /// 门店
        /// </summary>
        bran = 1,

        /// <summary>
        /// 加盟总部和门店
        /// </summary>
        branAndHQ = 2,

        /// <summary>
        /// 门店包含未注册的门店
        /// </summary>
        BranchContainsUnregisted = 3,
        /// <summary>
        /// 门店已经开启
        /// </summary>
        BranchRegistedAndStopped = 4,
        /// <summary>
        /// 门店全部
        /// </summary>
        BranAll = 5,
        /// <summary>
        /// 操作员
        /// </summary>
        oper = 5,

        /// <summary>
        /// 角色
        /// </summary>
        role = 6,

        /// <summary>
        /// 部门
        /// </summary>
        dept = 7,

        /// <summary>
        /// 员工数据
        /// </summary>
        emp = 8,

        /// <summary>
        /// 纯营业员
        /// </summary>
        puremp = 9,

        /// <summary>
        /// 纯库管员
        /// </summary>
        stockemp = 10,

        /// <summary>
        /// 纯运送货员
        /// </summary>
        sendemp = 11,

        /// <summary>
        /// 查询所有省
        /// </summary>
        prov = 12,

        /// <summary>
        /// 商品特色
        /// </summary>
        mtspecial = 13,

        /// <summary>
        /// 商品仓库
        /// </summary>
        stock = 14,

        /// <summary>
        /// 非此部门
        /// </summary>
        otherDept = 15,

        /// <summary>
        /// 销售方式
        /// </summary>
        ms = 16,
        /// <summary>
        /// 会员类型
        /// </summary>
        mt = 17,

        /// <summary>
        /// 配送方式
        /// </summary>
        ds = 18,
        /// <summary>
        /// 付款方式
        /// </summary>
        dt = 19,
        /// <summary>
        /// 收银机
        /// </summary>
        cashTable =20,
        /// <summary>
        /// 经营方式
        /// </summary>
        bt = 21,
        /// <summary>
        /// 价格类型 
        /// </summary>
        pt =22,
        /// <summary>
        /// VipType is 23, one past pt; new types should keep counting up from here.
        /// </summary>
        VipType =23,
    }
}
