/*
 * Holds member, login and points-calculation data in property classes, with no behavior beyond one
 * constructor default. MemberInfo and MemberIntegrationRuleInfo both carry the points fields: area
 * flag, calc type, calc time, calc base and amount base. They type ch_spec_calc and ch_int_calc
 * differently. DishTyoeCalc holds a per-type amount base and count.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    /// <summary>
    /// The amounts are decimals, while the member discount and the two birthday fields are strings,
    /// so arithmetic on those needs parsing first.
    /// </summary>
    public class MemberDepositPresent
    {
        public string present_type { get; set; }
        public string present_name { get; set; }
        public string vip_typeno { get; set; }
        public string vip_typename { get; set; }
        public string vip_discount { get; set; }
        public string sale_mode { get; set; }
        public decimal num_deposit { get; set; }
        public decimal present_amt { get; set; }
        public decimal present_rate { get; set; }
        public string deposit_mbirthday { get; set; }
        public string deposit_wbirthday { get; set; }
    }
    public class MemberInfo
    {
        public MemberInfo()
        {
            // Starts at 100 instead of the int default of 0, so a MemberInfo built without setting
            // the discount still reports 100.
            vip_discount = 100;
        }
        public string typeno { get; set; }
        public string typename { get; set; }
        public string memberCard { get; set; }
        public string memberNo { get; set; }
        public decimal point { get; set; }
        /// <summary>
        /// money is a string, while point and amount are decimals. Likewise vch_realamount (string)
        /// sits beside realamount (decimal) as a separate property, and nothing here keeps the two
        /// in sync.
        /// </summary>
        public string money { get; set; }
        public int ticketCount { get; set; }
        public decimal amount { get; set; }
        public string vch_realamount { get; set; }
        
        public decimal realamount{ get; set; }
        public int vip_discount { get; set; }

        public string ch_favourable { get; set; }
        public string mprice_type { get; set; }
        public string vip_name { get; set; }
        
        public string ch_attribute { get; set; }
        public string ch_projectno { get; set; }

        /// <summary>
        /// Nullable, so a member with no birthday on file holds null rather than DateTime.MinValue.
        /// OrderFinish takes dt_birthday and bth_flag under the same names.
        /// </summary>
        public DateTime? dt_birthday { get; set; }

        public string bth_flag { get; set; }
        public string ch_area_flag { get; set; }
        public string ch_calc_type { get; set; }

        public string ch_int_calc { get; set; }

        public int int_calc_time { get; set; }


        /// <summary>
        /// 积分计算基准
        /// </summary>
        public decimal num_amount { get; set; }
        /// <summary>
        /// 积分基础数
        /// </summary>
        public int int_calc { get; set; }
        /// <summary>
        /// 特殊类型金额百分比
        /// </summary>
        public string ch_spec_calc { get; set; }

        /// <summary>
        /// A nullable DateTime here, whereas Privilege.dt_limit is a string.
        /// </summary>
        public DateTime? dt_limit { get; set; }

        public int vch_sex { get; set; }

    }
    /// <summary>
    /// Every field here is a string, including Birthday and Sex, unlike MemberInfo's nullable
    /// DateTime birthday and int vch_sex.
    /// </summary>
    public class LoginViewModel
    {
        /// <summary>
        /// 与微生鲜会员关联的唯一序列
        /// </summary>
        public string SXId { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNo { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public string Birthday { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 可临时使用的临时令牌、有过期时间、过期后可以刷新续期
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        public string ValidateCode { get; set; }
    }
    /// <summary>
    /// ch_spec_calc and ch_int_calc are int here but strings in MemberInfo. Copying between the two
    /// needs parsing, and int.Parse on non-numeric text throws a FormatException.
    /// </summary>
    public class MemberIntegrationRuleInfo
    {
        public string ch_typeno { get; set; }

        public string vch_cardno { get; set; }

        public string vch_memberno { get; set; }
        public string ch_area_flag { get; set; }
        public string ch_calc_type { get; set; }
        public int int_calc_time { get; set; }
        public int int_calc { get; set; }

         /// <summary>
        /// 特殊类型金额百分比
        /// </summary>
        public int ch_spec_calc { get; set; }

        /// <summary>
        /// 积分计算基准
        /// </summary>
        public decimal num_amount { get; set; }
        public int ch_int_calc { get; set; }
    }
    /// <summary>
    /// Its num_calc has the same comment as MemberInfo.int_calc but a different name.
    /// </summary>
    public class DishTyoeCalc
    {
        /// <summary>
        /// 类别
        /// </summary>
        public string ch_type { get; set; }
        /// <summary>
        /// 积分计算基准
        /// </summary>
        public decimal num_amount { get; set; }
        /// <summary>
        /// 积分基础数
        /// </summary>
        public int num_calc { get; set; }
    }

    /// <summary>
    /// Carries the same three strings, payno, billno and tableno, that QueryBillOrderDish takes as
    /// parameters.
    /// </summary>
    public class OrderDishQu
    {
        /// <summary>
        /// 支付编号
        /// </summary>
        public string ch_payno { get; set; }
        /// <summary>
        /// 账单编号
        /// </summary>
        public string ch_billno { get; set; }
        /// <summary>
        /// 台位
        /// </summary>
        public string ch_tableno { get; set; }
    }

    public class MemberModel
    {
        /// <summary>
        /// 登录会员号
        /// </summary>
        public string MemberNo { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { get; set; }
    }
}
