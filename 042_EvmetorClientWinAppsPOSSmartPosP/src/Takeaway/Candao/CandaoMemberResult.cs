/*
 * Models the coupon and member data returned for one customer. CandaoMemberResultFavInfo is the
 * root and holds voucher and coupon lists plus one CandaoMember. Each CandaoCoupons entry carries
 * its amounts, validity times, usable CandaoProducts and a list of CandaoRule threshold rules.
 * Each rule can in turn hold discount steps, required purchases and give-away products as
 * CandaoDiscountContents, CandaoBuyProducts and CandaoGiveProducts. Every class except
 * CandaoMemberResultFavInfo has an empty constructor, so their nested lists stay null until
 * filled, and no member validates what it stores.
 */
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao
{

    /// <summary>
    /// 获取用户绑定优惠券
    /// </summary>
    [Serializable]
    public class CandaoMemberResultFavInfo
    {
        /// <summary>
        /// Defaults to an empty string rather than null, so it can be read and compared without a
        /// null check even when it was never set.
        /// </summary>
        public string Channel { get; set; } = "";

        /// <summary>
        /// Creating empty vouchers and coupons lists and a blank member here lets callers add items
        /// or read member fields straight away; the setters still accept null, which would undo
        /// this.
        /// </summary>
        public CandaoMemberResultFavInfo()
        {
            vouchers = new List<CandaoVouchers>();
            coupons = new List<CandaoCoupons>();
            member = new CandaoMember();
        }

        private List<CandaoVouchers> m_vouchers;

        /// <summary>
        /// 代金券数组
        /// </summary>
        public List<CandaoVouchers> vouchers
        {
            get { return m_vouchers; }
            set { m_vouchers = value; }
        }

        private List<CandaoCoupons> m_Coupons;

        /// <summary>
        /// 折扣券
        /// </summary>
        public List<CandaoCoupons> coupons
        {
            get { return m_Coupons; }
            set { m_Coupons = value; }
        }


        private CandaoMember m_member;

        /// <summary>
        /// 会员信息
        /// </summary>
        public CandaoMember member
        {
            get { return m_member; }
            set { m_member = value; }
        }

    }

    /// <summary>
    /// Marked [Serializable] like every class in this file, so runtime serialization can walk a
    /// whole coupon graph, including its rules and products.
    /// </summary>
    [Serializable]
    public class CandaoCoupons : object
    {
        public CandaoCoupons()
        { }


        private string m_id;

        /// <summary>
        /// 等值券、折扣券绑定过程的唯一标识			
        /// </summary>
        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 核销码 定制字段 用于送出核销 success码扫码操作
        /// </summary>
        public string VerifyToken { get; set; }

        /// <summary>
        /// A long, unlike the string ids around it, and zero until assigned.
        /// </summary>
        public long SuitNo { get; set; }//套餐组控制编号

        private string m_couponCode;

        /// <summary>
        /// 优惠券码			
        /// </summary>
        public string couponCode
        {
            get { return m_couponCode; }
            set { m_couponCode = value; }
        }


        private string m_name;

        /// <summary>
        /// 优惠卷名称			
        /// </summary>
        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }


        /// <summary>
        /// Held as a string, so the type code is compared as text; this class does not check it
        /// against the values listed in the summary.
        /// </summary>
        private string m_couponType;

        /// <summary>
        /// 优惠的类型（折扣、等值） 1为等值券
        /// </summary>
        public string couponType
        {
            get { return m_couponType; }
            set { m_couponType = value; }
        }


        /// <summary>
        /// An int, so a fractional amount cannot be stored here, unlike buyPrice, which is a float.
        /// </summary>
        private int m_count;

        /// <summary>
        /// 等值券金额、折扣券满减的金额			
        /// </summary>
        public int count
        {
            get { return m_count; }
            set { m_count = value; }
        }


        /// <summary>
        /// A double stored as given; nothing here enforces the range the summary names, so values
        /// outside it are kept unchanged.
        /// </summary>
        private double m_discount;

        /// <summary>
        /// 折扣的折扣,ara为0.1~9.9			
        /// </summary>
        public double discount
        {
            get { return m_discount; }
            set { m_discount = value; }
        }

        /// <summary>
        /// Because an unset int is zero, a coupon whose cap was never assigned reads the same as
        /// one with the zero setting described in the summary.
        /// </summary>
        private int m_topConsume;

        /// <summary>
        /// 封顶金额，0为不封顶			
        /// </summary>
        public int topConsume
        {
            get { return m_topConsume; }
            set { m_topConsume = value; }
        }


        private int m_minConsume;

        /// <summary>
        /// 使用的最低消费			
        /// </summary>
        public int minConsume
        {
            get { return m_minConsume; }
            set { m_minConsume = value; }
        }


        private float m_buyPrice;

        /// <summary>
        /// 购买的价格			
        /// </summary>
        public float buyPrice
        {
            get { return m_buyPrice; }
            set { m_buyPrice = value; }
        }


        /// <summary>
        /// A single product id kept apart from the products list; nothing in this class keeps the
        /// two consistent.
        /// </summary>
        private string m_goodsId;

        /// <summary>
        /// 对应产品的Id			
        /// </summary>
        public string goodsId
        {
            get { return m_goodsId; }
            set { m_goodsId = value; }
        }


        private List<CandaoProducts> m_products;

        /// <summary>
        /// 可使用商品			
        /// </summary>
        public List<CandaoProducts> products
        {
            get { return m_products; }
            set { m_products = value; }
        }


        /// <summary>
        /// An int that defaults to zero, so an unassigned status reads as the rule the summary
        /// gives for zero.
        /// </summary>
        private int m_status;

        /// <summary>
        /// 优惠券使用规则，0任意时间段
        /// </summary>
        public int status
        {
            get { return m_status; }
            set { m_status = value; }
        }


        /// <summary>
        /// Start and end times are strings with no parsing, so any date check must parse beginTime
        /// and endTime first.
        /// </summary>
        private string m_beginTime;

        /// <summary>
        /// 开始时间			
        /// </summary>
        public string beginTime
        {
            get { return m_beginTime; }
            set { m_beginTime = value; }
        }


        private string m_endTime;

        /// <summary>
        /// 结束时间			
        /// </summary>
        public string endTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }


        /// <summary>
        /// Null until assigned; a coupon may carry several threshold rules, and this class applies
        /// none of them itself.
        /// </summary>
        private List<CandaoRule> m_rule;

        /// <summary>
        /// 券满多少减多少规则			
        /// </summary>
        public List<CandaoRule> rule
        {
            get { return m_rule; }
            set { m_rule = value; }
        }


        /// <summary>
        /// Unlike most members here the name is capitalised; the lower-case form would be the C#
        /// keyword checked. The highlight code is kept as a string, so compare it as text.
        /// </summary>
        private string m_checked;

        /// <summary>
        /// 高亮标记(1：可用，2不可用，3自贡可用，4自赠可用)			
        /// </summary>
        public string Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        /// <summary>
        /// Add, Sub and Qty start as empty strings rather than null, so string operations on a new
        /// coupon do not fail; this class defines no format for their text.
        /// </summary>
        private string m_add = "";
        /// <summary>
        /// 券赠送的商品添加(加的字符串)
        /// </summary>
        public string Add
        {
            get
            {
                return m_add;
            }
            set
            {
                m_add = value;
            }
        }

        private string m_sub = "";
        /// <summary>
        /// 券赠送的商品扣减(扣减的字符串)
        /// </summary>
        public string Sub
        {
            get
            {
                return m_sub;
            }
            set
            {
                m_sub = value;
            }
        }

        private string m_qty = "";
        /// <summary>
        /// 券赠送的商品数量
        /// </summary>
        public string Qty
        {
            get
            {
                return m_qty;
            }
            set
            {
                m_qty = value;
            }
        }
    }

    /// <summary>
    /// Holds the member's profile fields; sex is an int code and isEmployee a string code, so
    /// compare each in its own type.
    /// </summary>
    [Serializable]
    public class CandaoMember : object
    {
        public CandaoMember()
        { }

        private string m_memberCode;

        /// <summary>
        /// 会员卡			
        /// </summary>
        public string memberCode
        {
            get { return m_memberCode; }
            set { m_memberCode = value; }
        }


        private string m_name;

        /// <summary>
        /// 姓名			
        /// </summary>
        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }


        private int m_sex;

        /// <summary>
        /// 性别			
        /// </summary>
        public int sex
        {
            get { return m_sex; }
            set { m_sex = value; }
        }


        /// <summary>
        /// The birthday is a string, not a date, so any age or birthday check must parse it first.
        /// </summary>
        private string m_birthday;

        /// <summary>
        /// 生日			
        /// </summary>
        public string birthday
        {
            get { return m_birthday; }
            set { m_birthday = value; }
        }


        private string m_levelId;

        /// <summary>
        /// 等级ID			
        /// </summary>
        public string levelId
        {
            get { return m_levelId; }
            set { m_levelId = value; }
        }


        private string m_levelTitle;

        /// <summary>
        /// 等级名称			
        /// </summary>
        public string levelTitle
        {
            get { return m_levelTitle; }
            set { m_levelTitle = value; }
        }


        private string m_isEmployee;

        /// <summary>
        /// 是否是员工(0不是，1是)			
        /// </summary>
        public string isEmployee
        {
            get { return m_isEmployee; }
            set { m_isEmployee = value; }
        }

    }

    /// <summary>
    /// Shared by coupons and coupon-history entries to list products; price is a float, and
    /// soldStartTime is a string whose format is given only by its summary.
    /// </summary>
    [Serializable]
    public class CandaoProducts : object
    {
        public CandaoProducts()
        { }


        private string m_pid;

        /// <summary>
        /// 产品Pid			
        /// </summary>
        public string pid
        {
            get { return m_pid; }
            set { m_pid = value; }
        }


        private string m_name;

        /// <summary>
        /// 产品名称			
        /// </summary>
        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }


        private float m_price;

        /// <summary>
        /// 价格			
        /// </summary>
        public float price
        {
            get { return m_price; }
            set { m_price = value; }
        }


        private string m_skuId;

        /// <summary>
        /// skuId			
        /// </summary>
        public string skuId
        {
            get { return m_skuId; }
            set { m_skuId = value; }
        }


        /// <summary>
        /// An int code with no range check, so values other than the two in the summary are stored
        /// unchanged.
        /// </summary>
        private int m_grouponType;

        /// <summary>
        /// 团购券类型 0非现场消费  1是现场消费					
        /// </summary>
        public int grouponType
        {
            get { return m_grouponType; }
            set { m_grouponType = value; }
        }


        private string m_soldStartTime;

        /// <summary>
        /// 即将推出时间（格式为：yyyy-MM-dd hh:mm:ss）			
        /// </summary>
        public string soldStartTime
        {
            get { return m_soldStartTime; }
            set { m_soldStartTime = value; }
        }

    }

    /// <summary>
    /// One threshold rule of a coupon. It mixes double amounts, an int discount code and three
    /// nested lists, all of which stay null until assigned.
    /// </summary>
    [Serializable]
    public class CandaoRule : object
    {
        public CandaoRule()
        { }

        private double m_amount;

        /// <summary>
        /// 满多少减		
        /// </summary>
        public double amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }


        private double m_couponAmount;

        /// <summary>
        /// 减多少		
        /// </summary>
        public double couponAmount
        {
            get { return m_couponAmount; }
            set { m_couponAmount = value; }
        }


        /// <summary>
        /// Shares its name with CandaoCoupons.discount but is an int code rather than a double
        /// rate, so values cannot be copied between the two directly.
        /// </summary>
        private int m_discount;

        /// <summary>
        /// 折扣券的2达到掌柜对接的要求优惠方式 1为赠燕格规则	
        /// </summary>
        public int discount
        {
            get { return m_discount; }
            set { m_discount = value; }
        }


        /// <summary>
        /// A double, so a quantity given through it is not forced to a whole number here.
        /// </summary>
        private double m_discountLimit;

        /// <summary>
        /// 折扣多少自赠业格商品数量	
        /// </summary>
        public double discountLimit
        {
            get { return m_discountLimit; }
            set { m_discountLimit = value; }
        }

        /// <summary>
        /// Null until assigned; each element pairs an index with a discount value.
        /// </summary>
        private List<CandaoDiscountContents> m_disContents;
        /// <summary>
        /// 优惠券赠送规则明细 折扣券 2 赠送规则
        /// </summary>
        public List<CandaoDiscountContents> discountContents
        {
            get { return m_disContents; }
            set { m_disContents = value; }
        }

        private double m_plusAmount;

        /// <summary>
        /// 折扣数值掌柜折扣券折扣比如875折填0.875	
        /// </summary>
        public double plusAmount
        {
            get { return m_plusAmount; }
            set { m_plusAmount = value; }
        }

        /// <summary>
        /// buyProducts and giveProducts each pair a quantity with a product id, and the constructor
        /// creates neither list.
        /// </summary>
        private List<CandaoBuyProducts> m_buyProducts;
        /// <summary>
        /// 优惠券满多少自带商品规则
        /// </summary>
        public List<CandaoBuyProducts> buyProducts
        {
            get { return m_buyProducts; }
            set { m_buyProducts = value; }
        }
        private List<CandaoGiveProducts> m_giveProducts;

        /// <summary>
        /// 优惠券满多少自赠商品规则
        /// </summary>
        public List<CandaoGiveProducts> giveProducts
        {
            get { return m_giveProducts; }
            set { m_giveProducts = value; }
        }
    }


    /// <summary>
    /// One step of a tiered discount, pairing an int index with an int discount; nothing here sorts
    /// steps by index.
    /// </summary>
    [Serializable]
    public class CandaoDiscountContents : object
    {
        public CandaoDiscountContents()
        { }

        private int m_index;

        /// <summary>
        /// 折扣索引
        /// </summary>
        public int index
        {
            get { return m_index; }
            set { m_index = value; }
        }


        private int m_discount;

        /// <summary>
        /// 满多少折扣
        /// </summary>
        public int discount
        {
            get { return m_discount; }
            set { m_discount = value; }
        }

    }


    /// <summary>
    /// Quantities are ints and product ids are strings, matching CandaoGiveProducts field for
    /// field.
    /// </summary>
    [Serializable]
    public class CandaoBuyProducts : object
    {
        public CandaoBuyProducts()
        { }


        private int m_buyQuantity;

        /// <summary>
        /// 满足所需数量
        /// </summary>
        public int buyQuantity
        {
            get { return m_buyQuantity; }
            set { m_buyQuantity = value; }
        }


        private string m_buyProductId;

        /// <summary>
        /// 满足商品ID
        /// </summary>
        public string buyProductId
        {
            get { return m_buyProductId; }
            set { m_buyProductId = value; }
        }

    }


    /// <summary>
    /// The same shape as CandaoBuyProducts but for the products given away; giveQuantity is zero
    /// until set.
    /// </summary>
    [Serializable]
    public class CandaoGiveProducts : object
    {
        public CandaoGiveProducts()
        { }


        private int m_giveQuantity;

        /// <summary>
        /// 赠送所需数量
        /// </summary>
        public int giveQuantity
        {
            get { return m_giveQuantity; }
            set { m_giveQuantity = value; }
        }


        private string m_giveProductId;

        /// <summary>
        /// 赠送商品ID
        /// </summary>
        public string giveProductId
        {
            get { return m_giveProductId; }
            set { m_giveProductId = value; }
        }
    }
}
