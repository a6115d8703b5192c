using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace EVMETOR.DCBMiddlerWare
{
    /// <summary>
    /// 请求数据
    /// </summary>
    public class RequestModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RequestModel()
        {
            // Datas starts empty so that SetData can query and add to it without a null check.
            Datas = new List<DataModel>();
        }
        /// <summary>
        /// 基站号
        /// </summary>
        public int StatiionId { get; set; }
        /// <summary>
        /// 数据集合
        /// </summary>
        public List<DataModel> Datas { get; set; }

    }
  
    /// <summary>
    /// One row of data; Length is the caller's stated length and may differ from Data.Length.
    /// </summary>
    public class DataModel
    {
        public DataModel()
        { }
        /// <summary>
        /// 第几行
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public byte[] Data { get; set; }
        /// <summary>
        /// 数据长度
        /// </summary>
        public int Length { get; set; }
    }
    /// <summary>
    /// 响应数据
    /// </summary>
    public class ResponseModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ResponseModel()
        {
            // Datas starts empty, but a reply without the field can still set it to null during
            // deserialization.
            Datas = new List<DataModel>();
        }
        /// <summary>
        /// 状态码
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// 数据集合
        /// </summary>
        public List<DataModel> Datas { get; set; }
    }
}
