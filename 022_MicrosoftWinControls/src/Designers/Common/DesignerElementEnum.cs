namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 拖动工作模式
    /// </summary>
    public enum DragWorkMode
    {
        #region 无

        /// <summary>
        /// 无
        /// </summary>
        None,

        #endregion
        /// <summary>
        /// 只捕获元素
        /// </summary>
        CatchElements,

        #region 移动单个

        /// <summary>
        /// 移动单个
        /// </summary>
        MoveOne,

        #endregion

        #region 移动多个

        /// <summary>
        /// 移动多个
        /// </summary>
        MoveMutil,

        #endregion

        #region 调整尺寸

        /// <summary>
        /// 调整尺寸
        /// </summary>
        Resize

        #endregion
    }

    /// <summary>
    /// 设计器中的元素类型
    /// </summary>
    public enum DesignerElementType
    {
        #region 文本

        /// <summary>
        /// 文本
        /// </summary>
        Label,

        #endregion

        #region 图片

        /// <summary>
        /// 图片
        /// </summary>
        Picture,

        #endregion

        #region 当前时间戳

        /// <summary>
        /// 当前时间戳
        /// </summary>
        CurrentTime,

        #endregion

        /// <summary>
        /// 数据字段
        /// </summary>
        Field,

        /// <summary>
        /// 字段文本（010 设计器）
        /// </summary>
        FieldLabel,

        /// <summary>
        /// 字段条码（010 设计器）
        /// </summary>
        FieldBarCode,

        /// <summary>
        /// 字段二维码（010 设计器）
        /// </summary>
        FieldQRCode
    }
}
