using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    /// <summary>
    /// 由微餐厅返回给客制化的订单信息
    /// </summary>
    public class ReturnPayOrder
    {
        /// <summary>
        /// Details starts as an empty list, so callers can Add without a null check. A deserializer
        /// that sends null still replaces it.
        /// </summary>
        public ReturnPayOrder()
        {
            Details = new List<ReturnOrderDetailInfo>();
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 账单号
        /// </summary>
        public string orderno { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public int personnum { get; set; }
        /// <summary>
        /// 帐套
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 店号
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 微信openid
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 账单金额
        /// </summary>
        public decimal total_cost { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime operdate { get; set; }
        /// <summary>
        /// 餐台
        /// </summary>
        public string tableno { get; set; }
        /// <summary>
        /// 是否已支付
        /// </summary>
        public string payflag { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string paymode { get; set; }

        public string card_id { get; set; }

        /// <summary>
        /// card_remain and card_realremain are separate values. Nothing here derives one from the
        /// other.
        /// </summary>
        public decimal card_remain { get; set; }

        public decimal card_realremain { get; set; }
        
        /// <summary>
        /// 在线订单号
        /// </summary>
        public string on_linepayno { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string billno { get; set; }
        /// <summary>
        /// 支付号
        /// </summary>
        public string payno { get; set; }

        public decimal num_point_remain { get; set; }

        /// <summary>
        /// The setter is public, so Details may be swapped or set to null after construction.
        /// </summary>
        public List<ReturnOrderDetailInfo> Details { get; set;}

        /// <summary>
        /// 券号
        /// </summary>
        public string ticketno { get; set; }

        /// <summary>
        /// 券金额
        /// </summary>
        public decimal ticketamt { get; set; }

    }
    /// <summary>
    /// 已下单给出的账单详细的结果
    /// </summary>
    public class ReturnOrderDetailInfo
    {
        /// <summary>
        /// Defaults mark a line as not a gift ("N"), price changeable online ("1") and not yet
        /// price-changed ("0"). A bare instance reads as an ordinary editable dish.
        /// </summary>
        public ReturnOrderDetailInfo()
        {
            ch_presentflag = "N";
            fIsOnlineCanMofifyPrice = "1";
            fIsOnlineModifyPrice = "0";
        }
        /// <summary>
        /// 是否成功标志
        /// </summary>
        public string issuccess { get; set; }
        /// <summary>
        /// 下称信息（成功：ok）
        /// </summary>
        public string ret_message { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        public string ch_billno { get; set; }
        /// <summary>
        /// 台位
        /// </summary>
        public string ch_tableno { get; set; }
        /// <summary>
        /// 台位名称
        /// </summary>
        public string ch_tablename { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal num_price_org { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string ch_dishno { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string ch_dishname { get; set; }
        /// <summary>
        /// 菜品类型
        /// </summary>
        public string ch_seriesno { get; set; }
        /// <summary>
        /// 菜品类型名称
        /// </summary>
        public string vch_seriesname { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public string vch_spec { get; set; }
        /// <summary>
        /// 账单类型
        /// </summary>
        public string ch_typeno { get; set; }
        /// <summary>
        /// 账单类型名称
        /// </summary>
        public string vch_typename { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal num_num { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal num_price { get; set; }

        /// <summary>
        /// 加带的价格
        /// </summary>
        public decimal num_price_add { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal int_discount { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal num_amt { get; set; }

        /// <summary>
        /// 原金额
        /// </summary>
        public string num_amt_org { get; set; }

        /// <summary>
        /// 菜品说明
        /// </summary>
        public string dishmemo { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public int int_person { get; set; }
        /// <summary>
        /// 账单说明
        /// </summary>
        public string vch_billmemo { get; set; }
        /// <summary>
        /// 类型      
        /// 17=>"套菜"
        /// 20=>"特价"
        /// 21=>"实价"
        /// 
        /// </summary>
        public string ch_type { get; set; }
        /// <summary>
        /// 点菜时间
        /// </summary>
        public string kd_date { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal present_amt { get; set; }

        /// <summary>
        /// 客至订单流水号
        /// </summary>
        public string kz_flowid { get; set; }
       
        /// <summary>
        /// 客至用于更新微生鲜中间表中对应菜品明细中的定位ID
        /// </summary>
        public int int_id { get; set; }

        /// <summary>
        /// 客至订单号
        /// </summary>
        public string kzorderno { get; set; }

        /// <summary>
        /// 临时加价只是用在生成账单是临时使用，在和POS交互使用。
        /// 以后会废弃
        /// </summary>
        public decimal num_price_add_tmp
        {
            // Plain auto-property with no backing logic, so it holds whatever the last writer set.
            get;
            set;
        }
        /// <summary>
        /// 临时加价只是用在生成账单是临时使用，在和POS交互使用。
        /// 以后会废弃
        /// </summary>
        public decimal num_price2
        { get; set; }
        /// <summary>
        /// 是否赠菜，客至端就使用在这里判断存储菜品信息时做标记
        /// </summary>
        public string ch_presentflag
        { get; set; }
        /// <summary>
        /// 是否可以改价
        /// </summary>
        public string fIsOnlineCanMofifyPrice
        {
            get;
            set;
        }
        /// <summary>
        /// Goes with fIsOnlineCanMofifyPrice and defaults to "0" in the constructor.
        /// </summary>
        public string fIsOnlineModifyPrice
        { get; set; }
        /// <summary>
        /// Per-line copy of the branch number. Nothing ties it to any bill-level branchno.
        /// </summary>
        public string branchno { get; set; }

        /// <summary>
        /// 客至用于更新微生鲜中间表中对应菜品明细中的定位ID
        /// </summary>
        public int int_flowid { get; set; }

        /// <summary>
        /// 微生鲜，当有服务费时，把服务费分摊到菜中
        /// </summary>
        public decimal fTicketSplitMoney { get; set; }

        /// <summary>
        /// 写入POS的折扣金额分摊金额默认=0
        /// </summary>
        public decimal fTicketSplitMoneyOfPos { get; set; }


        /// <summary>
        /// 菜品套菜线路序号
        /// </summary>
        public string fLineSuitFlag { get; set; }


        /// <summary>
        /// Service fee for this line, separate from fTicketSplitMoney and fTicketSplitMoneyOfPos.
        /// </summary>
        public decimal fServiceFee { get; set; }

        /// <summary>
        /// 微生鲜OrderNum，接受解释客至自己返回的ExtOrderNum
        /// </summary>
        public string fExtOrderNum { get; set; }
    }
    /// <summary>
    /// Memo line for a bill. It carries ch_billno, ch_tableno and int_id like
    /// ReturnOrderDetailInfo, and CreateKezhiPayOrderData takes both lists together.
    /// </summary>
    public class ReturnOrderMemo
    {
      
        public string issuccess { get; set; }
        public string ch_billno { get; set; }
        public string ch_tableno { get; set; }
        /// <summary>
        /// int_id is an int, so an unset memo reads 0.
        /// </summary>
        public int int_id { get; set; }
        public string memo_no { get; set; }
        public string memo_name { get; set; }
        public decimal memo_num { get; set; }
        public decimal memo_price { get; set; }
    }

    /// <summary>
    /// Dates and day-times are held as separate DateTime pairs: dt_begin/dt_end and
    /// dt_stime/dt_etime.
    /// </summary>
    public class Ticket
    {
        public string ch_ticketno { get; set; }//券号
        public string vch_ticketname { get; set; }//券名称
        public string vch_memberno { get; set; }//会员信息
        public decimal num_ticket { get; set; }//券的数量
        public decimal num_amt { get; set; }//券的金额
        public DateTime dt_begin { get; set; }//开始日期
        public DateTime dt_end { get; set; }//结束日期

        public DateTime dt_stime { get; set; }//开始时间
        public DateTime dt_etime { get; set; }//结束时间
        public string ch_payno { get; set; }//支付编号
        /// <summary>
        /// num_cost is the minimum spend for the ticket, held apart from the ticket amount num_amt.
        /// </summary>
        public decimal num_cost { get; set; }//最低消费
        public string ch_branchno { get; set; }//门店号
        public string ch_flag { get; set; }//标志
        public string ch_type { get; set; }//类型
    }

    /// <summary>
    /// Tea-seat fee rule for a table type and business type within a time window. The times are
    /// text.
    /// </summary>
    public class WaterFeeModel
    {
        public string fGoodsNum { get; set; }
        public string fGoodsName { get; set; }
        public string fSizeName { get; set; }

        /// <summary>
        /// "1" charges per person; "0" charges collectively per the comment, so only these two
        /// codes are documented.
        /// </summary>
        public string fTeaFeeType { get; set; }//按人准收：1  按人统收：0

        public string fTableTypeCode { get; set; }
        public string fTableTypeName { get; set; }
        public string fBusTypeNo { get; set; }

        public string fBusTypeName { get; set; }
        public string fStartTime { get; set; }
        public string fEndTime { get; set; }
    }
}
