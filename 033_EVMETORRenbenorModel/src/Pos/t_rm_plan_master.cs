/*
 * Data holders for promotion handling at the point of sale. t_rm_plan_master carries one promotion
 * plan's settings together with working values such as sale totals, gift amounts and result
 * prices, which other code fills and reads. t_rm_plan_master_extend wraps one plan with an extra
 * price and a number. t_rm_promotion_gp groups plan rows under a combination number, and
 * t_rm_promotion_dm pairs a list of plan rows with a table of qty/dis conditions. PromoteGift
 * describes one gift line keyed by Plan_No and Row_Id. No class here computes anything or checks
 * that its code strings hold known values.
 */
using System.Collections.Generic;

using System;
using System.Data;
namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// Marked serializable, so its fields travel with it; a non-null CurSaleMan must then be of a
    /// serializable type too, or serialization fails.
    /// </summary>
    [Serializable]
    public class t_rm_plan_master
    {
        /// <summary>
        /// Every string field in this class starts as an empty string rather than null, so readers
        /// can compare or concatenate without null checks until a caller assigns null.
        /// </summary>
        private string _plan_no = string.Empty;
        /// <summary>
        /// 促销方案编码
        /// </summary>
        public string plan_no
        {
            get { return this._plan_no; }
            set { this._plan_no = value; }
        }

        private string _plan_name = string.Empty;
        /// <summary>
        /// 促销方案名称
        /// </summary>
        public string plan_name
        {
            get { return this._plan_name; }
            set { this._plan_name = value; }
        }

        /// <summary>
        /// Held as a one-letter code string; nothing here checks the value against the listed
        /// letters.
        /// </summary>
        private string _vip_type = string.Empty;
        /// <summary>
        /// //VIP折扣方式 ( L 优惠类别折、 G 会员等级折、M 会员类型折、T 会员 专一折、H 非会员、O 全场折、B 指定活动方案、A 全部优惠)
        /// </summary>
        public string vip_type
        {
            get { return this._vip_type; }
            set { this._vip_type = value; }
        }

        /// <summary>
        /// Kept as a string, not a number: codes "10" to "13" are two characters, so compare the
        /// whole string, never just its first character.
        /// </summary>
        private string _range_flag = string.Empty;
        /// <summary>
        /// 计算范围 (0 单品、1 金额、2 数量、3 金额 +数量、4 累积金额(此时方案逐条单据 调用)、6 满赠、7 买赠、8手工单品、9 手工金额、10 组合促销、11 多买优惠、12 多买赠送、13 周期累积赠送)
        /// </summary>
        public string range_flag
        {
            get { return this._range_flag; }
            set { this._range_flag = value; }
        }

        private string _rule_flag = string.Empty;
        /// <summary>
        /// 规则标志信息 
        /// </summary>
        public string rule_flag
        {
            get { return this._rule_flag; }
            set { this._rule_flag = value; }
        }

        private string _rule_no = string.Empty;
        /// <summary>
        /// 班次编码
        /// </summary>
        public string rule_no
        {
            get { return this._rule_no; }
            set { this._rule_no = value; }
        }

        private string _rule_condition = string.Empty;
        /// <summary>
        /// 规则标示
        /// </summary>
        public string rule_condition
        {
            get { return this._rule_condition; }
            set { this._rule_condition = value; }
        }

        private string _rule_result = string.Empty;
        /// <summary>
        /// 规则条件信息
        /// </summary>
        public string rule_result
        {
            get { return this._rule_result; }
            set { this._rule_result = value; }
        }

        private string _rule_describe = string.Empty;
        /// <summary>
        /// 规则描述
        /// </summary>
        public string rule_describe
        {
            get { return this._rule_describe; }
            set { this._rule_describe = value; }
        }

        /// <summary>
        /// Starts at "0" rather than empty, so an untouched plan still carries a code.
        /// </summary>
        private string _plu_flag = "0";
        /// <summary>
        /// 商品标志
        /// </summary>
        public string plu_flag
        {
            get { return this._plu_flag; }
            set { this._plu_flag = value; }
        }

        /// <summary>
        /// Starts at -1, which no list or table row index can be, so -1 means the plan's position
        /// has not been recorded yet.
        /// </summary>
        private int _row_id = -1;
        /// <summary>
        /// 记录下当前主表中的记录位置
        /// </summary>
        public int row_id
        {
            get { return this._row_id; }
            set { this._row_id = value; }
        }

        private string  _branch_no=string.Empty ;
        /// <summary>
        /// 商店编码
        /// </summary>
        public string  branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }
        /// <summary>
        /// 小票凭证
        /// </summary>
        public DateTime confirm_date { get; set; }

        /// <summary>
        /// 促销优惠返回列信息
        /// </summary>
        private t_rm_saleman _curSaleMan;
        /// <summary>
        /// Null until assigned. Clone copies only the reference, so a clone and its source share
        /// the same t_rm_saleman object.
        /// </summary>
        public t_rm_saleman CurSaleMan
        {
            get { return _curSaleMan; }
            set { _curSaleMan = value; }
        }
        /// <summary>
        /// 规则参数
        /// </summary>
        private Dictionary<string, string> _dicParm = new Dictionary<string, string>();
        /// <summary>
        /// Starts as an empty dictionary, but the setter accepts any replacement, null included.
        /// Clone shares the dictionary, so adding a key through a clone also changes the source
        /// plan's parameters.
        /// </summary>
        public Dictionary<string, string> DicParm
        {
            get { return _dicParm; }
            set { _dicParm = value; }
        }

        #region 满赠/买赠 满足条件
        private string _buy_item = string.Empty;
        /// <summary>
        /// 购买商品
        /// </summary>
        public string Buy_Item
        {
            get { return _buy_item; }
            set { _buy_item = value; }
        }

        /// <summary>
        /// 购买商品金额或数量
        /// </summary>
        private decimal _buy_qty_moeny;
        /// <summary>
        /// One value serves as either an amount or a quantity threshold; the field does not record
        /// which, so the reader must know it from the plan type.
        /// </summary>
        public decimal Buy_Qty_Money
        {
            get { return _buy_qty_moeny; }
            set { _buy_qty_moeny = value; }
        }

        /// <summary>
        /// 方案开始时间
        /// </summary>
        private DateTime? _buy_start_time;
        /// <summary>
        /// Nullable: a plan without a start time holds null, so check HasValue before comparing
        /// with a sale time.
        /// </summary>
        public DateTime? Buy_Start_Time
        {
            get { return _buy_start_time; }
            set { _buy_start_time = value; }
        }

        /// <summary>
        /// 方案结束时间
        /// </summary>
        private DateTime? _buy_end_time;
        public DateTime? Buy_End_Time
        {
            get { return _buy_end_time; }
            set { _buy_end_time = value; }
        }

        /// <summary>
        /// 赠送商品金额或数量
        /// </summary>
        private decimal _add_qty_money;
        /// <summary>
        /// Like Buy_Qty_Money, a single decimal that stands for either an amount or a quantity,
        /// starting at 0.
        /// </summary>
        public decimal Add_Qty_Money
        {
            get { return _add_qty_money; }
            set { _add_qty_money = value; }
        }
        #endregion

        #region 满赠/买赠 满足后续处理
        /// <summary>
        /// 优惠价格
        /// </summary>
        private decimal _result_price;
        /// <summary>
        /// Decimal starting at 0, so an unfilled result cannot be told apart from a price of zero.
        /// </summary>
        public decimal Result_Price
        {
            get { return _result_price; }
            set { _result_price = value; }
        }

        /// <summary>
        /// 优惠商品
        /// </summary>
        private string _result_item = string.Empty;
        public string Result_Item
        {
            get { return _result_item; }
            set { _result_item = value; }
        }

        /// <summary>
        /// 优惠数量
        /// </summary>
        private decimal _result_item_qty;
        public decimal Result_Item_Qty
        {
            get { return _result_item_qty; }
            set { _result_item_qty = value; }
        }
        #endregion

        public bool select_flag { get; set; }
        private bool _promoteFlag;
        /// <summary>
        /// Starts false; only callers set it.
        /// </summary>
        public bool PromoteFlag
        {
            get { return _promoteFlag; }
            set { _promoteFlag = value; }
        }
        private int _group_no=-1;
        /// <summary>
        /// Starts at -1 as its "not in a group" value; it is an int, unlike the string Ex_Group_No
        /// of t_rm_promotion_gp.
        /// </summary>
        public int Group_NO
        {
            get { return _group_no; }
            set { _group_no = value; }
        }

        private string _multiple_flag = "0";
        /// <summary>
        /// Starts at "0"; stored as a string code.
        /// </summary>
        public string Multiple_Flag
        {
            get { return _multiple_flag; }
            set { _multiple_flag = value; }
        }
        /// <summary>
        /// 当前销售小票中该购买商品的总金额
        /// </summary>
        decimal _allSaleAmt = 0;
        /// <summary>
        /// Starts at 0 and is only changed by callers; it is separate from SaleAmt below, which
        /// also starts at 0.
        /// </summary>
        public decimal AllSaleAmt
        {
            get { return _allSaleAmt; }
            set { _allSaleAmt = value; }
        }
        /// <summary>
        /// 销售金额,用于计算最优方案
        /// </summary>
        private decimal _saleAmt = 0;
        public decimal SaleAmt
        {
            get { return _saleAmt; }
            set { _saleAmt = value; }
        }
        /// <summary>
        /// 销售数量，用于计算最优方案
        /// </summary>
        private decimal _saleQty = 0;
        public decimal SaleQty
        {
            get { return _saleQty; }
            set { _saleQty = value; }
        }
        #region ICloneable 成员

        /// <summary>
        /// Shallow copy through MemberwiseClone: value fields and strings are copied, but DicParm
        /// and CurSaleMan stay shared with the original. The class does not declare ICloneable, so
        /// callers reach this method on the class type and cast the returned object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }

    [Serializable]
    public class t_rm_plan_master_extend
    {
        /// <summary>
        /// Starts as a fresh plan, so PlanModel is never null unless a caller assigns null.
        /// </summary>
        private t_rm_plan_master _master = new t_rm_plan_master();
        /// <summary>
        /// 方案模型
        /// </summary>
        public t_rm_plan_master PlanModel
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// The backing field and the public property has_spe_price differ in spelling but hold the
        /// same value.
        /// </summary>
        private decimal _has_pre_price;
        /// <summary>
        /// 赎买价格
        /// </summary>
        public decimal has_spe_price
        {
            get { return _has_pre_price; }
            set { _has_pre_price = value; }
        }
        private string _our_no=string.Empty;
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string our_no
        {
            get { return _our_no; }
            set { _our_no = value; }
        }
    }
    /// <summary>
    /// 赠送商品信息
    /// </summary>
    [Serializable]
    public class PromoteGift
    {
        /// <summary>
        /// String fields start empty; price, quantity and Row_Id start at 0. An unset Row_Id is 0
        /// here, whereas an unset t_rm_plan_master.row_id is -1.
        /// </summary>
        private string _plan_no = string.Empty;
        private string _item_no = string.Empty;
        private string _item_name = string.Empty;
        private string _unit_no = string.Empty;
        private decimal _sale_price;
        private decimal _gift_qty;
        private int _row_id;
        public string Plan_No { get { return _plan_no; } set { _plan_no = value; } }
        public string Item_No { get { return _item_no; } set { _item_no = value; } }
        public string Item_Name { get { return _item_name; } set { _item_name = value; } }
        public string Unit_No { get { return _unit_no; } set { _unit_no = value; } }
        public decimal Sale_Price { get { return _sale_price; } set { _sale_price = value; } }
        public decimal Gift_Qty { get { return _gift_qty; } set { _gift_qty = value; } }
        public int Row_Id { get { return _row_id; } set { _row_id = value; } }
    }

    /// <summary>
    /// 组合促销
    /// </summary>
    public class t_rm_promotion_gp
    {
        private string _plan_no = string.Empty;
        /// <summary>
        /// 方案编号
        /// </summary>
        public string Plan_No
        {
            get { return _plan_no; }
            set { _plan_no = value; }
        }

        private string _ex_group_no = string.Empty;
        /// <summary>
        /// 组合编号
        /// </summary>
        public string Ex_Group_No
        {
            get { return _ex_group_no; }
            set { _ex_group_no = value; }
        }

        /// <summary>
        /// Starts as an empty list that callers fill with the plan rows belonging to this
        /// combination.
        /// </summary>
        private List<t_rm_plan_master> _lstPromoteItem = new List<t_rm_plan_master>();
        /// <summary>
        /// 促销商品信息
        /// </summary>
        public List<t_rm_plan_master> LstPromoteItem
        {
            get { return _lstPromoteItem; }
            set { _lstPromoteItem = value; }
        }
    }
    /// <summary>
    /// 多买优惠促销信息
    /// </summary>
    public class t_rm_promotion_dm
    {
        /// <summary>
        /// Prepares both holders so they are not null after construction: an empty plan list and a
        /// DataTable with the qty and dis columns. Assigning another table through the DtCond
        /// setter replaces this schema, so code reading qty and dis then depends on the new table
        /// having them.
        /// </summary>
        public t_rm_promotion_dm() {
            this.ListRange = new List<EVMETOR.Renbenor.Model.Pos.t_rm_plan_master>();
            this.DtCond = new DataTable();
            // Both columns are typed decimal, so each value stored in them must convert to
            // decimal; a value that does not convert makes the row assignment throw.
            this.DtCond.Columns.Add("qty",typeof(decimal));
            this.DtCond.Columns.Add("dis",typeof(decimal));
        }

        private string _plan_no = string.Empty;
        /// <summary>
        /// 方案编号
        /// </summary>
        public string Plan_No
        {
            get { return _plan_no; }
            set { _plan_no = value; }
        }

        /// <summary>
        /// A string code like t_rm_plan_master.range_flag, starting empty rather than null.
        /// </summary>
        private string _range_flag = string.Empty;
        /// <summary>
        /// 优惠范围
        /// </summary>
        public string range_flag
        {
            get { return _range_flag; }
            set { _range_flag = value; }
        }

        /// <summary>
        /// 多买优惠范围信息
        /// </summary>
        public List<t_rm_plan_master> ListRange { get; set; }

        /// <summary>
        /// 多买优惠优惠条件
        /// </summary>
        public DataTable DtCond { get; set; }
    }
}
