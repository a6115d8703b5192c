/*
 * Serializable data holders for promotion logic, with storage only and no rules applied here.
 * t_rm_plan_master carries one plan's codes, rule strings, buy thresholds, sale totals, a
 * parameter dictionary and a two-column range table built in its constructor, and it can make a
 * shallow copy of itself. t_rm_plan_master_extend wraps one plan together with a price and a store
 * number. PromoteGift describes a gift line, and t_rm_promotion_gp gathers plan objects under a
 * plan number and an exclusive group number.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// The runtime serializer writes the private fields, so the backing fields, not the properties,
    /// decide what is serialized.
    /// </summary>
    [Serializable]
    public class t_rm_plan_master
    {
        /// <summary>
        /// 促销计划
        /// </summary>
        public t_rm_plan_master()
        {
            // Each new plan gets its own table, so DtMixRange is not null right after
            // construction. Both columns are created without a type, so they hold strings by
            // default.
            DtMixRange = new DataTable("MixRange");
            DtMixRange.Columns.Add("RangeType");
            DtMixRange.Columns.Add("RangeCode");
        }
        private string _plan_no = string.Empty;
        /// <summary>
        /// 编码
        /// </summary>
        public string plan_no
        {
            get { return _plan_no; }
            set { _plan_no = value; }
        }

        private string _plan_name = string.Empty;
        /// <summary>
        /// 名称
        /// </summary>
        public string plan_name
        {
            get { return _plan_name; }
            set { _plan_name = value; }
        }

        /// <summary>
        /// 确认时间
        /// </summary>
        private DateTime _confirm_date;

        /// <summary>
        /// Stays null until a caller assigns it, so readers of CurSaleMan must check for null.
        /// </summary>
        private t_rm_saleman _curSaleMan = null;

        /// <summary>
        /// Several type codes are kept as one comma-joined string. Nothing here splits or checks
        /// them.
        /// </summary>
        private string _vip_type = string.Empty;
        /// <summary>
        /// 会员类型
        /// 格式"ONO,ONO2....."
        /// </summary>
        public string vip_type
        {
            get { return _vip_type; }
            set { _vip_type = value; }
        }

        /// <summary>
        /// The code letters described above are held as plain text, and any other value is accepted
        /// without checks.
        /// </summary>
        private string _range_flag = string.Empty;
        /// <summary>
        /// 范围标志2:门店;1:POS机;卖场和门店门店和POS机互相:兼容0卖场
        /// </summary>
        public string range_flag
        {
            get { return _range_flag; }
            set { _range_flag = value; }
        }

        private string _rule_flag = string.Empty;
        /// <summary>
        /// 规则标志
        /// </summary>
        public string rule_flag
        {
            get { return _rule_flag; }
            set { _rule_flag = value; }
        }

        private string _rule_no = string.Empty;
        /// <summary>
        /// 规则编码
        /// </summary>
        public string rule_no
        {
            get { return _rule_no; }
            set { _rule_no = value; }
        }
        private string _rule_condition = string.Empty;
        /// <summary>
        /// 规则条件
        /// </summary>
        public string rule_condition
        {
            get { return _rule_condition; }
            set { _rule_condition = value; }
        }

        private string _rule_result = string.Empty;
        /// <summary>
        /// 优惠账务结果
        /// </summary>
        public string rule_result
        {
            get { return _rule_result; }
            set { _rule_result = value; }
        }

        private string _rule_describe = string.Empty;
        /// <summary>
        /// 规则描述
        /// </summary>
        public string rule_describe
        {
            get { return _rule_describe; }
            set { _rule_describe = value; }
        }
        /// <summary>
        /// Defaults to "0", which its comment calls single item. The value is a string, so it is
        /// compared as text, not as a number.
        /// </summary>
        private string _plu_flag = "0";
        /// <summary>
        /// 促销类型0:单品1：捆绑
        /// </summary>
        public string plu_flag
        {
            get { return _plu_flag; }
            set { _plu_flag = value; }
        }

        /// <summary>
        /// Starts at -1 rather than 0, unlike PromoteGift's row number.
        /// </summary>
        private int _row_id = -1;
        /// <summary>
        /// 行号
        /// </summary>
        public int row_id
        {
            get { return _row_id; }
            set { _row_id = value; }
        }
        private string _branch_no = string.Empty;
        /// <summary>
        /// 分店号，发生地
        /// </summary>
        public string branch_no
        {
            get
            {
                return _branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }
        /// <summary>
        /// 确认日期
        /// </summary>
        public DateTime confirm_date
        {
            get
            {
                return _confirm_date;
            }
            set
            {
                _confirm_date = value;
            }
        }

        /// <summary>
        /// 当前会员
        /// </summary>
        public t_rm_saleman CurSaleMan
        {
            get { return _curSaleMan; }
            set { _curSaleMan = value; }
        }

        /// <summary>
        /// Starts as an empty dictionary. The setter accepts any value, including null, so a
        /// replaced value may not be a dictionary at all.
        /// </summary>
        private Dictionary<string, string> _dicParm = new Dictionary<string, string>();
        /// <summary>
        /// 参数值
        /// </summary>
        public Dictionary<string, string> DicParm
        {
            get { return _dicParm; }
            set { _dicParm = value; }
        }

        #region 买满！

        /// <summary>
        /// Whether this threshold is a quantity or an amount is not decided here. The same holds
        /// for Add_Qty_Money and Result_Price, whose meaning depends on a flag that is read
        /// elsewhere.
        /// </summary>
        private decimal _buy_qty_moeny = 0;
        /// <summary>
        /// 买满数量金额
        /// </summary>
        public decimal Buy_Qty_Money
        {
            get
            {
                return _buy_qty_moeny;
            }
            set
            {
                _buy_qty_moeny = value;
            }
        }

        private decimal _add_qty_money = 0;
        /// <summary>
        /// 加量/加价(根据标志)
        /// </summary>
        public decimal Add_Qty_Money
        {
            get
            {
                return _add_qty_money;
            }
            set
            {
                _add_qty_money = value;
            }
        }

        private decimal _result_price = 0;
        /// <summary>
        /// 折扣/折价/单价(根据标志)
        /// </summary>
        public decimal Result_Price
        {
            get
            {
                return _result_price;
            }
            set
            {
                _result_price = value;
            }
        }

        private decimal _result_item_qty = 0;
        /// <summary>
        /// 得赠数量
        /// </summary>
        public decimal Result_Item_Qty
        {
            get
            {
                return _result_item_qty;
            }
            set
            {
                _result_item_qty = value;
            }
        }

        /// <summary>
        /// Starts false, so a new plan is not selected until a caller sets it.
        /// </summary>
        private bool _select_flag = false;
        /// <summary>
        /// 选择(用户默认选中辅助字段)
        /// </summary>
        public bool select_flag
        {
            get
            {
                return _select_flag;
            }
            set
            {
                _select_flag = value;
            }
        }

        private bool _promoteFlag = false;
        /// <summary>
        /// 商品是否参加促销
        /// </summary>
        public bool PromoteFlag
        {
            get
            {
                return _promoteFlag;
            }
            set
            {
                _promoteFlag = value;
            }
        }

        private int _group_no = 0;
        /// <summary>
        /// 层数
        /// </summary>
        public int Group_NO
        {
            get { return _group_no; }
            set { _group_no = value; }
        }

        /// <summary>
        /// Defaults to the text "0", like plu_flag and cross_flag, so callers compare strings.
        /// </summary>
        private string _multiple_flag = "0";
        /// <summary>
        /// 可不可以上翻标识
        /// </summary>
        public string Multiple_Flag
        {
            get { return _multiple_flag; }
            set { _multiple_flag = value; }
        }

        #endregion

        /// <summary>
        /// 购买项目
        /// </summary>
        string _buy_item = string.Empty;
        public string Buy_Item
        {
            get { return _buy_item; }
            set { _buy_item = value; }
        }
        /// <summary>
        /// 购买开始时间
        /// </summary>
        DateTime? _buy_start_time = null;
        /// <summary>
        /// Null by default, so code that reads it must handle a missing start time. The same
        /// applies to Buy_End_Time.
        /// </summary>
        public DateTime? Buy_Start_Time
        {
            get { return _buy_start_time; }
            set { _buy_start_time = value; }
        }

        /// <summary>
        /// 购买结束开始时间
        /// </summary>
        DateTime? _buy_end_time = null;
        public DateTime? Buy_End_Time
        {
            get { return _buy_end_time; }
            set { _buy_end_time = value; }
        }

        /// <summary>
        /// The three sale totals start at zero and are only stored here, never summed.
        /// </summary>
        private decimal _allSaleAmt = 0;
        /// <summary>
        /// 实际销售额
        /// </summary>
        public decimal AllSaleAmt
        {
            get { return _allSaleAmt; }
            set { _allSaleAmt = value; }
        }

        private decimal _saleAmt = 0;
        /// <summary>
        /// 客户销售额
        /// </summary>
        public decimal SaleAmt
        {
            get { return _saleAmt; }
            set { _saleAmt = value; }
        }

        private decimal _saleQty = 0;
        /// <summary>
        /// 销售量
        /// </summary>
        public decimal SaleQty
        {
            get { return _saleQty; }
            set { _saleQty = value; }
        }
        /// <summary>
        /// 其他范围内容
        /// </summary>
        public DataTable DtMixRange { get; set; }

        /// <summary>
        /// The default "0" means not taking part, according to the comment below.
        /// </summary>
        private string _cross_flag = "0";
        /// <summary>
        /// 交叉促销:0不参与1参与
        /// </summary>
        public string cross_flag
        {
            get { return _cross_flag; }
            set { _cross_flag = value; }
        }
        /// <summary>
        /// 当前销售价格
        /// </summary>
        public decimal SalePrice { get;  set; }

        /// <summary>
        /// 策略的结果项目
        /// </summary>
        string _result_item = string.Empty;
        public string Result_Item
        {
            get { return _result_item; }
            set { _result_item = value; }
        }

        /// <summary>
        /// MemberwiseClone copies only references, so the copy shares DtMixRange, DicParm and
        /// CurSaleMan with the original. For example, a row added to the clone's DtMixRange also
        /// appears in the original's table. The result is typed object and must be cast back.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 促销模型扩展
    /// </summary>
    [Serializable]
    public class t_rm_plan_master_extend
    {
        /// <summary>
        /// Each extend object starts with its own new plan, and with it its own DtMixRange, so
        /// PlanModel is not null unless a caller sets it to null.
        /// </summary>
        private t_rm_plan_master _master = new t_rm_plan_master();
        /// <summary>
        /// 促销模型
        /// </summary>
        public t_rm_plan_master PlanModel
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// Backs has_spe_price, and starts at zero.
        /// </summary>
        private decimal _has_pre_price = 0;
        /// <summary>
        /// 已选会员价
        /// </summary>
        public decimal has_spe_price
        {
            get
            {
                return _has_pre_price;
            }
            set
            {
                _has_pre_price = value;
            }
        }

        private string _our_no = string.Empty;
        /// <summary>
        /// 当前店号
        /// </summary>
        public string our_no
        {
            get { return _our_no; }
            set { _our_no = value; }
        }
    }

    /// <summary>
    /// 促销赠品
    /// </summary>
    [Serializable]
    public class PromoteGift
    {
        private string _plan_no = string.Empty;
        /// <summary>
        /// 促销编码
        /// </summary>
        public string Plan_No
        {
            get { return _plan_no; }
            set { _plan_no = value; }
        }

        private string _item_no = string.Empty;
        /// <summary>
        /// 商品号
        /// </summary>
        public string Item_No
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        private string _item_name = string.Empty;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Item_Name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        private string _unit_no = string.Empty;
        /// <summary>
        /// 计量单位
        /// </summary>
        public string Unit_No
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }

        private decimal _sale_price = 0;
        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal Sale_Price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        private decimal _gift_qty = 0;
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal Gift_Qty
        {
            get { return _gift_qty; }
            set { _gift_qty = value; }
        }

        /// <summary>
        /// Has no initializer, so it starts at the int default of 0.
        /// </summary>
        private int _row_id;
        /// <summary>
        /// 行号
        /// </summary>
        public int Row_Id
        {
            get { return _row_id; }
            set { _row_id = value; }
        }

        /// <summary>
        /// Only stored here. Nothing in these classes multiplies it into Gift_Qty.
        /// </summary>
        private decimal _base_gift_qty = 0;
        /// <summary>
        /// 倍数数量
        /// </summary>
        public decimal Base_Gift_Qty
        {
            get { return _base_gift_qty; }
            set { _base_gift_qty = value; }
        }

        /// <summary>
        /// 门店商品的库存
        /// </summary>
        public bool Item_Stock { get; set; }
    }

    /// <summary>
    /// 格数价格组成的组
    /// </summary>
    public class t_rm_promotion_gp
    {
        private string _plan_no = string.Empty;
        /// <summary>
        /// 促销号
        /// </summary>
        public string Plan_No
        {
            get { return _plan_no; }
            set { _plan_no = value; }
        }

        private string _ex_group_no = string.Empty;
        /// <summary>
        /// 排他组号
        /// </summary>
        public string Ex_Group_No
        {
            get { return _ex_group_no; }
            set { _ex_group_no = value; }
        }

        /// <summary>
        /// Starts empty and holds references to plan objects. A plan changed through this list is
        /// also changed for any other holder of the same object.
        /// </summary>
        private List<t_rm_plan_master> _lstPromoteItem = new List<t_rm_plan_master>();
        /// <summary>
        /// 促销项目
        /// </summary>
        public List<t_rm_plan_master> LstPromoteItem
        {
            get { return _lstPromoteItem; }
            set { _lstPromoteItem = value; }
        }
    }
}
