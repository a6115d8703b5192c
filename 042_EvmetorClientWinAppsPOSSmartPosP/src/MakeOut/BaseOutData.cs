using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut
{
    /// <summary>
    /// Kitchen output row adding derived flags, selection state and a pending-quantity calculation
    /// on top of DishOutData. The derived members are JsonIgnore so they are recomputed on read and
    /// never stored.
    /// </summary>
    [Serializable()]
    public class BaseOutData : DishOutData
    {
      
        [JsonIgnore]
        public bool IsTimeOut {
            get
            {
                // Warn holds a deadline timestamp. Empty means no deadline, while a non-empty
                // unparsable value makes DateTime.Parse throw. The comparison uses local time, so
                // Warn is read as local.
                var isTimeOut = !string.IsNullOrEmpty(Warn) && DateTime.Parse(Warn) < DateTime.Now;
                return isTimeOut;
            }
        }
        [JsonIgnore]
        public bool IsUrge {
            // Hurry is a one-letter code: "C" marks a rush request and "Y" (below) marks an added
            // dish. The two are mutually exclusive on one row.
            get { return Hurry == "C"; }
        }

        [JsonIgnore]
        public bool IsAddVegetables {
            get { return Hurry == "Y"; }
        }

        [JsonIgnore]
        public bool IsDishflag {
            get { return Dishflag == "T"; }
        }

        /// <summary>
        /// 用时
        /// </summary>
        [JsonIgnore]
        public int UseTime
        {
            get
            {
                // Whole minutes since Operdate, truncated toward zero. For example, 7 min 59 s
                // gives 7. Throws if Operdate is null or unparsable.
                return (int)(DateTime.Now - DateTime.Parse(Operdate)).TotalMinutes;
            }
        }
        /// <summary>
        /// 下单时间
        /// </summary>
        [JsonIgnore]
        public string OrderTime
        {
            get
            {
                // Throws if Operdate is null or unparsable.
                return DateTime.Parse(Operdate).ToString("HH:mm");
            }
        }
        /// <summary>
        /// 属性列表
        /// </summary>
        public string AttachPropertyJson { get; set; }
        /// <summary>
        /// Lazily filled from AttachPropertyJson on first read. Changing AttachPropertyJson
        /// afterwards does not refresh this cache once it is non-null.
        /// </summary>
        private List<AttachPropertyItemData> _attachPropertyItemData;
        [JsonIgnore]
        public List<AttachPropertyItemData> AttachPropertyList
        {
            get
            {
                if (_attachPropertyItemData == null)
                {
                    if (!string.IsNullOrEmpty(AttachPropertyJson))
                    {
                        // Malformed JSON throws here. A JSON "null" leaves the cache null, so the
                        // next read deserializes again.
                        _attachPropertyItemData = JsonConvert.DeserializeObject<List<AttachPropertyItemData>>(AttachPropertyJson);
                    }
                }
                // Never returns null. When nothing parsed, a new empty list is returned each time,
                // so items added to it are lost.
                return _attachPropertyItemData ?? new List<AttachPropertyItemData>();
            }
        }
        /// <summary>
        /// 已选数量处理状态
        /// </summary>
        public CheckStatus CheckStatus { get; set; }


        /// <summary>
        /// CheckStatus is derived only in the CheckNum setter. Changes to Num, NumOut or NumBack
        /// later do not update it until CheckNum is set again.
        /// </summary>
        private decimal _checkNum;
        /// <summary>
        /// 已选数量
        /// </summary>
        public decimal CheckNum
        {
            get
            {
                return _checkNum;
            }
            set
            {
                _checkNum = value;
                // Zero wins even when TreatMakeOutNum is also 0, so a fully handled row with
                // nothing selected reads None, not All.
                if (_checkNum == 0)
                {
                    CheckStatus = CheckStatus.None;
                }
                else if (_checkNum == TreatMakeOutNum)
                {
                    CheckStatus = CheckStatus.All;
                }
                else
                {
                    CheckStatus = CheckStatus.Part;
                }
            }
        }
        /// <summary>
        /// 是否已选
        /// </summary>
        public bool IsCheck { get; set; }
        /// <summary>
        /// 退菜数量
        /// </summary>
        public decimal NumBack { get; set; }
        /// <summary>
        /// 待出品数量计算
        /// </summary>
        [JsonIgnore]
        public decimal TreatMakeOutNum
        {
            get
            {
                // Pending quantity equals ordered minus already output minus returned. For
                // example, 5 − 2 − 1 = 2. No floor is applied, so the result can go negative.
                return Num - NumOut - NumBack;
            }
        }

        /// <summary>
        /// 操作记录日志ID
        /// </summary>
        public long LogId { get; set; }

        /// <summary>
        /// 账单日期
        /// </summary>
        public DateTime BillDate { get; set; }
    }

    /// <summary>
    /// Flat sale-line record with lowercase-style property names. Numeric codes follow the
    /// documented values in each summary.
    /// </summary>
    public class SaleFlowData
    {
        public long Id { get; set; }

        public long Tenantid { get; set; }

        public long Branchid { get; set; }

        /// <summary>
        /// 账单编号
        /// </summary>
        public string Billno { get; set; }

        /// <summary>
        /// 菜品行号
        /// </summary>
        public int Rowno { get; set; }

        /// <summary>
        /// 套餐行号
        /// </summary>
        public int Parentno { get; set; }

        /// <summary>
        /// 类别ID
        /// </summary>
        public long Categoryid { get; set; }

        /// <summary>
        /// 菜品ID
        /// </summary>
        public long Itemid { get; set; }

        /// <summary>
        /// 菜品编码
        /// </summary>
        public string Itemcode { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string Itemname { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal Originalprice { get; set; }

        /// <summary>
        /// 销售价
        /// </summary>
        public decimal Saleprice { get; set; }

        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal Saleqty { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal Decimalsalemoney { get; set; }

        /// <summary>
        /// 打折原因  0 表示不打折，非0 表示某个打折的原因
        /// </summary>
        public int Discountreason { get; set; }

        /// <summary>
        /// 折扣方式 1=价格折扣, 2=折扣率
        /// </summary>
        public int Discounttype { get; set; }

        /// <summary>
        /// 弹出对断框备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 出品状态
        /// </summary>
        public SaleItemProgressStatus Progressstate { get; set; }

        /// <summary>
        /// 出品完成时间
        /// </summary>
        public string Progresstime { get; set; }

        /// <summary>
        /// 销售员ID
        /// </summary>
        public long Salesmanid { get; set; }

        /// <summary>
        /// 服务员分摊
        /// </summary>
        public decimal Salesmanamt { get; set; }

        /// <summary>
        /// 单菜MULTI 属性指定部分JSON格式
        /// </summary>
        public string Attachpropertyjson { get; set; }

        /// <summary>
        /// 对应的服务器端行号，营销员折扣比例使用
        /// </summary>
        public long Serverrowno { get; set; }

        /// <summary>
        /// 区域打印机
        /// </summary>
        public string Printerno { get; set; }

        /// <summary>
        /// 菜品单位
        /// </summary>
        public string Unitname { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal Discountrate { get; set; }

        /// <summary>
        /// false、true(进厨已经叫，不再打印标签)
        /// </summary>
        public string Labelprint { get; set; }

        /// <summary>
        /// 称重状态0-还没称，1-已经称重 
        /// </summary>
        public int Weightstate { get; set; }

        /// <summary>
        /// 做法加价
        /// </summary>
        public long Itemdetailid { get; set; }

        /// <summary>
        /// 禁止再打折
        /// </summary>
        public decimal Packageaddprice { get; set; }

        /// <summary>
        /// 是否能够打折
        /// </summary> 
        public string Isdiscount { get; set; }

        /// <summary>
        /// 是否称重0 不允许称 1 允许称
        /// </summary>
        public string Isweight { get; set; }

        /// <summary>
        /// 退菜数量
        /// </summary>
        public decimal Returnsaleqty { get; set; }

        /// <summary>
        /// 赠送活动促销券ID，用于账单联
        /// </summary>
        public long Promotionid { get; set; }

        /// <summary>
        /// 促销活动名称
        /// </summary>
        public string Promotionname { get; set; }

        /// <summary>
        /// 享受场景特价记录ID
        /// </summary>
        public string Sxid { get; set; }

        /// <summary>
        /// 优惠组编号用于SmartWeb -- 最低价优惠
        /// </summary>
        public string Couponno { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public string Opercode { get; set; }

        /// <summary>
        /// POS出单日期
        /// </summary>
        public DateTime Createtime { get; set; }

        /// <summary>
        /// POS发送给中央服务器日期（将作为手机端营业数据提供日期记录基础）
        /// </summary>
        public DateTime Updatetime { get; set; }

        /// <summary>
        /// 0：通过POS点餐; 1：通过手机端点餐
        /// </summary>
        public int Fromtype { get; set; }

        /// <summary>
        /// 称重确认 0 没有确认、1 已经确认
        /// </summary>
        public int Isweightconfrim { get; set; }

        /// <summary>
        /// 上菜员ID
        /// </summary>
        public long Waiterid { get; set; }

        /// <summary>
        /// 点菜员
        /// </summary>
        public long Saleterid { get; set; }

        /// <summary>
        /// 存在多个作法
        /// </summary>
        public long Itemoperid { get; set; }

        /// <summary>
        /// 打印拼菜格式使用
        /// </summary>
        public long Spellitemid { get; set; }

        /// <summary>
        /// 称重重量
        /// </summary>
        public long Weightcount { get; set; }

        /// <summary>
        /// 称重单位
        /// </summary>
        public string Weightcountunit { get; set; }

        /// <summary>
        /// 属性位置
        /// </summary>
        public string Attachpositionjson { get; set; }

        public long FlowId { get; set; }
    }
}
