using System.Runtime.Serialization;

namespace EVMETOR.Middleware.SaoMaClientCallBack
{
    public class UserClientModel
    {
        public UserClientModel()
        {
            Is_UploadBunessModelType = "Y";
        }
        /// <summary>
        /// 分店编号
        /// </summary>
        [DataMember]
        public string BranchNo { get; set; }

        /// <summary>
        /// 机器号
        /// </summary>
        [DataMember]
        public string PosNo { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        [DataMember]
        public string OperId { get; set; }

        /// <summary>
        /// 默认营业模式
        /// </summary>
        [DataMember]
        public string DoBusinessType { get; set; }

        /// <summary>
        /// 是否上传分店营业模式
        /// </summary>
        [DataMember]
        public string Is_UploadBunessModelType { get; set; }
        /// <summary>
        /// 客户端类型
        /// </summary>
        [DataMember]
        public string ClientType { get; set; }

        /// <summary>
        /// 客户端版本号
        /// </summary>
        [DataMember] 
        public string ClientVersion { get; set; }

        /// <summary>
        /// Ip地址
        /// </summary>
        [DataMember]
        public string Ip { get; set; }

        /// <summary>
        /// 计算机名 
        /// </summary>
        [DataMember]
        public string ComputerName { get; set; }
    }
}
