namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PCDataSync
{
    /// <summary>
    /// 同步账单品项的出品进度（SynBillItemData.ProgressState）
    /// </summary>
    public enum ProgressStateEnum
    {
        /// <summary>
        /// 已下单
        /// </summary>
        Order = 0,
        /// <summary>
        /// 制作中
        /// </summary>
        Cook = 1
    }

    /// <summary>
    /// 同步账单的上传状态（OffBillInfo.UploadStatus，新账单为0）
    /// </summary>
    public enum UploadStatusEnum
    {
        /// <summary>
        /// 待上传
        /// </summary>
        Wait = 0
    }

    /// <summary>
    /// 同步支付流水的标志（PayFlag；1为是）
    /// </summary>
    public enum YesNoEnum
    {
        /// <summary>
        /// 否：正常支付
        /// </summary>
        No = 0,
        /// <summary>
        /// 已退
        /// </summary>
        Returned = 2
    }
}
