using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Keyboard shortcut for a UI button, with a current and a default key. Key values are stored
    /// as strings.
    /// </summary>
    [Serializable]
    public class ShortCutModel
    {
        /// <summary>
        /// 界面按钮名称
        /// </summary>
        public virtual string VchBtnName { get; set; }

        /// <summary>
        /// 界面按钮说明
        /// </summary>
        public virtual string ChFuncDesc { get; set; }

        /// <summary>
        /// 当前快捷键
        /// </summary>
        public virtual string ChCurrentShortCut { get; set; }

        /// <summary>
        /// 当前快捷键对应的键盘值
        /// </summary>
        public virtual string IntCurrentShortCutV { get; set; }

        /// <summary>
        /// 默认快捷键
        /// </summary>
        public virtual string ChDefaultShortCut { get; set; }

        /// <summary>
        /// 默认快捷键对应的键盘值
        /// </summary>
        public virtual string IntDefaultShortCutV { get; set; }

        /// <summary>
        /// 快捷键使用终端，0为POS端
        /// </summary>
        public virtual string UseType { get; set; }
    }
}
