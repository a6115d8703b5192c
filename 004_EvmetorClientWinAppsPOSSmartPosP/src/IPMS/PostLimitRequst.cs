using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.IPMS
{
    /// <summary>
    /// 账户限额信息
    /// </summary>
    public class PostLimitRequst
    {

        /// <summary>
        /// 账户ID
        /// </summary>
        public int ralvibexId { get; set; }


        /// <summary>
        /// 账务项目代码（为空查询全部）
        /// </summary>
        public string itemCode { get; set; }

        /// <summary>
        /// The empty string asks for all item codes; null is never sent by default.
        /// </summary>
        public PostLimitRequst()
        {
            this.itemCode = "";
        }
    }

    /// <summary>
    /// 账户信息查询
    /// </summary>
    public class PostRalvibexRequest
    {

        /// <summary>
        /// 房号
        /// </summary>
        public string rmNo { get; set; }


        /// <summary>
        /// 账户类别
        /// </summary>
        public string gstStat { get; set; }
        public PostRalvibexRequest()
        {
            // Defaults the account category to "I".
            this.gstStat = "I";
        }
    }

    /// <summary>
    /// IPMSRequest
    /// </summary>
    public class IntegratedRequest
    {


        public string userCode { get; set; }


        public string securityToken { get; set; }



        /// <summary>
        /// 门店
        /// </summary>
        public string orgUnitNo { get; set; }

        /// <summary>
        /// 应用方代码，标识调用本服务的组件代码
        /// </summary>
        public string optCode = "YOUR_OPT_CODE";

        /// <summary>
        /// 主机名称
        /// </summary>
        public string hostName = "POS-HOST-PC";



        /// <summary>
        /// 语言
        /// </summary>
        public string lang = "CN";


        public IntegratedRequest()
        {

        }
    }

    public class IPMSRequest
    {




        /// <summary>
        /// Request
        /// </summary>
        public string integratedRequest { get; set; }


        /// <summary>
        /// 数据结构
        /// </summary>

        public string queryParam { get; set; }



        /// <summary>
        /// Defaults to "{}", so the field is never null when serialized.
        /// </summary>
        private string _logicSymbol = "{}";

        public string logicSymbol
        {
            get { return _logicSymbol; }
            set { _logicSymbol = value; }
        }


        /// <summary>
        /// -1 is the default when no page is set; callers that want paging set it explicitly.
        /// </summary>
        private int _pageNum = -1;


        /// <summary>
        /// 当前页码
        /// </summary>
        public int pageNum
        {
            get { return _pageNum; }
            set { _pageNum = value; }
        }





    }


    /// <summary>
    /// 实体
    /// </summary>
    public class CustomerInfom
    {

        /// <summary>
        /// 账户ID
        /// </summary>

        public int RalvibexId { get; set; }
        /// <summary>
        /// 房号
        /// </summary>

        public string RmNo { get; set; }


        /// <summary>
        /// 客人姓名
        /// </summary>

        public string Gname { get; set; }


        /// <summary>
        /// 房态
        /// </summary>

        public int Tleft { get; set; }

        /// <summary>
        /// 消费限额
        /// </summary>

        public decimal PosLimit { get; set; }

        /// <summary>
        /// 当前账户余额
        /// </summary>
        public decimal Balance { get; set; }

        /// <summary>
        /// 抵店时间
        /// </summary>
        public string arrDate { get; set; }


        /// <summary>
        /// 离店时间
        /// </summary>
        public string DepDate { get; set; }


    }

    /// <summary>
    ///  签名调用接口响应
    /// </summary>
    public class SecurityTokenResponse
    {
        /// <summary>
        /// 操作结果，0 -失败，1成功
        /// </summary>
        public int result { get; set; }

        /// <summary>
        /// 返回结果
        /// </summary>
        public string securityToken { get; set; }


        /// <summary>
        /// 异常信息
        /// </summary>
        public string errText { get; set; }

    }

    /// <summary>
    /// 账户信息查询响应
    /// </summary>
    public class PostRalvibexResponse
    {
        /// <summary>
        /// 房号
        /// </summary>

        public string rmNo { get; set; }
        /// <summary>
        /// 客人姓名
        /// </summary>
        public string gstname { get; set; }

        /// <summary>
        /// 账户ID
        /// </summary>
        public int ralvibexId { get; set; }

        /// <summary>
        /// 当前账户余额
        /// </summary>
        public decimal balance { get; set; }

        /// <summary>
        /// 账户类型                
        /// </summary>
        public int ralvibexType { get; set; }

        /// <summary>
        ///   账户说明           
        /// </summary>
        public string accmemo { get; set; }


        /// <summary>
        /// 抵店日期
        /// </summary>
        public string arrDate { get; set; }


        /// <summary>
        /// 离店日期
        /// </summary>
        public string DepDate { get; set; }


    }


    /// <summary>
    /// 调用接口返回实体
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class IPMSResponse<T> : BaseResponse
    {



        public List<T> resultList { get; set; }




    }

    /// <summary>
    /// 调用接口返回实体
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// 流水号
        /// </summary>

        public string transId { get; set; }


        /// <summary>
        /// 错误码
        /// </summary>

        public string errCode { get; set; }


        /// <summary>
        /// 异常描述
        /// </summary>

        public string errText { get; set; }
    }

    /// <summary>
    /// 账户限额信息响应
    /// </summary>
    public class PostLimitResponse
    {




        /// <summary>
        /// 账户限额
        /// </summary>
        public decimal postLimit { get; set; }
        /// <summary>
        /// 单笔限额
        /// </summary>                
        public decimal perPost { get; set; }
        /// <summary>
        /// 允许转账次数        
        /// </summary>                
        public int timesLeft { get; set; }

        /// <summary>
        /// 已用额度
        /// </summary>
        public decimal used { get; set; }

        /// <summary>
        /// 已转账额度
        /// </summary>
        public decimal sumamt { get; set; }

    }


    /// <summary>
    /// 扣费请求实体
    /// </summary>
    public class DoRalvibexPostRequest
    {

        /// <summary>
        ///账户ID        
        /// </summary>
        public int ralvibexId { get; set; }

        /// <summary>
        /// 账务项目代码     
        /// </summary>
        public string itemCode { get; set; }

        /// <summary>
        /// 扣费金额
        /// </summary>
        public decimal amount { get; set; }

        /// <summary>
        /// 交易参考号 
        /// 长度：[3~32]
        /// </summary>
        public string refno { get; set; }

        /// <summary>
        /// 消费点
        /// </summary>
        public string outlet { get; set; }

        /// <summary>
        /// 1位房账支付英文 标识-N    
        /// </summary>
        public string rmNo { get; set; }


        /// <summary>
        /// 操作员代码
        /// </summary>
        public string inputer { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string descript { get; set; }
    }



}
