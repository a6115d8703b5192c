namespace EvmeTor.Einvoice.Model
{
    /// <summary>
    /// 获取服务器配置信息返回公共模型
    /// </summary>
   public class EConfigResultModel
    {
        /// <summary>
        /// 是否成功
        /// </summary>
       public bool Success { get; set; }
        /// <summary>
        /// 高级配置
        /// </summary>
       public string Data { get; set; }

       /// <summary>
       /// Success starts true, unlike Response&lt;T&gt;.ok, so a result built without setting it
       /// reads as success.
       /// </summary>
       public EConfigResultModel()
       {
           Success = true;
       }
    }
}
