using System;

namespace EVMETOR.Renbenor.Model 
{
      /// <summary>
      /// DataType
      /// </summary>
     public enum ParamDataType
    {
        /// <summary>
        /// 字符串
        /// </summary>

        String,
        /// <summary>
        /// 整型
        /// </summary>
        Integer,
        /// <summary>
        /// Decimal is fixed at 3, so 2 is unused. DateTime then becomes 4 and DBNull becomes 5.
        /// </summary>
        Decimal = 3,
        DateTime,
        DBNull,
        /// <summary>
        /// 定长字符，按字符串传
        /// </summary>
        Char = String,
        /// <summary>
        /// 变长字符，按字符串传
        /// </summary>
        Varchar = String,
        /// <summary>
        /// 字符，按字符串传
        /// </summary>
        Chr = String,
        /// <summary>
        /// 日期，按日期时间传
        /// </summary>
        Date = DateTime,
        /// <summary>
        /// 字符，按字符串传
        /// </summary>
        Str = String,
        /// <summary>
        /// 线B前台的写法，按字符串传
        /// </summary>
        @string = String,
        LETTER = String,
        TypeString = String,
        ddtString = String,
        Strings = String,
        Number = Integer
    }
}
