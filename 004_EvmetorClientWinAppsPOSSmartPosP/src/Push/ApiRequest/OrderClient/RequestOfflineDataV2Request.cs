namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    /// <summary>
    /// 点菜请求
    /// </summary>
    public class RequestOfflineDataV2Request : BaseApiRequest
    {
        /// <summary>
        /// Ordering request; the dish and member fields hold pre-serialized JSON.
        /// </summary>
        public RequestOfflineDataV2Request() { }

        /// <summary>
        /// 菜品
        /// </summary>
        public string midDishDetailJson { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string midMemos { get; set; }

        /// <summary>
        /// 会员信息
        /// </summary>
        public string memberJson { get; set; }

        /// <summary>
        /// 操作员编码
        /// </summary>
        public string empno { get; set; }

        /// <summary>
        /// 账单类型  说明： 
        /// 0(常规点菜)、 
        /// 1(快餐开单)、 
        /// 2(外卖模式)、 
        /// 3(陪聊开单)、
        /// 4(美团外卖开单)
        ///
        /// </summary>
        public string billkind { get; set; }

        /// <summary>
        /// 就餐人数
        /// </summary>
        public int personnum { get; set; }

        /// <summary>
        /// 账单配送地址
        /// -1 本店点餐
        /// 0 客户自提
        /// 1 商家配送
        /// 2 第三方配送
        ///</summary>
        public int addRessType { get; set; }
    }
}
