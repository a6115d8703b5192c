using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;
using Newtonsoft.Json.Converters;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// Bill header sent between the till and the server, together with its sale, payment, return
    /// and temporary-bill lines.
    /// </summary>
    public class Bill
    {
        /// <summary>
        /// 表头ID
        /// </summary>
        public string HexId { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public int BranchId { get; set; }

        /// <summary>
        /// 本地客户端编码
        /// </summary>
        public string ClientCode { get; set; }

        /// <summary>
        /// 销售方式 ConsumptionType: 现场消费1 ,微外卖2 ,快递配送3 ,商城配送4 ,预约下单5 ,自提6',
        /// </summary>
        public PosSaleWay SaleWay { get; set; }

        /// <summary>
        /// 单据种类
        /// </summary>
        public int BillType { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleMoney { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        [JsonIgnore]
        public long? MemberId { get; set; }

        /// <summary>
        /// 会员的16进制格式ID
        /// </summary>
        public string HexMemberId { get; set; }

        /// <summary>
        /// 会员编码
        /// </summary>
        public string MemberCode { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string MemberCategoryName { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public short DiscountRate { get; set; }

        /// <summary>
        /// 会员剩余积分，通过会员账户计算而得
        /// </summary>
        public int RemainScore { get; set; }

        /// <summary>
        /// 会员储值账户余额，通过会员账户计算而得
        /// </summary>
        public decimal SavingRemainAmt { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 业务流水号
        /// </summary>
        public string FlowNo {
            // Backed by a field that starts as an empty string, so the property is non-null until
            // null is assigned to it.
            get { return m_flowNo; }
            set { m_flowNo = value; }
        }

        /// <summary>
        /// 第三方流水号
        /// </summary>
        public string ThirdFlowNo
        {
            // Starts as an empty string, like FlowNo.
            get { return m_thirdFlowNo; }
            set { m_thirdFlowNo = value; }
        }

        /// <summary>
        /// 取餐号
        /// </summary>
        public string TakeNo { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 是否外带
        /// </summary>
        public bool IsTakeAway { get; set; }

        /// <summary>
        /// 折扣类型
        /// </summary>
        public PosDiscountType DiscountType { get; set; }

        /// <summary>
        /// 操作者编码
        /// </summary>
        public string OperatorCode { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public string CreateDate { get; set; }

        /// <summary>
        /// 营业日期
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 销售流水
        /// </summary>
        public List<SaleFlow> SaleFlows { get; set; }

        /// <summary>
        /// 付款流水
        /// </summary>
        public List<PayFlow> PayFlows { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CusName { get; set; }

        /// <summary>
        /// 客户手机号
        /// </summary>
        public string CusPhone { get; set; }

        /// <summary>
        /// 客户端类型
        /// </summary>
        public ClientType ClientType { get; set; }

        /// <summary>
        /// 销售单状态
        /// </summary>
        public BillSaleStatus SaleStatus { get; set; }

        /// <summary>
        /// Hex ID of the source bill; used together with SourceBillNo on return bills.
        /// </summary>
        public string HexSourceBillId { get; set; }

        /// <summary>
        /// 原交易单号
        /// </summary>
        public string SourceBillNo { get; set; }

        /// <summary>
        /// 退货原因
        /// </summary>
        public string ReturnReason { get; set; }

        /// <summary>
        /// 人数
        /// </summary>
        public int? CustNum { get; set; }

        /// <summary>
        /// 整单折扣金额
        /// </summary>
        public decimal DiscountAmt { get; set; }

        /// <summary>
        /// 每笔退货信息
        /// </summary>
        public List<ReturnBillInfo> ReturnBillInfos { get; set; }

        /// <summary>
        /// 移动点单狀態 0未开启1已开启
        /// </summary>
        public int MobileOrderStatus { get; set; }

        /// <summary>
        /// 订单支付狀態 1已支付 0未支付
        /// </summary>
        public int PayStatus { get; set; }

        /// <summary>
        /// 离线会员
        /// </summary>
        public string OfflineMember { get; set; }


        /// <summary>
        /// 版本
        /// </summary>
        public string Version { get; set; }


        /// <summary>
        /// 最后操作日期
        /// </summary>
        public string LastOperDate { get; set; }


        /// <summary>
        /// 网单优惠标记，0常规，10返券9.5折，11增值折，12返券9折，13增值返
        /// </summary>
        public int FromType { get; set; }

        /// <summary>
        /// 门店投递方式 0未设置，1自提，2外送
        /// </summary>
        public int OrderDeliverType { get; set; }

        /// <summary>
        /// 会员入账状态
        /// </summary>
        public int Memberstatus { get; set; }

        /// <summary>
        /// 交易号
        /// </summary>
        public string sxid { get; set; }

        /// <summary>
        /// 临时单标志
        /// </summary>
        public bool isTemporary { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string ArriveAddress { get; set; }

        /// <summary>
        /// 送货备注
        /// </summary>
        public string ArriveNote { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 营销员
        /// </summary>
        public long MarketerId { get; set; }

        /// <summary>
        /// 是否低消
        /// </summary>
        [JsonConverter(typeof(BoolToIntConvert))]
        public bool IsLowConsumer { get; set; }

        /// <summary>
        /// 付款操作员
        /// </summary>
        public long PayOperId { get; set; }

        /// <summary>
        /// 临时单关联临时单实体集合
        /// </summary>
        public List<TemporaryBill> TemporaryBills { get; set; }


        /// <summary>
        /// 卡号销售表
        /// </summary>
        public List<SaleCardNoFlow> SaleCardNoFlows { get; set; }

        /// <summary>
        /// Empty initial values let FlowNo and ThirdFlowNo serialize as "" instead of null when
        /// they are never set.
        /// </summary>
        private string m_flowNo = "";
        private string m_thirdFlowNo = "";
    }

    /// <summary>
    /// Temporary order linked to a bill, such as a sub-order for a table under a main order.
    /// </summary>
    public class TemporaryBill
    {
        /// <summary>
        /// 临时订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 租户
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 总单单号
        /// </summary>
        public string BillOrderNo { get; set; }

        /// <summary>
        /// 桌台ID
        /// </summary>
        public long DeskId { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public string UpdateTime { get; set; }
    }
    
    /// <summary>
    /// 布尔值与整型字符串互转
    /// </summary>
    public class BoolToIntConvert : JsonConverter
    {
        /// <summary>
        /// Index 0 holds the text written for true and index 1 the text written for false.
        /// </summary>
        private string[] boolStr { get; set; }

        /// <summary>
        /// Default mapping writes true as "1" and false as "0".
        /// </summary>
        public BoolToIntConvert()
        {
            boolStr = "1,0".Split(',');
        }

        /// <param name="BooleanString"></param>
        public BoolToIntConvert(string BooleanString)
        {
            // Null or empty input is rejected before Split is called on it.
            if (string.IsNullOrEmpty(BooleanString))
            {
                throw new ArgumentNullException();
            }
            boolStr = BooleanString.Split(',');
            // Exactly one comma is required. "Y,N" is accepted, while "Y" or "Y,N,X" throw.
            if (boolStr.Length != 2)
            {
                throw new ArgumentException("BooleanString格式不符合规定");
            }
        }

        /// <param name="reader"></param>
        /// <param name="objectType"></param>
        /// <param name="existingValue"></param>
        /// <param name="serializer"></param>
        /// <returns></returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            //如果objectType为Bool?类型的话，在这里这个地方可以处理下，如果传过来的值是空值，那么有些类型像string可以直接 JNull,（ string）reader.Value，但有些类型不可以，如果可以转换类型的，那么这里一定要写 if (IsNullableType(objectType)) {  return null;  }
            Type t = IsNullableType(objectType) ? Nullable.GetUnderlyingType(objectType) : objectType;
            //如果是Null值的话
            if (reader.TokenType == JsonToken.Null)
            {
                // Null is accepted only for bool?; a plain bool property throws.
                if (!IsNullableType(objectType))
                    throw new Exception(string.Format("不能转换null value to {0}.", objectType));

                return null;
            }

            // Any failure inside this block is rethrown as a generic Exception that names the
            // value and target type.
            try
            {
                //如果是String类型，对应是我传过来的类型)
                if (reader.TokenType == JsonToken.String)
                {
                    //先转成字符串类型，然后判断是哪种类型
                    string value = reader.Value.ToString();
                    // Text is matched case-insensitively against the configured pair. Any other
                    // string falls through and throws.
                    if (value.Equals(boolStr[0], StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                    else if (value.Equals(boolStr[1], StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
                //对应默认的输入值类型)
                if (reader.TokenType == JsonToken.Integer)
                {
                    // Only the integer 1 reads as true; 0, 2 and -1 all read as false.
                    return Convert.ToInt32(reader.Value) == 1;
                }
            }
            catch (Exception)
            {
                throw new Exception(string.Format("Error converting value {0} to type '{1}'", reader.Value, objectType));
            }
            //当值类型不匹配的时候
            throw new Exception(string.Format("Unexpected token {0} when parsing enum", reader.TokenType));
        }

        /// <param name="objectType"></param>
        /// <returns></returns>
        public override bool CanConvert(Type objectType)
        {   //这里return true，在任何情况下都转换
            // Returning true is harmless here because the converter runs only where the attribute
            // places it.
            return true;
        }

        /// <param name="t"></param>
        /// <returns></returns>
        public bool IsNullableType(Type t)
        {
            if (t == null)
            {
                throw new ArgumentNullException("t");
            }
            // Detects Nullable<T> only; reference types and plain value types return false.
            return t.BaseType.FullName == "System.ValueType" && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="serializer"></param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Output is always the configured string, so the default mapping writes "1" or "0"
            // with quotes, not a JSON number.
            if (value == null)
            {
                writer.WriteNull();// value existing type is null
            }
            else if ((bool)value)
            {
                writer.WriteValue(boolStr[0]);
            }
            else
            {
                writer.WriteValue(boolStr[1]);
            }
        }
    }
}
