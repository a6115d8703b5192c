/*
 * Holds one system parameter row: a name, its value and a note, plus layout fields (position,
 * size, font, alignment, type, group) and a file value, all kept as strings. SysParameterMap ties
 * each property to a column of selrofen_sys_parameter, with the name as primary key.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// 类-系统参数 *
    /// </summary>
    [Serializable]
    public class SysParameter : BaseEntity
    {
        /// <summary>
        /// 构造
        /// </summary>
        public SysParameter()
        {
        }

        /// <summary>
        /// 名称
        /// </summary>
        public virtual string VchParameter
        {
            // VchParameter is the key column in SysParameterMap, limited to 60 characters. Two
            // parameters with the same name therefore address the same row.
            get;
            set;
        }

        /// <summary>
        /// 参数值
        /// </summary>
        public virtual string VchValue
        {
            get;
            set;
        }

        /// <summary>
        /// 备注 *
        /// </summary>
        public virtual string VchExplain
        {
            get;
            set;
        }

        /// <summary>
        /// 坐标 *
        /// </summary>
        public virtual string VchX
        {
            // The position, size and font fields are strings, and SysParameterMap limits each to
            // 10 characters. Any numeric value stored here comes back as text and must be parsed
            // by the caller.
            get;
            set;
        }

        /// <summary>
        /// 坐标 *
        /// </summary>
        public virtual string VchY
        {
            get;
            set;
        }

        /// <summary>
        /// 宽度 *
        /// </summary>
        public virtual string VchWidth
        {
            get;
            set;
        }

        /// <summary>
        /// 高度 *
        /// </summary>
        public virtual string VchHeight
        {
            get;
            set;
        }

        /// <summary>
        /// 字体大小 *
        /// </summary>
        public virtual string VchFontsize
        {
            get;
            set;
        }

        /// <summary>
        /// 字符宽细 *
        /// </summary>
        public virtual string VchFontweight
        {
            get;
            set;
        }

        /// <summary>
        /// 排列方式（左对齐，缺省） *
        /// </summary>
        public virtual string VchAlignment
        {
            get;
            set;
        }

        /// <summary>
        /// 类型（shape·） *
        /// </summary>
        public virtual string VchType
        {
            get;
            set;
        }

        /// <summary>
        /// 分组 *
        /// </summary>
        public virtual string VchGroup
        {
            get;
            set;
        }

        /// <summary>
        /// 文件上传
        /// </summary>
        public virtual string VchFile
        {
            // SysParameterMap gives vch_file a 1024-character limit, the widest column of this
            // entity.
            get;
            set;
        }
    }
}
