/*
 * Type tags for stored-procedure parameters, each pinned to an explicit integer code.
 */
using System;

namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 存储过程参数数据类型
    /// </summary>
    public enum ParamDataType
    { 
        String=0,
        Integer=1,
        Decimal=3,
        DateTime=4,
        DBNull=5,
    };
}
