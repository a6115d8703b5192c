using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.SocketMiddleware.Model
{
    /// <summary>
    /// 简餐产品分类
    /// </summary>
    public class WxSimProductCategoryModel
    {
        /// <summary>
        /// Nullable audit fields let a missing JSON value come through as null rather than as a
        /// default date.
        /// </summary>
        public String pid { set; get; }
        public String path { set; get; }
        public String name { set; get; }
        public String descri { set; get; }

        /// <summary>
        /// A null value means the time was not supplied. It is not DateTime.MinValue.
        /// </summary>
        public DateTime? created { set; get; }
        public String createby { set; get; }
        public DateTime? updated { set; get; }
        public String updateby { set; get; }
        public Int32? status { set; get; }
        public String shopid { set; get; }
        public String type_no { set; get; }

        /// <summary>
        /// Guid is a value type, so an absent value deserializes to Guid.Empty rather than null.
        /// </summary>
        public Guid guid { set; get; }
    }
    /// <summary>
    /// 简餐菜品
    /// </summary>
    public class WxSimProductSpuModel
    {
        public string category_id { set; get; }
        public string name { set; get; }
        public string descri { set; get; }
        public string main_url { set; get; }
        /// <summary>
        /// A non-nullable int, so a missing value reads as 0.
        /// </summary>
        public int quantity { set; get; }
        //  非长微支持小数点数据运算
        public decimal price_fee { set; get; }
        public decimal price_point { set; get; }
        public decimal market_price_fee { set; get; }

        public DateTime? created { set; get; }
        public String createby { set; get; }
        public DateTime? updated { set; get; }
        public String updateby { set; get; }
        public Int32? status { set; get; }
        public DateTime? expiration_time { set; get; }
        /// <summary>
        /// A non-nullable int, so a missing value reads as 0.
        /// </summary>
        public Int32 limitshopping { set; get; }
        public string shopid { set; get; }
        public string spucode { set; get; }
        public Guid guid { set; get; }
    }

    public class MemberDepositPresent
    {
        /// <summary>
        /// Type and name are kept as separate strings, so the code number and the display name can
        /// disagree. Nothing here keeps them in step.
        /// </summary>
        public string present_type { set; get; }            // 赠送类型：0卡余额 1积分（默认为0）
        public string present_name { set; get; }            // 赠送名称：卡余额/积分（默认为卡余额）
        public string vip_typeno { set; get; }              // 0表示任意类型
        public string vip_typename { set; get; }            // 空为任意类型
        public string vip_discount { set; get; }              // 0表示都可以
        /// <summary>
        /// The mode is a string code, so it is matched as text. present_amt is used for fixed gifts
        /// and present_rate for ratio gifts.
        /// </summary>
        public string sale_mode { set; get; }           //下限 固定赠送 0 按比例赠送 1 比例金额赠送 2                       
        /// <summary>
        /// The deposit amount that triggers this gift rule.
        /// </summary>
        public decimal num_deposit { set; get; }
        public decimal present_amt { set; get; }
        public decimal present_rate { set; get; }
        public string deposit_mbirthday { set; get; }          //充值赠送会员生日时间
        public string deposit_wbirthday { set; get; }         //充值赠送会员生日前时间
        public decimal present_point { set; get; }
        public string ticketmemo { set; get; }
        public string MarketingPlanNo { set; get; }
        public string OtherPresentID { set; get; }
        /// <summary>
        /// sk sits alongside the other rule fields. Elsewhere in these models sk is described as
        /// the unique key.
        /// </summary>
        public string sk { get; set; }
    }


    public class MemberInfo
    {
        public MemberInfo()
        {
            // Members start at a discount of 100, and PCode starts at "0", which the PCode comment
            // reads as already approved. Code that builds a member by hand and skips this
            // constructor gets 0 for vip_discount instead.
            this.vip_discount = 100;
            // PCode is a string, so "0" and "1" are compared as text. Any other value matches
            // neither approved nor unapproved.
            this.PCode = "0";
        }
        //     更新时间
        public DateTime update_time { get; set; }
        //     会员等级编号
        public string typeno { get; set; }
        //     会员等级名称
        public string typename { get; set; }
        //     会员号
        public string memberCard { get; set; }
        //     会员卡信息（旧系统的会员ID）类似微商城的 vid
        public String memberNo { get; set; }
        //     会员卡号（IC或磁卡号码）
        public string vch_cardnumber { get; set; }
        //     会员积分
        public decimal point { get; set; }
        //     会员卡余额
        public string money { get; set; }
        //     卡券总数量
        public int ticketCount { get; set; }
        //     会员在总部的累计消费金额：注册时计消费金额 0
        public decimal amount { get; set; }
        //     在总部的实际消费金额，工具用不到
        public string vch_realamount { get; set; }
        //     在总部的实际消费金额，工具用不到
        public decimal realamount { get; set; }
        //     会员折扣
        public int vip_discount { get; set; }
        //     会员优惠
        public string ch_favourable { get; set; }
        //     会员类型名称（会员等级）
        public string mprice_type { get; set; }
        //     会员名
        public string vip_name { get; set; }
        //     固定属性0：消费储值卡 1：有效期内不限量消费的储值类型卡 2：总金额限制的储值卡
        public string ch_attribute { get; set; }
        //     优惠方案（折扣/赠菜项目可能有对应的，与积分消费无关）
        public string ch_projectno { get; set; }
        //     会员生日
        public DateTime? dt_birthday { get; set; }
        //     生日默认标记S：公历  L：农历
        public string bth_flag { get; set; }
        //     首张卡是否已经发放区域账户标记 1：增量发放区域账户优惠金额 0:未发放
        public string ch_area_flag { get; set; }
        //     积分规则 0 面额 1 时间 2非正常积分 9自定义规则
        public string ch_calc_type { get; set; }
        //     0:金额 1:数量(次数)
        public string ch_int_calc { get; set; }
        //     每隔多少时间计算一次积分(s)
        public int  int_calc_time { get; set; }
        //     金额或数量
        public decimal num_amount { get; set; }
        //     赠送积分数量
        public int  int_calc { get; set; }
        //     特殊积分规则标记
        public string ch_spec_calc { get; set; }
        //     会员卡到期日
        public DateTime? dt_limit { get; set; }
        //     会员性别 0:女 1:男
        public int  vch_sex { get; set; }
        //     第三方平台账号
        public string vch_openid { get; set; }
        //     注册会员第一次关注公众号标记
        public string isgzmember { get; set; }
        //     邮箱
        public string email { get; set; }
        //     爱好
        public string vch_liking { get; set; }
        //     身份证号
        public string vch_id { get; set; }
        //     地址
        public string vch_address { get; set; }
        //     电话
        public string vch_tel { get; set; }
        //     会员卡处理状态T:有效  F：无效  R：注销  L：挂失
        public string ch_state { get; set; }
        //     卡消费默认S
        public string IsTempMember { get; set; }
        //      消费时消积分标记 O:计点(优惠) M:消点(消费) A:计点(优惠+消费)
        public string ch_point_change { get; set; }
        //     消费时需要消的积分
        public string ch_change_num { get; set; }
        //     0：已经审核 1：没有审核
        public string PCode { get; set; }
        //     积分折抵
        public string mwmprice_type { get; set; }
        //     储值时间
        public string operdate { get; set; }
        //     活动编号
        public string plus_projectno { get; set; }
        /// <summary>
        /// These extra plan slots carry no comment. They sit next to the plan fields plus_fav_type
        /// and plus_projectno.
        /// </summary>
        public string plus_fav_type2 { get; set; }
        public string plus_projectno2 { get; set; }
        public string plus_projectno3 { get; set; }
        // 储值方案类型 类型之间以，号隔开
        public string pointRule { get; set; }
        //     状态T:有效  F：无效
        public string plus_state { get; set; }
        //     编号
        public string plus_id { get; set; }
        //     储值名称
        public string plus_name { get; set; }
        //     有效期
        public string plus_expiredate { get; set; }
        //     优惠类型  0   折扣 1  菜品免费
        public string plus_fav_type { get; set; }
        //     折扣
        public string plus_fav { get; set; }
        //     金额或菜品最高限价
        public string plus_discount { get; set; }
        //     备注
        public string plus_notice { get; set; }
    }
    public class LoginViewModel
    {
        public LoginViewModel()
        {
            // Every string field except Token, ValidateCode, BranchNo, EmpNo and OldMmberNo starts
            // as an empty string, so serializing a fresh login writes "" rather than null for
            // those fields.
            SXId = "";
            PhoneNo = "";
            NickName = "";
            Birthday = "";
            // The default sex is "1", which the Sex comment reads as male. A caller that does not
            // know the sex must set "0" itself.
            Sex = "1";
            OpenId = "";
            // OperType defaults to "1", which is login. A logout request has to set "0"
            // explicitly.
            OperType = "1";
            unionid = "";
        }
        /// <summary>
        /// 微信UnionId
        /// </summary>
        public string unionid { get; set; }

        /// <summary>
        /// 会员新页面SXID
        /// </summary>
        public string SXId { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string PhoneNo { get; set; }
        /// <summary>
        /// 会员昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public string Birthday { get; set; }
        /// <summary>
        /// 性别 1：男性，2女性，0未知
        /// </summary>
        public string Sex { get; set; }
        /// <summary>
        /// 22系统认证的Token
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 用户验证码
        /// </summary>
        public string ValidateCode { get; set; }

        /// <summary>验证码是否强制发送</summary>
        public bool IsForce { get; set; }


        /// <summary>
        /// Key
        /// </summary>
        public string OpenId { get; set; }

        /// <summary>
        /// 操作类型 0 注销  1 登录 默认是1 
        /// </summary>
        public string OperType { set; get; }

        /// <summary>门店编号</summary>
        public string BranchNo { set; get; }

        /// <summary>经办人</summary>
        public String EmpNo { set; get; }

        /// <summary>
        /// 源会员卡号
        /// </summary>
        public string OldMmberNo { set; get; }

    }



    /// <summary>会员每日消费限额(独立积分消费系统专用)</summary>
    public class MemberIntegrationRuleInfo
    {
        /// <summary>会员等级</summary>
        public string ch_typeno { set; get; }
        /// <summary>会员卡号</summary>
        public string vch_cardno { set; get; }
        /// <summary>会员号</summary>
        public string vch_memberno { set; get; }
        /// <summary>首张卡是否已经发放区域账户标记 1：增量发放区域账户优惠金额 0:未发放</summary>
        public string ch_area_flag { set; get; }
        /// <summary>积分规则 0 面额 1 时间 2非正常积分 9自定义规则</summary>
        public string ch_calc_type { set; get; }
        /// <summary>每隔多少时间计算一次积分(s)</summary>
        public int int_calc_time { set; get; }
        /// <summary>赠送积分数量</summary>
        public int int_calc { set; get; }
        /// <summary>特殊积分规则标记  0按订单 1 按菜品数量</summary>
        public int ch_spec_calc { set; get; }
        /// <summary>金额或数量</summary>
        public decimal num_amount { set; get; }
        /// <summary>0:金额 1:数量(次数)</summary>
        public int ch_int_calc { set; get; }




    }

    /// <summary>库存消耗信息</summary>
    public class DishTyoeCalc
    {
        /// <summary>统计类型  3:退菜 4:海鲜 5:点菜 7:成本 8:赠送</summary>
        public string ch_type { set; get; }
        /// <summary>总数量(次数) [退菜才有是负数的 其他类型都是正数]</summary>
        public decimal num_amount { set; get; }
        /// <summary>每隔多少时间计算一次积分(s)</summary>
        public int num_calc { set; get; }
    }

    /// <summary>订单菜品及支付方式</summary>
    public class OrderDishQu
    {
        /// <summary>服务器内部多种支付方式的单号(后台生成的) 现金 POS刷卡 会员卡号 代金券</summary>
        public string ch_payno { set; get; }
        /// <summary>中间表单号编号没什么用处目前只是保持以前的逻辑</summary>
        public string ch_billno { set; get; }
        /// <summary>台位编号用来分表(多个门店一个门店分一个表)</summary>
        public string ch_tableno { set; get; }


    }

    /// <summary>
    /// A minimal pairing of member number and name.
    /// </summary>
    public class MemberModel
    {
        /// <summary>会员编号</summary>
        public string MemberNo { get; set; }
        /// <summary>会员姓名</summary>
        public string MemberName { get; set; }
    }

    /// <summary>
    /// 品牌信息
    /// </summary>
    public class ClientHQConfigModel
    {
        /// <summary>
        /// 品牌编码
        /// </summary>
        public string ZalreNoMerchantCode { get; set; }
        /// <summary>
        /// 店铺编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 门店地址
        /// </summary>
        public string branch_address { get; set; }
        /// <summary>
        /// 电话（座机）
        /// </summary>
        public string tel { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string vch_handtel { get; set; }
        /// <summary>
        /// 子商户
        /// </summary>
        public string sub_mch_id { get; set; }
    }
    /// <summary>
    /// 发现金记录表
    /// </summary>
    public class SendCashRecord
    {
        /// <summary>
        /// 交易流程号
        /// </summary>
        public string tradeid { get; set; }
        /// <summary>
        /// 公众号AppId
        /// </summary>
        public string appid { get; set; }
        /// <summary>
        /// 用户的openid
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 发放金额 单位分
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string memberno { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string membername { get; set; }
        /// <summary>
        /// 会员SXId
        /// </summary>
        public string sxid { get; set; }
        /// <summary>
        /// 微信交易单状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        public DateTime paydate { get; set; }
        /// <summary>
        /// 微信返回错误信息
        /// </summary>
        public string errmsg { get; set; }
        /// <summary>
        /// 微信单号
        /// </summary>
        public string payno { get; set; }
        /// <summary>
        /// 1 红包 2 现金
        /// </summary>
        public string sendtype { get; set; }
    }

    /// <summary>
    /// Points per yuan and a spending threshold. For example, with num_point = 2 and num_amt = 50,
    /// a 50-yuan bill would qualify for 100 points.
    /// </summary>
    public class t_m_type_point_change
    {
        /// <summary>每1元可获得多少积分</summary>
        public decimal num_point { set; get; }

        /// <summary>消费满多少金额</summary>
        public decimal num_amt { set; get; }

    }

    /// <summary>配置菜</summary>
    public class m_drink
    {
        /// <summary>
        /// Every field is a string, including the quantity and date, so any checks need parsing
        /// first.
        /// </summary>
        public string dishname { get; set; }
        public string num_num { get; set; }
        public string dt_validdate { get; set; }
        public string memo { get; set; }
        public string person_name { get; set; }
        public string vch_tel { get; set; }
    }


    /// <summary>
    /// All times here are strings in the sample formats shown. Only OperDate is a typed DateTime.
    /// </summary>
    public class ReserveTableInfo
    {
        /// <summary>
        /// 餐桌名称
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 店铺编码：保存订单关联店铺表里面的ShopId
        /// </summary>		
        public string ShopId { get; set; }
        /// <summary>
        /// 餐厅编码
        /// </summary>		
        public string BranchNo { get; set; }
        /// <summary>
        /// 预定表号:主键（丢失时根据时间+餐厅编码+桌号查询,需处理多个桌号的情况。）
        /// </summary>		
        public string ReserveId { get; set; }
        /// <summary>
        /// 餐位预定时间:2010-2-22 11:35:00
        /// </summary>		
        public string ReserveDateTime { get; set; }
        /// <summary>
        /// 就餐时段:S1,S2,S3,S4,S5
        /// </summary>		
        public string ShiBie { get; set; }
        /// <summary>
        /// 预约到店时间:2010-12-02 16:38:02
        /// </summary>		
        public string ReserveTime { get; set; }
        /// <summary>
        /// 餐位类别编码:1003
        /// </summary>		
        public string TableType { get; set; }
        /// <summary>
        /// 预约人数:1,2,3,4,5,6...
        /// </summary>		
        public string ReserveNumber { get; set; }
        /// <summary>
        /// 微信昵称
        /// </summary>		
        public string NickName { get; set; }
        /// <summary>
        /// 预定人姓名
        /// </summary>		
        public string ReserveName { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>		
        public string ReservePhone { get; set; }
        /// <summary>
        /// 备注:有儿童
        /// </summary>		
        public string Remarks { get; set; }
        /// <summary>
        /// 预订单状态:-1：未支付订金，0：预定中，1：已受理",2：已开单 3：取消预约
        /// </summary>		
        public int ReserveState { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>		
        public string JalviNoId { get; set; }

        /// <summary>
        /// 操作时间:2015-11-02 15:42:33
        /// </summary>		
        public DateTime OperDate { get; set; }
    }
    /// <summary>
    /// 套餐详细
    /// </summary>
    public class MPlusType
    {
        /// <summary>
        /// 套餐类型
        /// </summary>
        public string plus_id { set; get; }

        /// <summary>
        /// 套餐名称
        /// </summary>
        public string plus_name { set; get; }

        /// <summary>
        /// 套餐描述
        /// </summary>
        public string plus_desc
        {
            // The property body is split across lines, but it is still an ordinary auto-property.
            set; get;
        }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal price
        {
            set; get;
        }

        /// <summary>
        /// 优惠价
        /// </summary>
        public decimal conprice { set; get; }

        /// <summary>
        /// 状态 0 有效   1 无效
        /// </summary>
        public string stop
        {
            set; get;
        }
        /// <summary>
        /// 图片
        /// </summary>
        public List<t_mplustypeinfo> typeinfos { set; get; }= new List<t_mplustypeinfo>();
        /// <summary>
        /// 属性
        /// </summary>
        public List<t_mplustypeinfo> typeinfo2s { set; get; } = new List<t_mplustypeinfo>();
    }


    /// <summary>
    /// 套餐详细信息
    /// </summary>
    public class t_mplustypeinfo
    {
        public int id { set; get; }
        public string shopid { set; get; }
        public string plus_id { set; get; }
        public string url
        {
            set; get;
        }
        public int isdefault
        {
            set; get;
        }
        public int type
        {
            set; get;
        }
    }
    /// <summary>
    /// 定点配送活动二维码对照表
    /// </summary>
    public class t_wm_fixed_address_qrcode
    {
        public int id
        {
            set; get;
        }
        public string shopid
        {
            set; get;
        }
        public string branchno
        {
            set; get;
        }
        public string code
        {
            set; get;
        }
        public string address
        {
            set; get;
        }
        public string shortname
        {
            set; get;
        }
        /// <summary>
        /// Plain bools, so a missing JSON value reads as false, meaning not audited and not
        /// stopped.
        /// </summary>
        public bool audit
        {
            set; get;
        }
        public bool stopflag
        {
            set; get;
        }
    }
    /// <summary>
    /// 会员等级类型
    /// </summary>
    public class VipTypeInfo
    {
        /// <summary>
        /// 会员等级描述
        /// </summary>
        public string vch_typename { set; get; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public string ch_typeno { set; get; }
        /// <summary>
        /// 会员等级图标
        /// </summary>
        public string imgurl { set; get; }
    }

    /// <summary>
    /// issuccess is a string, not a bool, so callers compare text values.
    /// </summary>
    public class OrderFinishResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public string issuccess { set; get; }
        /// <summary>
        /// 返回的提示信息
        /// </summary>
        public string ret_message { set; get; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branchno { set; get; }
        /// <summary>
        /// 账单号
        /// </summary>
        public string billno { set; get; }
        /// <summary>
        /// 台位编号
        /// </summary>
        public string tableno { set; get; }
        /// <summary>
        /// 支付单号
        /// </summary>
        public string payno { set; get; }
        /// <summary>
        /// 在线支付单号
        /// </summary>
        public string onlinepayno { set; get; }
    }

    /// <summary>排号配置信息</summary>
    public class PaiHaoQuery
    {
        /// <summary>排号类型名</summary>
        public string typename { set; get; }
        /// <summary>排号类型编号</summary>
        public string typeno { set; get; }
        /// <summary>支持的人数</summary>
        public string int_person1 { set; get; }

        /// <summary>
        /// This field has no comment. It sits beside int_person1, and the pair is taken to bound
        /// the party size.
        /// </summary>
        public string int_person2 { set; get; }
        /// <summary>最大号码</summary>
        public string int_numerber_max { set; get; }
        /// <summary>当前叫到的号码</summary>
        public string int_numerber_call { set; get; }
        /// <summary>是否需要推送  1：推送 0：不推送</summary>
        public string is_send { set; get; }
        /// <summary>返回提示信息</summary>
        public string msg { set; get; }
    }
 
    /// <summary>年卡可以只用同级别或低级别的</summary>
    public class Privilege
    {
        /// <summary>原会员编号</summary>
        public string memberno { set; get; }

        /// <summary>旧级别</summary>
        public string typeno_cur { set; get; }
        /// <summary>旧级别名字</summary>
        public string typename { set; get; }
        /// <summary>折扣：当前折扣</summary>
        public decimal vip_discount { set; get; }
        /// <summary>渠道标识描述</summary>
        public string vip_name { set; get; }

        /// <summary>方案 新级别</summary>
        public string typeno_new { set; get; }
        /// <summary>方案 新级别名字</summary>
        public string typename_new { set; get; }

        /// <summary>案折优惠方式 M金额直升 D固定折扣 A全免 B进位整免 C位免 P百分比折扣 黄金卡：D</summary>
        public string m_level_project { set; get; }

        /// <summary>黄金卡：9.5 这里是整数没有后面小数</summary>
        public decimal num_level_value { set; get; }

        /// <summary>方案有效期：2019/3/16 10:57:08</summary>
        public string dt_limit { set; get; }
    }


    /// <summary>
    /// 微信订单简报
    /// </summary>
    public class MidOrderDish
    {
        /// <summary>
        /// Most numeric fields here are nullable, so a missing value comes through as null rather
        /// than 0. Nulls must be handled when summing.
        /// </summary>
        public int Id { get; set; }
        public string branchno { get; set; }
        public string card_id { get; set; }
        public Nullable<decimal> card_remain { get; set; }
        public string deliverdate { get; set; }
        public string dishinfo { get; set; }
        public string isdownload { get; set; }
        public string memo { get; set; }
        public string openid { get; set; }
        public Nullable<System.DateTime> operdate { get; set; }
        public string orderdish_name_list { get; set; }
        public string orderdish_openid_list { get; set; }
        public string orderno { get; set; }
        public string payflag { get; set; }
        public string paymode { get; set; }
        public Nullable<int> personnum { get; set; }
        public string shopid { get; set; }
        public string state { get; set; }
        public string tableno { get; set; }
        public string tableorderno { get; set; }
        public Nullable<decimal> total_cost { get; set; }
        public string upflag { get; set; }
        public string waiterno { get; set; }
        public string wxpayno { get; set; }
        public string billno { get; set; }
        /// <summary>
        /// paid is a bool and payflag is a string. Nothing here keeps the two consistent.
        /// </summary>
        public bool paid { get; set; }
        public string outtradeno { get; set; }
        public string online_payno { get; set; }
        public string ch_getfoodno { get; set; }
        /// <summary>
        /// Non-nullable, unlike card_remain, so a missing value reads as 0.
        /// </summary>
        public decimal num_point_remain { get; set; }
    }

    /// <summary>
    /// 微信订单信息（微信已落地）
    /// </summary>
    public class MidOrderDish2Wx: MidOrderDish
    {
        /// <summary>
        /// This is a public field, not a property. Json.NET still serializes it, but it is never
        /// initialised, so it stays null until the sender fills it.
        /// </summary>
        public List<MidOrderDishDetail2Wx> details;
    }

    /// <summary>
    /// 微信订单详情信息（微信已落地）
    /// </summary>
    public class MidOrderDishDetail2Wx: MidOrderDishDetail
    {
        //已优惠实际售价
        public decimal finallyprice { get; set; }
    }


    /// <summary> 订单简报 </summary>
    public class MidOrderDishDetail
    {
        public int Id { get; set; }
        public string billno { get; set; }
        public Nullable<decimal> add_suit { get; set; }
        public string branch_no { get; set; }
        public string suitflag { get; set; }
        public string item_name { get; set; }
        public string item_spec { get; set; }
        public string item_unit { get; set; }
        public string itemid { get; set; }
        public string itemno { get; set; }
        public string openid { get; set; }
        public Nullable<System.DateTime> operdate { get; set; }
        public string orderno { get; set; }
        public Nullable<decimal> ordernum { get; set; }
        public Nullable<decimal> saleprice { get; set; }
        public Nullable<decimal> saleprice_org { get; set; }
        public string shopid { get; set; }
        public string special { get; set; }
        public string suitno { get; set; }
        public string type { get; set; }
        public string vch_dish_memo { get; set; }
        public string message { get; set; }
        public string half { get; set; }
        public string behaviors { get; set; }

        //折扣金额（负数）
        public decimal num_disamt { get; set; }
        /// <summary>
        /// The int_discount field carries no comment. ReturnOrderDetailInfo types its int_discount
        /// as decimal.
        /// </summary>
        public int int_discount { get; set; }
        public string ch_type { get; set; }

        //实付金额
        public decimal num_amt { get; set; }
    }


    #region 官微构建订单模型(构建3套模型)

    /// <summary>
    /// 构建订单信息（只存储全部单据的会员信息）
    /// </summary>
    public class RecipientInfo
    {
        /// <summary>
        /// 公众号Appid
        /// </summary>
        public string AppId { get; set; }

        /// <summary>
        /// 公众号OpenId
        /// </summary>
        public string OpenId { get; set; }

        /// <summary>
        /// 会员SxId
        /// </summary>
        public string SxId { get; set; }
    }


    /// <summary>
    /// 构建订单信息（模式：WX/OL点餐主订单和附加单据使用的全部内容）
    /// </summary>
    public class ReturnPayOrder
    {
        public ReturnPayOrder()
        {
            // Details is created here, so a freshly built order has an empty list rather than
            // null. Json.NET can still set it to null when the input holds "Details": null.
            Details = new List<ReturnOrderDetailInfo>();
        }
        public string memo { get; set; }
        public string orderno { get; set; }
        /// <summary>
        /// personnum is a plain int here, while MidOrderDish allows null.
        /// </summary>
        public int personnum { get; set; }
        public string shopid { get; set; }
        public string branchno { get; set; }
        public string openid { get; set; }
        public string wx_sub_openid { get; set; }
        public decimal total_cost { get; set; }
        public DateTime operdate { get; set; }
        public string tableno { get; set; }
        public string payflag { get; set; }
        public string paymode { get; set; }
        public string card_id { get; set; }
        /// <summary>
        /// Unlike MidOrderDish, these balances are non-nullable, so a missing value reads as 0.
        /// </summary>
        public decimal card_remain { get; set; }
        public decimal card_realremain { get; set; }
        public string on_linepayno { get; set; }
        public string billno { get; set; }
        public string payno { get; set; }
        public decimal num_point_remain { get; set; }

        /// <summary>
        /// The order lines for this order. An order can be built with no lines at all, so callers
        /// should not assume Details[0] exists.
        /// </summary>
        public List<ReturnOrderDetailInfo> Details { get; set; }        // 订单明细


        public string ticketno { get; set; }                    // 消费券号
        /// <summary>
        /// The voucher value is kept beside ticketno. Nothing here checks it against total_cost.
        /// </summary>
        public decimal ticketamt { get; set; }                  // 券抵现金额
        /// <summary>
        /// 会员地址编号
        /// </summary>
        public int address_id { get; set; }
        /// <summary>
        /// 送餐时间
        /// </summary>
        public string dt_deliver { set; get; }


        /// <summary>
        /// Stays null unless an address is supplied.
        /// </summary>
        public OrderAddRess orderAddRess { get; set; }

        //以下是与单据一样的扩展属性
        public decimal mlje { get; set; }            //满意金额
        public decimal num_buyprice { get; set; }       //券售价
        public string sk { get; set; }           //唯一主键

        //优惠抵现券信息
        public string intducid { get; set; }           //优惠抵现券信息
        /// <summary>
        /// Cash value and point cost of the discount voucher named by intducid.
        /// </summary>
        public decimal intducamt { get; set; }
        public decimal intducpoint { get; set; }
        /// <summary>
        /// 0:正餐 1点评
        /// </summary>
        public int intductype { get; set; }
        /// <summary>
        /// Number of discount vouchers used.
        /// </summary>
        public int intducnum { get; set; }

        //Wxapp_branch表的属性
        public string wxapp_appid { get; set; }

        /// <summary>
        /// 订单归属openid
        /// </summary>
        public string wxapp_openid { get; set; }
    }
    /// <summary>
    /// 构建菜品信息
    /// </summary>
    public class ReturnOrderDetailInfo
    {
        /// <summary>
        /// 美团团购券码
        /// </summary>
        public string meituancode { get; set; }
        /// <summary>
        /// 是否校验成功
        /// </summary>
        public string issuccess { get; set; }
        /// <summary>
        /// 返回的提示信息
        /// </summary>
        public string ret_message { get; set; }
        public string ch_billno { get; set; }
        public string ch_tableno { get; set; }
        public string ch_dishno { get; set; }
        public string ch_dishname { get; set; }
        public string ch_seriesno { get; set; }
        public string vch_seriesname { get; set; }
        public string vch_spec { get; set; }
        public string ch_typeno { get; set; }
        public string vch_typename { get; set; }
        public decimal num_num { get; set; }
        public decimal num_price { get; set; }
        public decimal num_price_add { get; set; }
        /// <summary>
        /// Decimal here but an int in MidOrderDishDetail, so a conversion is needed when copying.
        /// </summary>
        public decimal int_discount { get; set; }
        public decimal num_amt { get; set; }
        public decimal num_amt_org { get; set; }
        public string dishmemo { get; set; }
        public int int_person { get; set; }
        public string vch_billmemo { get; set; }
        public string ch_type { get; set; }
        public string kd_date { get; set; }
        public decimal present_amt { get; set; }
        public int int_id { get; set; }
        public int int_flowid_tmp { get; set; }
        public string ch_consult { get; set; }
        public string disfav { get; set; }
        public bool iscanusedishticket { get; set; }
        /// <summary>
        /// Stays null unless a dish ticket applies. It sits beside iscanusedishticket.
        /// </summary>
        public DishFavTicket dishfavticket { get; set; }
        /// <summary>
        /// 构建者的主要信息
        /// </summary>
        public string payno { get; set; }

        /// <summary>
        /// 必点菜
        /// </summary>
        public bool dish_must { set; get; }
        /// <summary>
        /// 单品抵扣金额
        /// </summary>
        public string ticket_amt { set; get; }
        /// <summary>
        /// 判断菜是否为套餐主菜
        /// </summary>
        public string ch_suitflag { set; get; }
        /// <summary>
        /// 存储单品券信息
        /// </summary>
        public string dytickets { get; set; }

        /// <summary>
        /// Stays null unless the details are supplied.
        /// </summary>
        public DishDetals details { set; get; }
    }
    /// <summary>
    /// 菜品详细信息
    /// </summary>
    public class DishDetals
    {
        /// <summary>
        /// 菜品耗材
        /// </summary>
        public List<Behavior> behaviors { set; get; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal count { set; get; }
        /// <summary>
        /// 规格
        /// </summary>
        public string spec { set; get; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal oprice { set; get; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal price { set; get; }
        /// <summary>
        /// 加价
        /// </summary>
        public decimal priceadd { set; get; }
        /// <summary>
        /// 会员价
        /// </summary>
        public decimal mprice { set; get; }
        /// <summary>
        /// These two fields have no comment.
        /// </summary>
        public decimal salenum { set; get; }
        public decimal plus_price { set; get; }
    }
    /// <summary>
    /// 菜品耗材信息
    /// </summary>
    public class Behavior
    {
        /// <summary>
        /// A behavior line with a unit price and an int count.
        /// </summary>
        public string id { set; get; }
        public string ch_type { set; get; }
        public string name { set; get; }
        public decimal price { set; get; }
        public string qtyflag { set; get; }
        public int count { set; get; }
    }


    /// <summary>
    /// 保存地址信息
    /// </summary>
    public class OrderAddRess
    {
        /// <summary>
        /// 会员地址
        /// </summary>
        public int Id { set; get; }

        /// <summary>
        /// 是否为默认地址
        /// </summary>
        public int IsDefault { set; get; }

        /// <summary>
        /// 取餐方式   1 外带打包   2 预约来取   3 外送上门
        /// </summary>
        public int Type { set; get; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string Name { set; get; }

        /// <summary>
        /// 收货电话
        /// </summary>
        public string Mobile { set; get; }

        /// <summary>
        /// 收货地址
        /// </summary>
        public string AddRess { set; get; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string JalviNoId { set; get; }

        /// <summary>
        /// 送餐时间
        /// </summary>
        public string deliveryTime { set; get; }

        /// <summary>
        /// 楼号
        /// </summary>
        public string addressNumbers { set; get; }

        /// <summary>
        /// 区号
        /// </summary>
        public string addressLocation { set; get; }
    }

    #endregion
    /// <summary>
    /// Socket中间件服务地址
    /// </summary>
    public class SocketServer
    {
        /// <summary>
        /// Socket服务IP
        /// </summary>
        public string Ip { set; get; }
        /// <summary>
        /// Socket服务端口
        /// </summary>
        public int port { set; get; }

    }

    /// <summary>
    /// 台位信息
    /// </summary>
    public class TableState
    {
        /// <summary>
        /// 是否开台
        /// </summary>
        public bool IsOpen { set; get; }
        /// <summary>
        /// 当前账单号
        /// </summary>
        public string billno { set; get; }
        /// <summary>
        /// 当前桌位现点人数
        /// </summary>
        public int PersonNum { set; get; }
        /// <summary>
        /// 收银必点茶位菜的费用
        /// </summary>
        public List<TeaFee> TeaFee { set; get; }
    }
    /// <summary>
    /// 茶位菜菜品
    /// </summary>
    public class TeaFee
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public String ch_dishno { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public String dishname { get; set; }
        /// <summary>
        /// 茶位菜类型[2：综合茶位菜 3：手工茶位菜 4：成人 5：儿童 6：特价菜茶位菜 7：非特价菜茶位菜  8：成人特价茶位菜  9：成人非特价茶位菜]
        /// </summary>
        public String teefeetype { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public String dish_spec { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal num_price { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public String dish_unit { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public String dish_unitname { get; set; }

        /// <summary>
        /// 菜类编号
        /// </summary>
        public String dishtypeno { get; set; }
        /// <summary>
        /// 菜类名称
        /// </summary>
        public String dishtypename { get; set; }
    }
    #region 消费券

    /// <summary>
    /// Dates here are typed DateTime, so a missing value reads as DateTime.MinValue. DishFavTicket
    /// keeps the same dates as strings.
    /// </summary>
    public class Ticket
    {

        /// <summary>
        /// 券类编号"消费券类型表"
        /// </summary>
        public string ch_ticketno { set; get; }
        /// <summary>
        /// 消费券名称
        /// </summary>
        public string vch_ticketname { set; get; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vch_memberno { set; get; }
        /// <summary>
        /// 购买价
        /// </summary>
        public Decimal num_buyprice { set; get; }
        /// <summary>
        /// 张数
        /// </summary>
        public Decimal num_ticket { set; get; }
        /// <summary>
        /// 总金额
        /// </summary>
        public Decimal num_amt { set; get; }
        /// <summary>
        /// 有效开始时间
        /// </summary>
        public DateTime dt_stime { set; get; }
        /// <summary>
        /// 有效结束时间
        /// </summary>
        public DateTime dt_etime { set; get; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime dt_begin { set; get; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime dt_end { set; get; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string ch_payno { set; get; }
        /// <summary>
        /// 成本
        /// </summary>
        public Decimal num_cost { set; get; }
        /// <summary>
        /// 门店
        /// </summary>
        public string ch_branchno { set; get; }
        /// <summary>
        /// 是否启用状态
        /// </summary>
        public string ch_flag { set; get; }
        /// <summary>
        /// 票券类型
        /// </summary>
        public string ch_type { set; get; }
        /// <summary>
        /// 使用说明
        /// </summary>
        public string vch_explain { set; get; }
        /// <summary>
        /// 使用门店
        /// </summary>
        public string vch_branchs { set; get; }
        /// <summary>
        /// 使用菜
        /// </summary>
        public string dish_list { set; get; }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string sk { set; get; }
    }

    /// <summary>
    /// 支付菜品免单
    /// </summary>
    public class DishFavTicket
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vch_memberno { set; get; }

        /// <summary>
        /// 优惠编号
        /// </summary>
        public string ch_dishfavno { set; get; }

        /// <summary>
        /// 优惠名称
        /// </summary>
        public string vch_ticketname { set; get; }

        /// <summary>
        /// The field name is tickey_type, and Json.NET matches this exact name.
        /// </summary>
        public string tickey_type { set; get; }
        public string ch_dishno { set; get; }

        public string vch_spec { set; get; }

        public decimal num_ticket { set; get; }

        public decimal num_amt { set; get; }
        /// <summary>
        /// The dates are strings here, unlike Ticket, so they must be parsed before comparing.
        /// </summary>
        public string dt_begin { set; get; }
        public string dt_end { set; get; }
        public string ch_payno { set; get; }
        public string ch_branchno { set; get; }
        public string ch_flag { set; get; }

        public string ch_type { set; get; }

        /// <summary>
        /// dt_stime and dt_etime are the usable period, by analogy with TicketAll.
        /// </summary>
        public string dt_stime { set; get; }
        public string dt_etime { set; get; }
        /// <summary>
        /// int_id is an int, while DisTicket keeps int_id as a string.
        /// </summary>
        public int int_id { set; get; }
        public decimal num_buyprice { set; get; }
        public string vch_explain { set; get; }
        public string vch_branchs { set; get; }
        public string dish_list { set; get; }
        public string sk { set; get; }

        /// <summary>
        /// 菜品优惠规则
        /// </summary>
        public List<DishSpec> DishSpecs { set; get; }
    }
    /// <summary>
    /// 优惠菜品规则
    /// </summary>
    public class DishSpec
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public String ch_dishno { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public String vch_spec { get; set; }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public String sk { get; set; }
    }


    /// <summary>
    /// 菜品优惠查询（A）
    /// </summary>
    public class DishFavTicketCheck
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string memberno { set; get; }

        /// <summary>
        /// 优惠编号
        /// </summary>
        public string ch_dishfavno { set; get; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string dishno { set; get; }

        /// <summary>
        /// 菜品规格
        /// </summary>    
        public string vch_spec { set; get; }

        /// <summary>
        /// 菜品优惠ID
        /// </summary>
        public int al_dishfavid { set; get; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string vch_branchno { set; get; }

    }

    /// <summary>
    /// 放弃优惠下单（A）
    /// </summary>
    public class OrderDishDishFav
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string memberno { set; get; }

        /// <summary>
        /// 账单单据号
        /// </summary>
        public string billno { set; get; }
        /// <summary>
        /// 台位编号
        /// </summary>
        public string tableno { set; get; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public int int_id { set; get; }

        /// <summary>
        /// 优惠方式
        /// </summary>
        public string fav_type { set; get; }

        /// <summary>
        /// 优惠面额
        /// </summary>
        public decimal ticket_amt { set; get; }

        /// <summary>
        /// The discount number that identifies which discount is being given up.
        /// </summary>
        public string ch_dishfavno { set; get; }

        /// <summary>
        /// 优惠ID
        /// </summary>
        public int int_id_fav { set; get; }
        /// <summary>
        /// 成本
        /// </summary>
        public decimal num_buyprice { set; get; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string membername { set; get; }
        /// <summary>
        /// Member type number and name, plus the member's phone.
        /// </summary>
        public string vch_typeno { set; get; }
        public string vch_typename { set; get; }
        public string vch_tel { set; get; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string branchno { get; set; }
    }

    /// <summary>
    /// 菜品免罚核销接口
    /// </summary>
    public class CheckOutDishFavTicket
    {
        /// <summary>
        /// 账单单号
        /// </summary>
        public string payno { set; get; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string memberno { set; get; }
        /// <summary>
        /// 优惠单号
        /// </summary>
        public string ch_dishfavno { set; get; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string ch_branchno { set; get; }
        /// <summary>
        /// 促销方案ID
        /// </summary>
        public int al_flowid { set; get; }
        /// <summary>
        /// 菜品优惠主键
        /// </summary>
        public int al_dishfavid { set; get; }

    }



    /// <summary>
    /// 发券
    /// </summary>
    public class TicketAll
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vch_memberno { set; get; }
        /// <summary>
        /// 优惠编号
        /// </summary>
        public string ch_dishfavno { set; get; }
        /// <summary>
        /// 优惠名称
        /// </summary>
        public string vch_ticketname { set; get; }
        /// <summary>
        /// 优惠类型
        /// </summary>
        public string tickey_type { set; get; }
        /// <summary>
        /// 菜编号
        /// </summary>
        public string ch_dishno { set; get; }
        /// <summary>
        /// 菜规格
        /// </summary>
        public string vch_spec { set; get; }

        /// <summary>
        /// 最大发放量
        /// </summary>
        public decimal num_amt { set; get; }
        /// <summary>
        /// 发放起始时间
        /// </summary>
        public DateTime dt_begin { set; get; }

        /// <summary>
        /// 发放终止时间
        /// </summary>
        public DateTime dt_end { set; get; }

        /// <summary>
        /// 流水单号
        /// </summary>
        public string ch_payno { set; get; }

        /// <summary>
        /// 发放门店编号
        /// </summary>
        public string ch_branchno { set; get; }

        /// <summary>
        /// 发放状态 发行中0 已发反畅2已结束1
        /// </summary>
        public string ch_flag { set; get; }

        /// <summary>
        /// 逢赠活动时，参与形式，免单、特价、比例、固定折扣
        /// </summary>
        public string ch_type { set; get; }

        /// <summary>
        /// 使用期限开始时间
        /// </summary>
        public DateTime dt_stime { set; get; }
        /// <summary>
        /// 使用期限结束时间
        /// </summary>
        public DateTime dt_etime { set; get; }


        /// <summary>
        /// 描述
        /// </summary>
        public string vch_describe { set; get; }

        /// <summary>
        /// 起源
        /// </summary>
        public string ch_origin { set; get; }

        /// <summary>
        /// 逢赠编号ID
        /// </summary>
        public int int_id { set; get; }
        /// <summary>
        /// 发放成本
        /// </summary>
        public decimal num_buyprice { set; get; }

        /// <summary>
        /// 说明
        /// </summary>
        public string vch_explain { set; get; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string vch_branchs { set; get; }

        /// <summary>
        /// 可用菜品
        /// </summary>
        public string dish_list { set; get; }

        //使用时限0：年1:季2：月3：日4：时5：小时-1按实际日期时间
        public string ch_state { set; get; }


        //使用时限数量
        public string useorlimitdate { get; set; }
    }

    /// <summary>
    /// Every field is a string, int_id included.
    /// </summary>
    public class DisTicket
    {
        public string memberno { get; set; }
        public string dishfavno { get; set; }
        public string int_id { get; set; }
        public string payno { get; set; }
        public string branchno { get; set; }
    }


    /// <summary>
    /// 消费券类型
    /// </summary>
    public class TicketTypeSetting
    {
        /// <summary>
        /// 优惠券类型ID
        /// </summary>
        public string typeno { get; set; }

        /// <summary>
        /// 优惠券类型名称
        /// </summary>
        public string typename { get; set; }

        /// <summary>
        /// 0表示菜折券 1表示菜免券 
        /// </summary>
        public bool Default { get; set; }

        /// <summary>
        /// 是否启用 true启用 false未用
        /// </summary>
        public bool Value { get; set; }

        #region shopid
        /// <summary>
        /// 品牌编号
        /// </summary>
        public string shopid { get; set; }
        #endregion
        /// <summary>
        /// 分类类型 2：菜折券 1：菜免券 3：代金券
        /// </summary>
        public int category { get; set; }
    }

    #endregion


    #region 万彩通配置参数管理

    /// <summary>
    /// Holds account credentials as plain strings.
    /// </summary>
    public class WctConfig
    {
         

        public string ShopId { get; set; }
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string PhoneNo { get; set; }
        /// <summary>
        /// A null value means no end time was given.
        /// </summary>
        public DateTime? EndTime { get; set; }
        /// <summary>
        /// A plain int state with no defined codes shown.
        /// </summary>
        public int AuthState { get; set; }
    }

    #endregion
}
