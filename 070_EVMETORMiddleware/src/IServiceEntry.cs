namespace EVMETOR.Middleware
{
	using System.ServiceModel;

	/// <summary>
	/// 服务端的入口
	/// </summary>
	[ServiceContract]
	public interface IServiceEntry
	{
		/// <summary>
		/// 调用服务端的服务
		/// </summary>
		/// <param name="arg">服务参数</param>
		[OperationContract]
		string InvokeService(ServiceInvokeParameter arg);

        /// <summary>
        /// 解密会员电力信息
        /// </summary>
        /// <param name="sourceValue">源数据</param>
        /// <returns></returns>
        [OperationContract]
        string MdecryptForVip(string sourceValue);

        /// <summary>
        /// 加密会员卡账户余额信息
        /// </summary>
        /// <param name="sourceValue"></param>
        /// <returns></returns>
        [OperationContract]
        string MencryptForVip(decimal sourceValue);

        /// <summary>
        /// 获取消费者流水
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="beginDate">起始日期</param>
        /// <param name="endDate">截止日期</param>
        /// <returns></returns>
        [OperationContract]
        string GetConsumptionFlowForPB(string branchNo, string beginDate, string endDate);

        /// <summary>
        /// 获取销售流水
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="beginDate">起始日期</param>
        /// <param name="endDate">截止日期</param>
        /// <returns></returns>
        [OperationContract]
        string GetCashFlowForPB(string branchNo, string beginDate, string endDate);
	}
}
