using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace EVMETOR.Renbenor.Client.UControls
{
    /// <summary>
    /// 功能分类
    /// </summary>
    public enum FunType
    { 
        /// <summary>
        /// 功能
        /// </summary>
        Mode=0,
        /// <summary>
        /// 操作
        /// </summary>
        Func=1
    }
}
