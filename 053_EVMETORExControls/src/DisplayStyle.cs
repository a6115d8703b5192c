using System;

namespace EVMETOR.ExControls
{
    public enum DisplayStyle
    {
        /// <summary>
        /// Zero means no style; Func is fixed at 2, so Cls is 3 and Rnd is 4.
        /// </summary>
        None=0,
        /// <summary>
        /// 功能分类节点
        /// </summary>
        Func=2,
        /// <summary>
        /// 商品档案节点
        /// </summary>
        Cls,
        /// <summary>
        /// 随机节点
        /// </summary>
        Rnd,
    }
}
