/*
 * Holds one store's record: identity, area and type codes, franchise and credit figures,
 * payment-channel IDs, payment-code and cloud-printer settings, and names joined in from related
 * tables. Most members are plain properties set by a caller or serializer. The rest are read-only
 * values worked out from stored fields on each read: flags shown as 是/否 or labelled text, empty
 * flags shown as "N", and balances such as CurAmount = DepositAmount - HangIn and UseableAmount =
 * LimitAmount + CurAmount (1000 limit, 300 deposit, 500 hang-in give -200 and 800). Three flat WCT
 * classes follow for branch settings, a reply envelope and a registration record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Processing;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 门店信息
    /// </summary>	
    [Serializable]
    public class BranchInfoModel : BaseViewModel
    {
        /// <summary>
        /// Seeds four fields so a new instance carries a franchise account number, a business mode
        /// and both WeChat pay IDs before anything else is assigned; later assignments simply
        /// overwrite these defaults.
        /// </summary>
        public BranchInfoModel()
        {
            // Stored as the string "00" rather than a number, so the leading zero is kept.
            VipIndependentFranchiseesNo = "00";
            this.SaleType = "0";
            this.WxPayAPPID = "YOUR_WX_APP_ID";
            this.WxPayMCHID = "YOUR_WX_MCH_ID";
        }

        #region Model

        /// <summary>
        /// 系列号
        /// </summary>		
        public virtual string seriesNO { get; set; }
        /// <summary>
        /// 是否分摊优惠金额
        /// </summary>		
        public virtual string isDiscountShare { get; set; }
        /// <summary>
        /// 配送中心号
        /// </summary>		
        public virtual string DcNo { get; set; }
        /// <summary>
        /// 品牌分类
        /// </summary>		
        public virtual string BrandNo { get; set; }
        /// <summary>
        /// 是否开通电e宝
        /// </summary>		
        public virtual string tax { get; set; }
        /// <summary>
        /// 配送中心名称
        /// </summary>		
        public virtual string DcName { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>		
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 公司名
        /// </summary>		
        public virtual string Company { get; set; }

        /// <summary>
        /// 微信商户门店编号
        /// </summary>		
        public virtual string WxDeliveryShopId { get; set; }
        /// <summary>
        /// 物业联系人
        /// </summary>		
        public virtual string Principal { get; set; }
        /// <summary>
        /// 物业电话
        /// </summary>		
        public virtual string Tel { get; set; }
        /// <summary>
        /// 移动电话
        /// </summary>		
        public virtual string HandTel { get; set; }
        /// <summary>
        /// 物业公司地址
        /// </summary>		
        public virtual string Address { get; set; }
        /// <summary>
        /// 大区
        /// </summary>		
        public virtual string AreaNo { get; set; }
        /// <summary>
        /// 小区
        /// </summary>		
        public virtual string AreaTypeNo { get; set; }
        /// <summary>
        /// 分门店标志
        /// </summary>		
        public virtual string RegFlag { get; set; }
        /// <summary>
        /// 门店类型
        /// </summary>		
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// 门店价格标准
        /// </summary>		
        public virtual string PriceId { get; set; }
        /// <summary>
        /// 门店面积
        /// </summary>		
        public virtual decimal Acreage { get; set; }
        /// <summary>
        /// 拥有包间数
        /// </summary>		
        public virtual int TableNum { get; set; }
        /// <summary>
        /// 最大可容纳客流
        /// </summary>		
        public virtual int SeatNum { get; set; }
        /// <summary>
        /// E-mail
        /// </summary>		
        public virtual string Email { get; set; }
        /// <summary>
        /// 门店状态
        /// </summary>		
        public virtual string StopFlag { get; set; }

        /// <summary>
        /// android平板类别
        /// </summary>		
        public virtual string IsAndroid { get; set; }
        /// <summary>
        /// 是否绑定物业
        /// </summary>		
        public virtual string IsBranchBind { get; set; }
        /// <summary>
        /// 自动备库
        /// </summary>		
        public virtual string AutoStock { get; set; }
        /// <summary>
        /// 是否开启差异加成
        /// </summary>		
        public string _isMark;

        /// <summary>
        /// IsMark reads through the public _isMark field and reports "N" whenever that field is
        /// null or empty, so callers of the property always see a flag; assigning "" stores an
        /// empty string that still reads back as "N".
        /// </summary>
        public virtual string IsMark
        {
            get { return string.IsNullOrEmpty(_isMark) ? "N" : _isMark; }
            set { _isMark = value; }
        }
        /// <summary>
        /// 差异加成率
        /// </summary>		
        public virtual int MarkAddRate { get; set; }
        /// <summary>
        /// 是否内部授信
        /// </summary>		
        public string _isCredit;

        /// <summary>
        /// Same rule as IsMark: a null or empty _isCredit reads as "N". Code that reads the public
        /// _isCredit field directly bypasses this default and can see null.
        /// </summary>
        public virtual string IsCredit
        {
            get { return string.IsNullOrEmpty(_isCredit) ? "N" : _isCredit; }
            set { _isCredit = value; }
        }

        /// <summary>
        /// 剩余额度
        /// </summary>		
        public virtual decimal SurplusCredit { get; set; }
        /// <summary>
        /// 总授信额
        /// </summary>		
        public virtual decimal Overdraft { get; set; }
        /// <summary>
        /// 已用授信额
        /// </summary>		
        public virtual decimal UseOverdraft { get; set; }
        /// <summary>
        /// 是否自动生成流水
        /// </summary>		
        public string _isCreateFlow;

        /// <summary>
        /// A null or empty _isCreateFlow reads as "N", so an unset record behaves as if the flag
        /// were off.
        /// </summary>
        public virtual string IsCreateFlow
        {
            get { return string.IsNullOrEmpty(_isCreateFlow) ? "N" : _isCreateFlow; }
            set { _isCreateFlow = value; }
        }

        /// <summary>
		/// 是否是独立加盟门店 
        /// </summary>		
        public string _isFranchisees;

        /// <summary>
        /// A null or empty _isFranchisees reads as "N"; any other stored value, including
        /// lower-case text, is returned unchanged.
        /// </summary>
        public virtual string IsFranchisees
        {
            get { return string.IsNullOrEmpty(_isFranchisees) ? "N" : _isFranchisees; }
            set { _isFranchisees = value; }
        }

        /// <summary>
        /// Unlike the other flag fields this backing field is private, so the "N" default for empty
        /// values cannot be bypassed from outside.
        /// </summary>
        private string _member_charge_use_zb_zalreno_shopid;
        public virtual string member_charge_use_zb_zalreno_shopid
        {
            get
            {
                // A null or empty value reads as "N"; the property never returns null.
                return string.IsNullOrEmpty(_member_charge_use_zb_zalreno_shopid) ? "N" : _member_charge_use_zb_zalreno_shopid;
            }
            set { _member_charge_use_zb_zalreno_shopid = value; }
        }

        /// <summary>
        /// 支付宝账号
        /// </summary>
        public string AliPayID { get; set; }
        /// <summary>
        /// 支付宝门店号
        /// </summary>
        public string AliPayStoreID { get; set; }

        /// <summary>
        /// 微信商户号 
        /// </summary>
        public string WxPayID { get; set; }
        /// <summary>
        /// 微信公众号
        /// </summary>
        public string WxPayAPPID { get; set; }

        /// <summary>
        /// 微信支付商户号
        /// </summary>
        public string WxPayMCHID { get; set; }
        /// <summary>
        /// 微博汇对应商户门店编号
        /// </summary>
        public virtual string ZalreNo_ID { get; set; }
        /// <summary>
        /// 微城堂支付商户号
        /// </summary>
        public string WCT_WxPayMCHID { get; set; }
        /// <summary>
        /// 微城堂微博汇对应商户门店编号
        /// </summary>
        public virtual string WCT_ZalreNo_ID { get; set; }

        /// <summary>
        /// 银联云对应商户门店编号
        /// 
        /// </summary>
        public virtual string CloudUnionpayShopid { get; set; }
        /// <summary>
        /// 收购方编号
        /// </summary>		
        public virtual string FranchiseesNo { get; set; }
        /// <summary>
        /// 收购价格
        /// </summary>		
        public virtual decimal Price { get; set; }
        /// <summary>
        /// 品牌加盟费
        /// </summary>		
        public virtual decimal BrandPrice { get; set; }
        /// <summary>
        /// 加盟时间
        /// </summary>		
        public virtual DateTime JoinDate { get; set; }
        /// <summary>
        /// 还款到期提醒时间
        /// </summary>		
        public virtual DateTime DueRemind { get; set; }
        /// <summary>
        /// 加盟商合同到期时提醒时间
        /// </summary>		
        public virtual DateTime Remind { get; set; }
        /// <summary>
        /// 备注
        /// </summary>		
        public virtual string Remark { get; set; }
        /// <summary>
        /// 外卖加盟门店独立账户编号
        /// </summary>		
        public virtual string VipIndependentFranchiseesNo { get; set; }
        /// <summary>
        /// 美食广场收取增值费账户编号
        /// </summary>		
        public virtual string FoodPlazaNo { get; set; }

        /// <summary>
        /// 营业方式
        /// </summary>		
        public virtual string SaleType { get; set; }
        /// <summary>
        /// 是否包挂售 点餐界面是否区分线上订单
        /// 字段暂时复用上面的营业方式SaleType(0直营1加盟，暂时不使用，预设字段界系统直营门店参数暂时不用)
        /// </summary>		
        public virtual string isIncludeOnline { get; set; }

        /// <summary>
        /// 营业方式
        /// </summary>		
        public virtual string SaleTypeDesc { get; set; }
        /// <summary>
        /// 合同编号
        /// </summary>		
        public virtual string ContractNo { get; set; }
        /// <summary>
        /// 月租金
        /// </summary>		
        public virtual decimal RentAmt { get; set; }
        /// <summary>
        /// 最低承包保底金额
        /// </summary>		
        public virtual decimal MinCommissionAmt { get; set; }
        /// <summary>
        /// 是否允许退货
        /// </summary>		
        public virtual string IsNotAllowReturnOrder { get; set; }
        /// <summary>
        /// 美食广场门店借款余额
        /// </summary>		
        public virtual decimal PlazaBranchIncomeDueAmt { get; set; }
        /// <summary>
        /// 美食广场门店借款上次结算日期
        /// </summary>		
        public virtual DateTime? DtUpdateIncomeDueAmt { get; set; }
        /// <summary>
        /// 自动结算月份
        /// </summary>		
        public virtual int IntSettlementMonth { get; set; }

        /// <summary>
        /// 租赁商
        /// </summary>		
        public virtual string LeaseHolder { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>		
        public virtual string Contactor { get; set; }
        /// <summary>
        /// 联系人电话
        /// </summary>		
        public virtual string ContactTel { get; set; }
        /// <summary>
        /// 合同到期
        /// </summary>		
        public virtual DateTime? Expirationdate { get; set; }
        /// <summary>
        /// 打印抬头
        /// </summary>		
        public virtual string PrintTitle { get; set; }

        /// <summary>
        /// 经营方式  直营 加盟
        /// </summary>		
        public virtual string DoBusinessType { get; set; }
        #endregion Model

        #region 扩展字段

        /// <summary>
        /// 类型名称
        /// </summary>
        public virtual string TypeName { get; set; }
        /// <summary>
        /// 大区名
        /// </summary>
        public virtual string Areaname { get; set; }
        /// <summary>
        /// 小区名
        /// </summary>
        public virtual string AreaTypename { get; set; }
        /// <summary>
        /// 公司名
        /// </summary>
        public virtual string BranchName { get; set; }

        /// <summary>
        /// 分门店类型是否
        /// </summary>
        public virtual string RegFlagText
        {
            get
            {
                // Only the exact, case-sensitive "Y" gives 是; null, empty, "y" and every other
                // value give 否.
                if (!string.IsNullOrEmpty(RegFlag) && RegFlag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 自动备库是否
        /// </summary>
        public virtual string AutoStockText
        {
            // Same mapping as RegFlagText: exact "Y" gives 是, anything else including null gives
            // 否.
            get
            {
                if (!string.IsNullOrEmpty(AutoStock) && AutoStock.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// pos机类型
        /// </summary>
        public virtual string IsAndroidText
        {
            // Checks run in order and the first match wins. "X" gives 独立型分店 regardless of RegFlag;
            // "N" gives POS型门店 only when RegFlag is exactly "Y"; "A" gives 移动小店; everything else
            // gives 无. For example, IsAndroid "N" with RegFlag "N" or null falls through to 无.
            get
            {
                if (!string.IsNullOrEmpty(IsAndroid) && IsAndroid.Equals("X"))
                {
                    return "独立型分店";
                }
                else if (!string.IsNullOrEmpty(IsAndroid) && "Y".Equals(RegFlag) && IsAndroid.Equals("N"))
                {
                    return "POS型门店";
                }
                else if (!string.IsNullOrEmpty(IsAndroid) && IsAndroid.Equals("A"))
                {
                    return "移动小店";
                }
                else
                {
                    return "无";
                }
            }
        }

        /// <summary>
        /// 门店是否启用
        /// </summary>
        public virtual string StopFlagText
        {
            get
            {
                // Returns 是 only for an exact "Y"; the text mirrors the raw StopFlag and adds no
                // interpretation of what "Y" means for the store.
                if (!string.IsNullOrEmpty(StopFlag) && StopFlag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 保存财务时声明
        /// </summary>
        public string IsFinance { get; set; }

        /// <summary>
        /// 经营方式
        /// </summary>
        public virtual string BusinessMode { get; set; }
        /// <summary>
        /// 挂账消费
        /// </summary>
        public decimal HangIn { get; set; }
        /// <summary>
        /// 授信额度
        /// </summary>
        public decimal LimitAmount { get; set; }
        /// <summary>
        /// 存款余额
        /// </summary>
        public decimal DepositAmount { get; set; }
        /// <summary>
        /// 当前余额
        /// </summary>
        public decimal CurAmount { get { return DepositAmount - HangIn; } }
        /// <summary>
        /// 可用额度
        /// </summary>
        public decimal UseableAmount { get { return LimitAmount + (DepositAmount - HangIn); } }

        /// <summary>
        /// id and text expose BranchNo and Company under lower-case names as an id/text pair.
        /// Having no setters, they cannot be written by a deserializer and change only when
        /// BranchNo or Company changes.
        /// </summary>
        public string id { get { return BranchNo; } }

        public string text { get { return Company; } }

        /// <summary>
        /// Overdraft minus UseOverdraft, e.g. 5000 - 1200 = 3800; the result goes negative when
        /// usage exceeds the total. It is computed separately from the stored SurplusCredit, so the
        /// two values can disagree.
        /// </summary>
        public virtual decimal SurplusOverdraft { get { return this.Overdraft - this.UseOverdraft; } }
        /// <summary>
        /// Doginfo的编号
        /// </summary>
        public virtual string Dogno { get; set; }
        /// <summary>
        /// Zalrenobranch中的MacroEnable
        /// </summary>
        public virtual string IsOpenMicro { get; set; }
         /// <summary>
        /// Zalrenobranch中的KZYEnable
        /// </summary>
        public virtual string IsOpenKZY { get; set; }

        /// <summary>
        /// May be null; AgentsName treats null the same as an empty list.
        /// </summary>
        public List<BranchAgentModel> Agents { get; set; }


        /// <summary>
        /// Joins each agent's OperName with commas, e.g. agents named A and B give "A,B". A null or
        /// empty Agents gives an empty string, and a null OperName leaves an empty slot between
        /// commas.
        /// </summary>
        public string AgentsName
        {
            get
            {
                if (Agents != null)
                    return String.Join(",", Agents.Select(a => a.OperName));
                return String.Empty;
            }
        }

        /// <summary>
        /// No default and no derived text, so it stays null until assigned.
        /// </summary>
        public virtual string WholesaleFlag
        {
            get;
            set;
        }

        /// <summary>
        /// 限制系列
        /// </summary>
        public virtual string limitSeries { get; set; }
        /// <summary>
        /// 会员分类
        /// </summary>
        public virtual string MemberTypeno { get; set; }

        /// <summary>
        /// 关闭模式
        /// </summary>
        public virtual string payment_code_mode { get; set; }

        /// <summary>
        /// 关闭地址
        /// </summary>
        public virtual string payment_code_web_address { get; set; }

        /// <summary>
        /// 是否开启
        /// </summary>
        public virtual string is_open_payment_code { get; set; }

        //Y：独立收银  N:非独立收银
        public virtual string payment_code_operid { get; set; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public virtual string payment_code_opername { get; set; }

        /// <summary>
        /// 通用二维码地址
        /// </summary>
        public virtual string payment_code_qrcode_url { get; set; }

        /// <summary>
        /// 独立二维码地址
        /// </summary>
        public virtual string payment_code_qrcode_url_private { get; set; }

        /// <summary>
        /// 启用云打印机
        /// </summary>
        public virtual string is_open_cloud_print { get; set; }

        /// <summary>
        /// 云打印机编号
        /// </summary>
        public virtual string cloud_printer_no { get; set; }

        /// <summary>
        /// 云打印机名称
        /// </summary>
        public virtual string cloud_printer_name { get; set; }

        /// <summary>
        /// 小票模板
        /// </summary>
        public virtual string cloud_printer_paper_width { get; set; }
		#endregion
    }

    /// <summary>
    /// Flat record of WCT branch settings. Every field is a string with no default, so an unset
    /// setting is null, and on/off settings such as is_stop_accept_order are held as text rather
    /// than bool.
    /// </summary>
    public class WCTBranchModel
    {
        //门店编号
        public string branch_no { get; set; }
        //门店名称
        public string  branch_name{ get; set; }
        //门店模式
        public string shopmode { get; set; }
        //停止接收订单
        public string is_stop_accept_order { get; set; }
        //打开方式
        public string paymode { get; set; }
        //先付后吃
        public string fastmode { get; set; }
        //免验证码
        public string qucantip { get; set; }
        //检查收银员
        public string  isempcheck { get; set; }
        //二维码
        public string defaut_qrurl { get; set; }
        //三级二维码
        public string defaut_qrurl_sj { get; set; }
        //微城堂域名
        public string wct_url { get; set; } 
        //微城堂设置地址
        public string wct_setting_url { get; set; }
        //微城堂微商城后台地址
        public string wct_wm_setting_url { get; set; }
    }


    //微城堂Web返回格式
    [Serializable]
    public class WebWCTDataModel
    {
        /// <summary>
        /// State carries success as a bool, while Code and Msg are text. Data is a plain string, so
        /// any structured payload arrives as text and must be parsed by whoever reads it.
        /// </summary>
        public bool State { get; set; }
        public string Code { get; set; }
        public string Msg { get; set; }
        public string Data { get; set; }

    }

    /// <summary>
    /// 微城堂接口类
    /// </summary>
    [Serializable]
    public class WCTRegistModel
    {
        /// <summary>
        /// Registration record with no constructor, so the value-type fields start at their
        /// defaults: AuthState and Remember at 0 and IsAuthorizeWx at false.
        /// </summary>
        public string Shopid { get; set; }
        public string AgentID { get; set; }
        public string AgentName { get; set; }
        public int AuthState { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Nullable, so a missing end time stays null instead of DateTime.MinValue; operdate
        /// behaves the same way.
        /// </summary>
        public Nullable<DateTime> EndTime { get; set; }
        public bool IsAuthorizeWx { get; set; }
        public string LockNo { get; set; }
        public string PassWord { get; set; }
        public string PhoneNo { get; set; }
        public string ProductType { get; set; }
        public string ProductTypeName { get; set; }
        public int Remember { get; set; }
        public string Token { get; set; }
        public string UserName { get; set; }
        public Nullable<DateTime> operdate { get; set; }
        public string RefreshToken { get; set; }
    }
}
