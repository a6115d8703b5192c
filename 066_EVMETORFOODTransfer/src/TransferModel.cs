using System;

namespace EVMETOR.FOOD.Transfer
{
    /// <summary>
    /// 上传或下载数据类型
    /// </summary>
    public enum DownloadType
    {
        /// <summary>
        /// NONE is the default value of the Type field when it is not set.
        /// </summary>
        NONE = 0,//默认为空
        All = 1,//全部下载
        Inc = 2,//增量下载
        // 前台 GInit 的写法
        AllDownload = All,
        LEVEL1 = Inc,
        // 前台定时下载商品的写法
        ITEM = Inc
    }

    /// <summary>
    /// The values are passed in order to the FrmTransfer constructor by TransferManage.DoEvent.
    /// </summary>
    public class TransferModel
    {
        /// <summary>
        /// 门店信息库链接字符串
        /// </summary>
        public string ItemConnectStr = string.Empty;

        /// <summary>
        /// 销售库链接字符串
        /// </summary>
        public string SaleConnectStr = string.Empty;

        /// <summary>
        /// 门店信息库，下载类型
        /// </summary>
        public DownloadType Type;

        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo = string.Empty;

        /// <summary>
        /// 机构店号
        /// </summary>
        public string StoreNo = string.Empty;

        /// <summary>
        /// 机器号
        /// </summary>
        public string PosId = string.Empty;
    }
}
