/*
 * One system parameter row: key, value and explanation, plus layout fields whose meaning depends
 * on VchType. Coordinates, sizes and font settings are all stored as strings, so any consumer has
 * to parse them.
 */
using System;

namespace EVMETOR.Middleware.Models.Sys
{
    [Serializable]
    public class SysParameterModel
    {

        /// <summary>
        /// 参数
        /// </summary>
        public virtual string VchParameter { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public virtual string VchValue { get; set; }

        /// <summary>
        /// 説明
        /// </summary>
        public virtual string VchExplain { get; set; }

        /// <summary>
        /// Per the VchType comment, VchX applies only when VchType is "1". VchY to VchAlignment
        /// apply when it is "1" or "2", and otherwise carry no meaning.
        /// </summary>
        public virtual string VchX { get; set; }

        public virtual string VchY { get; set; }

        public virtual string VchWidth { get; set; }

        public virtual string VchHeight { get; set; }

        public virtual string VchFontsize { get; set; }

        public virtual string VchFontweight { get; set; }

        public virtual string VchAlignment { get; set; }
        /// <summary>
        /// 0：普通参数，1：打总单字体样式参数（VchX、VchY、VchWidth、VchHeight、VchFontsize、VchFontweight、VchAlignment有效），2：客史单样式标签盒（VchY、VchWidth、VchHeight、VchFontsize、VchFontweight、VchAlignment、VchFile有效）
        /// </summary>
        public virtual string VchType { get; set; }

        /// <summary>
        /// VchGroup is a free string that no logic here interprets.
        /// </summary>
        public virtual string VchGroup { get; set; }

        /// <summary>
        /// 其他参数标识
        /// </summary>
        public virtual string VchFile { get; set; }
    }
}
