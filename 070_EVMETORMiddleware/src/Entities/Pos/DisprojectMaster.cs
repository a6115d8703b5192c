/*
 * Holds one row of the table bound by DisprojectMasterMap, described in its own comments as a
 * discount scheme. It carries a string scheme number used as the primary key, a name, an optional
 * begin and end date, seven weekday flags, a stop flag, a member type, a dish flag, an operator
 * and entry time, and member-related settings. The class does no validation of its own. Limits
 * such as the three-character Projectno and the required Mstart and Enablebirthday columns are set
 * in DisprojectMasterMap.
 */
using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Only the three dates use nullable types. Every flag, the member type and Mday, which its
    /// comment describes as a number of days, are strings and must be compared as text; the map
    /// caps Mday at 100 characters. Every property is a virtual auto-property, so a derived type
    /// can override any of them, and Serializable lets the runtime serializer write instances
    /// through their backing fields.
    /// </summary>
    [Serializable]
    public class DisprojectMaster : BaseEntity
    {
        #region # PROPERTY : 折扣方案编号 # CH_PROJECTNO (CH_PROJECTNO)
        /// <summary>
        /// 折扣方案编号
        /// </summary>
        public virtual string Projectno { get; set; }
        #endregion

        #region # PROPERTY : 折扣方案名称 # VCH_PROJECTNAME (VCH_PROJECTNAME)
        /// <summary>
        /// 折扣方案名称
        /// </summary>
        public virtual string Projectname { get; set; }
        #endregion

        #region # PROPERTY : 开始日期 # DT_BEGIN (DT_BEGIN)
        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual DateTime? Begin { get; set; }
        #endregion

        #region # PROPERTY : 结束日期 # DT_END (DT_END)
        /// <summary>
        /// 结束日期
        /// </summary>
        public virtual DateTime? End { get; set; }
        #endregion

        #region # PROPERTY : 星期日 # CH_SUN (CH_SUN)
        /// <summary>
        /// 星期日
        /// </summary>
        public virtual string Sun { get; set; }
        #endregion

        #region # PROPERTY : 星期一 # CH_MON (CH_MON)
        /// <summary>
        /// 星期一
        /// </summary>
        public virtual string Mon { get; set; }
        #endregion

        #region # PROPERTY : 星期二 # CH_TUES (CH_TUES)
        /// <summary>
        /// 星期二
        /// </summary>
        public virtual string Tues { get; set; }
        #endregion

        #region # PROPERTY : 星期三 # CH_WED (CH_WED)
        /// <summary>
        /// 星期三
        /// </summary>
        public virtual string Wed { get; set; }
        #endregion

        #region # PROPERTY : 星期四 # CH_THURS (CH_THURS)
        /// <summary>
        /// 星期四
        /// </summary>
        public virtual string Thurs { get; set; }
        #endregion

        #region # PROPERTY : 星期五 # CH_FRIDAY (CH_FRIDAY)
        /// <summary>
        /// 星期五
        /// </summary>
        public virtual string Friday { get; set; }
        #endregion

        #region # PROPERTY : 星期六 # CH_SAT (CH_SAT)
        /// <summary>
        /// 星期六
        /// </summary>
        public virtual string Sat { get; set; }
        #endregion

        #region # PROPERTY : 已停用 # CH_STOPFLAG (CH_STOPFLAG)
        /// <summary>
        /// 已停用
        /// </summary>
        public virtual string Stopflag { get; set; }
        #endregion

        #region # PROPERTY : 会员类型 # CH_M_TYPENO (CH_M_TYPENO)
        /// <summary>
        /// 会员类型
        /// </summary>
        public virtual string Mtypeno { get; set; }
        #endregion

        #region # PROPERTY : 特价明细 # CH_DISHFLAG (CH_DISHFLAG)
        /// <summary>
        /// 特价明细
        /// </summary>
        public virtual string Dishflag { get; set; }
        #endregion

        #region # PROPERTY : 操作员 # VCH_OPERID (VCH_OPERID)
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid { get; set; }
        #endregion

        #region # PROPERTY : 录入时间 # DT_OPERDATE (DT_OPERDATE)
        /// <summary>
        /// 录入时间
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        #endregion

        #region # PROPERTY : 开始日期在会员允许折扣天数之前可折扣 # CH_MSTART (CH_MSTART)
        /// <summary>
        /// 开始日期在会员允许折扣天数之前可折扣
        /// </summary>
        public virtual string Mstart { get; set; }
        #endregion

        #region # PROPERTY : 允许会员折扣的天数 # CH_MDAY (CH_MDAY)
        /// <summary>
        /// 允许会员折扣的天数
        /// </summary>
        public virtual string Mday { get; set; }
        #endregion

        #region # PROPERTY : 启用生日折扣 # EnableBirthday (EnableBirthday)
        /// <summary>
        /// 启用生日折扣
        /// </summary>
        public virtual string Enablebirthday { get; set; }
        #endregion
    }
}
