/*
 * Adds trade status and partner to the payment reply, so a query result carries every payment
 * field as well.
 */
namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 查询返回信息结构类
    /// </summary>
    public class ReturnQueryInfo : ReturnPayInfo
    {
        /// <summary>交易状态</summary>
        public string trade_status
        {
            get;
            set;
        }

        /// <summary>合作者Id</summary>
        public string partner
        {
            get;
            set;
        }
    }
}
