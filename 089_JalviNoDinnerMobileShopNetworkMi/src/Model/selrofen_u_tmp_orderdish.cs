using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 单据菜品数量实体
    /// </summary>
    public class selrofen_u_tmp_orderdish
    {
        /// <summary>
        /// Discount is held as a whole-number percentage, so 100 means no discount; a new line
        /// starts undiscounted.
        /// </summary>
        public selrofen_u_tmp_orderdish()
        {
            this.discount = 100;//默认折扣为100
        }

        /// <summary>
        /// 餐台,订单号
        /// </summary>
        public String billno { get; set; }
        /// <summary>
        /// The table number stands alone here; the summary above covers the bill number only.
        /// </summary>
        public String tableno { get; set; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public String wayno { get; set; }
        /// <summary>
        /// 数据ID  17-06-21 修改右键整单菜品操作所需添加此字段
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public String dishno { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public String dishname { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public String spec { get; set; }
        /// <summary>
        /// 菜品编码和规格
        /// </summary>
        public String dishno_and_spec
        {
            // Throws if dishno is null. A blank spec adds nothing, so dishno "A01" with spec " 大 "
            // gives "A01(大)".
            get
            {
                string dishnoAndSpec = this.dishno.Trim();
                if (!String.IsNullOrWhiteSpace(this.spec))
                {
                    dishnoAndSpec += String.Format("({0})", this.spec.Trim());
                }
                return dishnoAndSpec;
            }
        }

        /// <summary>
        /// 菜品名称和规格
        /// </summary>
        public String dishname_and_spec
        {
            get
            {
                // Throws if dishname is null; the spec is trimmed and put in brackets the same way
                // as for the code.
                string dishnameAndSpec = this.dishname.Trim();
                if (!String.IsNullOrWhiteSpace(this.spec))
                {
                    dishnameAndSpec += String.Format("({0})", this.spec.Trim());
                }
                return dishnameAndSpec;
            }
        }
        /// <summary>
        /// 菜品数量
        /// 时价菜：实际的数量计算，比如：低筋粉 0.5份 000.2KG
        /// </summary>
        public decimal num { get; set; }
        /// <summary>
        /// 菜品单价
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 原价，有折扣与调价的价格
        /// </summary>
        public decimal price_org { get; set; }

        /// <summary>
        /// 调价
        /// </summary>
        public decimal amt_change { get; set; }

        /// <summary>
        /// 特殊做法加价
        /// </summary>
        public decimal amt_add { get; set; }

        /// <summary>
        /// 是否战斗更换菜品前的标志
        /// </summary>
        public String change_dish { get; set; }

        /// <summary>
        /// 套餐标志
        /// </summary>
        public String suitflag { get; set; }

        /// <summary>
        /// 套餐编码
        /// </summary>
        public String suitno { get; set; }

        /// <summary>
        /// 吃法标志
        /// N：无
        /// S：单点
        /// T：吃法
        /// </summary>
        public String eat_way_flag { get; set; }

        /// <summary>
        /// 如果是单点,就是菜名
        /// 如果是套下菜,父菜名称
        /// 如果单吃法类型的子菜，父菜名称
        /// </summary>
        public String eat_way_main_dishno { get; set; }

        /// <summary>
        /// 标志位
        /// 1:原始
        /// 2:已落单(是否还能删除菜品操作标识)：暂时程序员使用
        /// 3:联动标识
        /// </summary>
        public String dishflag { get; set; }
        /// <summary>
        /// 称重标志：1：称重
        /// </summary>
        public String isweighing { get; set; }

        /// <summary>
        /// 称重。这个主菜的重量，只有这样的菜使用，有称重设置后，第一次点击填充这个，点击第二次计算重量，点击第三次弹重量录入框
        /// </summary>
        public String weigh { get; set; }
        /// <summary>
        /// 设置当前时间，为了不影响平板或者哨兵在点菜界面的菜显的菜品顺序，默认添加菜时需要设置时间。
        /// </summary>
        public DateTime operdate { get; set; }

        /// <summary>
        /// 特别注意项
        /// </summary>
        public String special { get; set; }

        /// <summary>
        /// 无特殊的菜品备注
        /// </summary>
        public String vch_print_memo { get; set; }

        /// <summary>
        /// 是否挂单 1挂单状态，0 落单状态
        /// </summary>
        public String hangUp { get; set; }
        /// <summary>
        /// 原始菜码
        /// </summary>
        public String ordishno { get; set; }

        /// <summary>
        /// 原始规格码
        /// </summary>
        public String ordishspec { get; set; }

        /// <summary>
        /// 菜品备注信息 格式：type,no,加价|
        /// </summary>
        public String memo { get; set; }
        /// <summary>
        /// 菜品补加金额，菜品备注增加的金额
        /// </summary>
        public decimal memo_price_add { get; set; }
        /// <summary>
        /// 系列码
        /// </summary>
        public String seriesNo { get; set; }
        /// <summary>
        /// 系类型码
        /// </summary>
        public String typeNo { get; set; }
        /// <summary>
        /// 链码
        /// </summary>
        public String original { get; set; }
        /// <summary>
        /// 菜单确认
        ///JX|机锋,MM1|美味社点菜首页,MM2|美味社外卖首页赋默认值,MM3|美味社堂食首页赋默认值,MM4|美味社吃饭店首页赋默认值,
        /// PAD|PAD从机锋端拉取菜单,YM|智能POS,SD|爽点外卖首页,SD1|爽点在店首页,OP|OPPO云餐厅,ML|美乐外卖,MS|美食林外卖,XY1|熊猫快餐首页,
        /// HS|好食通点单页显示,SJ1|书记外卖首页赋默认值,XPTX|小谱堂食首页赋默认值,XNM|小牛马外卖首页赋默认值,XYH|小盈慧外卖首页赋默认值,
        /// SPRD|醉兔菜谱选菜页赋默认值,FFD_STORE|凡凡点店内订单,FFD_SEND|饭饭点配送订单
        /// </summary>
        public String confirm_order_type { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public String lsc_suit_spec { get; set; }
        /// <summary>
        /// 菜品的套餐价格
        /// </summary>
        public decimal lsc_suit_price { get; set; }
        /// <summary>
        /// 菜品折扣率
        /// </summary>
        public int discount { get; set; }
        /// <summary>
        /// 需要请示操作的菜品
        /// </summary>
        public String ch_consult { get; set; }
        /// <summary>
        /// 请示原因
        /// </summary>
        public String reason { get; set; }

        /// <summary>
        /// 出品方案
        /// 传过来的出品方案
        /// </summary>
        public String printProjectId { get; set; }

        /// <summary>
        /// 是否已出品
        /// </summary>
        public bool isProduced { get; set; }

        /// <summary>
        /// 是否定折标识
        /// </summary>
        public string fixedYH { get; set; }
        /// <summary>
        /// 赠菜标识
        /// </summary>
        public string presentFlag { get; set; }
        /// <summary>
        /// 修正去重菜品判断
        /// </summary>
        public string is_need_repeat_check { get; set; }
    }
}
