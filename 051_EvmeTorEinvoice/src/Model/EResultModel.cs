namespace EvmeTor.Einvoice.Model
{
    public class EResultModel
    {

        /// <summary>
        /// Code 0 is the success code documented below, so a fresh result reads as success until
        /// Code is set.
        /// </summary>
        public EResultModel()
        {
            this.Code = 0;
        }

        /// <summary>
        /// 返回码:Invoice_Success={code:0, data:null,message:""};
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// 接收结果
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// 返回结果描述
        /// </summary>
        public string Message { get; set; }
    }
}
