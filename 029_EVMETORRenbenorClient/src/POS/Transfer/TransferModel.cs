using System;

namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    /// <summary>
    /// 数据上传下载的接入类
    /// </summary>
    public class TransferModel
    {
        /// <summary>
        /// 公司号
        /// </summary>
        private string _branchNo = string.Empty;

        /// <summary>
        /// 公司号
        /// </summary>
        public string BranchNo
        {
            get { return _branchNo; }
            set { _branchNo = value; }
        }

        /// <summary>
        /// 发生门店
        /// </summary>
        private string _storeNo = string.Empty;

        /// <summary>
        /// 发生门店
        /// </summary>
        public string StoreNo
        {
            get { return _storeNo; }
            set { _storeNo = value; }
        }

        /// <summary>
        /// 机器号
        /// </summary>
        private string _posId = string.Empty;

        /// <summary>
        /// 机器号
        /// </summary>
        public string PosId
        {
            get { return _posId; }
            set { _posId = value; }
        }

        /// <summary>
        /// 上传下载的方式
        /// </summary>
        private DownloadType _type;

        /// <summary>
        /// 上传下载的方式
        /// </summary>
        public DownloadType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 商品库连接串
        /// </summary>
        private string _itemConnectStr = string.Empty;

        /// <summary>
        /// 商品库连接串
        /// </summary>
        public string ItemConnectStr
        {
            get { return _itemConnectStr; }
            set { _itemConnectStr = value; }
        }

        /// <summary>
        /// 数据库路径
        /// </summary>
        private string _itemDbPath = string.Empty;

        /// <summary>
        /// 数据库路径
        /// </summary>
        public string ItemDbPath
        {
            get { return _itemDbPath; }
            set { _itemDbPath = value; }
        }
    }
}
