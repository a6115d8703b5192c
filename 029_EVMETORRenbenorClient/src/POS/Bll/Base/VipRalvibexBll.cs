/*
 * Calculates loyalty points for a member card from one receipt's sale lines and payment lines, and
 * sends the point records to the local or the server data layer. A caller builds the class with
 * the receipt's two lists and then calls ComputerVipPiont. That call first writes deductions for
 * points spent as payment and loads the card type's settings. It then runs at most one of nine
 * earning rules, chosen by the pos_consume_type setting, applies date and birthday multipliers,
 * and writes the earned record plus an optional father-card record. The rules, the multiplier step
 * and the write step share state through instance fields, chiefly _totalPoints and _operDes, so
 * each receipt needs its own instance.
 */
using SIChineseCalendar = EVMETOR.Renbenor.BLL.ChineseCalendar;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.POS;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using System.Windows.Forms;
using System.Linq;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
	/// <summary>
	/// 业务逻辑类t_rm_vip_ralvibex 的摘要说明。
	/// </summary>
	public class VipRalvibexBll
	{
		/// <summary>
		/// Sale lines of the receipt. The rules read them and write temp_vip_jf back onto each
		/// eligible line. Every record builder reads element 0, so the list must not be empty.
		/// </summary>
		private List<t_rm_saleflow> _listSaleflow;
		/// <summary>
		/// Payment lines. Element 0 supplies sale_amount for consum_amt in the records. Payments
		/// with jf_flag "0", or with pay_way "GIF" in rules 4 and 9, reduce the points earned.
		/// </summary>
		private List<t_rm_payflow> _listPayflow;

		/// <summary>
		/// Running result of the selected rule. Rules 3, 4, 5, 6, 7 and 9 add to it with +=, and
		/// nothing resets it. A second calculation on the same instance therefore starts from the
		/// first one's total.
		/// </summary>
		private decimal _totalPoints;
        /// <summary>
        /// Sum of the negative points that either DisVipPoints overload computes for VIP payments.
        /// </summary>
        private decimal _DisPoints;
		/// <summary>
		/// Set from _listPayflow[0].sale_amount before the rule runs. Rule 2 declares a local of
		/// the same name, so the amount it computes stays local to that rule.
		/// </summary>
		private decimal _totalAmt;

		/// <summary>
		/// Card type used as the key for every GetVipRefValue and GetVipSet lookup during a
		/// calculation. It is set from card_type before InitSysParm runs.
		/// </summary>
		private string _vipType;
		/// <summary>
		/// Birthday taken from the card and compared by month and day in ComputerVipPiontTime.
		/// Without a value, that step ends before any birthday bonus.
		/// </summary>
		private DateTime? _birthday;
		/// <summary>
		/// Calendar selector for the birthday comparison. "农历" compares against today's
		/// Chinese-calendar month and day, any other value against the Gregorian date, and an empty
		/// value skips the birthday bonus.
		/// </summary>
		private string _bth_flag;
		/// <summary>
		/// Father card number. When it is non-empty and pos_father_jf parses above zero, a second
		/// points record is written for this card.
		/// </summary>
		private string _father_card;

        /// <summary>
        /// Only the value "1" turns on the month multiplier held in li_vip_birthday_n_m.
        /// </summary>
        string ls_vip_birthday_m;//会员生日当月积分指标
        string ls_pos_record_vip;
        string ls_consume_type;
        string ls_ralvibex_flag;
        /// <summary>
        /// Multiplier for the base points when today matches the birthday's month and day; it
        /// applies only when ls_vip_birthday is "1".
        /// </summary>
        decimal li_vip_birthday_num;
        decimal li_vip_birthday_n_m;
        /// <summary>
        /// Width of one class-code level. InitSysParm fixes it at 2, so rules 4 and 9 try code
        /// prefixes of 2 and 4 characters.
        /// </summary>
        int li_clslen;
        /// <summary>
        /// Any value other than "0" makes every line pass the eligibility test in the rules,
        /// whatever its spec_flag and plan_no.
        /// </summary>
        string ls_tjjf_flag;        //特价商品是否参积分
        /// <summary>
        /// Only the value "0" excludes lines whose spec_flag is "pv" in any letter case.
        /// </summary>
        string ls_vipjf_flag;       //会员价是否参积分
        /// <summary>
        /// When "1", points are truncated to whole numbers toward zero, both for the earned total
        /// and for the father-card share.
        /// </summary>
        string ls_ralvibex_int;
        /// <summary>
        /// Father-card ratio. The transaction overload scales the child's points by this value
        /// divided by ls_child_rate, while the list overload multiplies by this value alone.
        /// </summary>
        string ls_father_rate;
        /// <summary>
        /// Divisor for the father share, used in the transaction overload only. When TryDec turns
        /// it into 0, the child's points are passed on unscaled.
        /// </summary>
        string ls_child_rate;

        /// <summary>
        /// Read from pos_vipitem_point at each calculation. When it is "1", lines whose
        /// vip_ralvibex_flag is "0" are skipped in rules 1, 2 and 4 to 9.
        /// </summary>
        string IsVipitem_point;//VIP商品积分是否启用标志

        #region 积分额外备注
        /// <summary>
        /// Text written into oper_des. Each rule overwrites it, the birthday step appends to it,
        /// and the father-card write replaces it.
        /// </summary>
        string _operDes = string.Empty;
        /// <summary>
        /// The pos_vip_birthday setting; only "1" turns on the birthday-day multiplier.
        /// </summary>
        string ls_vip_birthday = string.Empty;
        #endregion

        /// <summary>
        /// Use this constructor before any calculation or record-building method, since those
        /// methods read _listSaleflow[0] and _listPayflow[0].
        /// </summary>
        public VipRalvibexBll(List<t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow)
        {
            _listSaleflow = listSaleflow;
            _listPayflow = listPayflow;
        }

        /// <summary>
        /// Leaves both lists null. On such an instance, ComputerVipPiont returns false at its
        /// guard, and only the methods that never touch the lists can be used: settings lookup,
        /// GetVipSet, Insert, Update and the point queries.
        /// </summary>
        public VipRalvibexBll()
        { 
        }

        /// <summary>
        /// 退货时产生积分退单,非连网时了解
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        public bool ComputerRetPoint(string sourceFlowNo, string newFlowNo, t_rm_vip_info vipInfo, IDbTransaction objTrans)
        {
            bool reVal = false;
            // Return points are written only when connected to the server. The card's return
            // record is written first, from the first payment line's branch, operator and sale
            // amount. Then comes the father-card return with an amount of 0. A false from either
            // write stops the method with false, and offline it returns false without writing
            // anything.
            if (GConn.IsConnectServer)
            {
                reVal = GConn.ServerDal.InsertRetPoint(sourceFlowNo, newFlowNo, vipInfo.card_id, _listPayflow[0].branch_no, _listPayflow[0].oper_id, _listPayflow[0].sale_amount, objTrans);
                if (!reVal)
                    return false;
				// The father-card return receives the card's father_card and a fixed amount of 0.
				reVal = GConn.ServerDal.InsertRetFarPoint(sourceFlowNo, newFlowNo, vipInfo.card_id, vipInfo.father_card, _listPayflow[0].branch_no, _listPayflow[0].oper_id, 0, objTrans);
				if (!reVal)
					return false;
            }
			else
			{
				return false;
			}
            return true;
        }

        public bool ComputerRetPoint(string sourceFlowNo, string newFlowNo, t_rm_vip_info vipInfo, List<PosSqlClass> posSqlList)
        {
            // Same server-only return write as above, but it passes posSqlList instead of a
            // transaction and ignores InsertRetPoint's result. It therefore returns true whenever
            // the server is connected, and no father-card return is written here.
            if (GConn.IsConnectServer)
            {
                GConn.ServerDal.InsertRetPoint(sourceFlowNo, newFlowNo, vipInfo.card_id, _listPayflow[0].branch_no,
                    _listPayflow[0].oper_id, _listPayflow[0].sale_amount, posSqlList);
               
            }
			else
			{
				return false;
			}
            return true;
        }


        /// <summary>
        /// 根据会员规则积分
        /// </summary>
        /// <param name="VipInfo">会员卡信息</param>
        /// <param name="acclist">返回积分记录</param>
        /// <returns></returns>
       public bool ComputerVipPiont(t_rm_vip_info VipInfo, ref  t_rm_vip_acclist acclist, IDbTransaction objTrans)
        {
            // A null card or either list makes the method return false before anything is written.
            if (VipInfo == null || _listSaleflow == null || _listPayflow == null)
                return false;

            // Points spent as payment are recorded first. If that write fails, nothing is earned
            // and the method returns false.
            if (!DisVipPoints(VipInfo, objTrans))
                return false;

            // The card type's rule number selects the earning rule below, and an empty value
            // counts as having no rule.
            string consume_type = GetVipRefValue(VipInfo.card_type, "pos_consume_type");
            IsVipitem_point = GetVipRefValue(VipInfo.card_type, "pos_vipitem_point");
            // A card with ralvibex_flag "0", or a card type with no rule, still gets a zero-point
            // record carrying the explanation. The method then returns whether that insert
            // affected any rows, and acclist is left as the caller passed it.
            if (VipInfo.ralvibex_flag == "0" || consume_type == string.Empty)
            {
                _operDes = "会员卡[" + VipInfo.card_no + "]未设置积分规则，不积分！";
                t_rm_vip_acclist model = new t_rm_vip_acclist();
                model.card_id = VipInfo.card_id;
                model.card_no = VipInfo.card_no;
                model.card_type = VipInfo.card_type;
                model.branch_no = _listSaleflow[0].branch_no;
                model.oper_type = "0";
                model.oper_id = _listSaleflow[0].oper_id;
                model.ope_date = DateTime.Now;
                model.flow_no = _listSaleflow[0].flow_no;
                model.consum_amt = _listPayflow[0].sale_amount;
                model.ralvibex_num = 0;
                model.oper_des = _operDes;
                return Insert(model, objTrans) > 0;
            }

            _birthday = SIString.TryDateTime(VipInfo.birthday, Convert.ToDateTime("1900-01-01"));
            _bth_flag = SIString.TryStr(VipInfo.bth_flag);
            _vipType = VipInfo.card_type;
            _father_card = VipInfo.father_card;
            // Settings must load before the rule runs, because the rules read ls_tjjf_flag,
            // ls_vipjf_flag and ls_ralvibex_flag.
            InitSysParm(_vipType);
            _totalAmt = _listPayflow[0].sale_amount;
            // A value outside "1" to "9" runs no rule. _totalPoints then keeps its prior value, 0
            // on a new instance, and the multiplier and write steps still run.
            if (consume_type == "1")
            {
                ComputerVipPiont1();
            }
            else if (consume_type == "2")
            {
                ComputerVipPiont2();
            }
            else if (consume_type == "3")
            {
                ComputerVipPiont3();
            }
            else if (consume_type == "4")
            {
                ComputerVipPiont4();
            }
            else if (consume_type == "5")
            {
                ComputerVipPiont5();
            }
            else if (consume_type == "6")
            {
                ComputerVipPiont6();
            }
            else if (consume_type == "7")
            {
                ComputerVipPiont7();
            }
            else if (consume_type == "8")
            {
                ComputerVipPiont8();
            }
            else if (consume_type == "9")
            {
                ComputerVipPiont9();
            }
            // Date and birthday multipliers change _totalPoints before it is written.
            ComputerVipPiontTime();

            // Writes the earned record, the offline card update and the optional father-card
            // record, and its result is the method's result.
            return ComputerVipPiontUpdate(VipInfo, ref acclist, objTrans);
        }


        public bool ComputerVipPiont(t_rm_vip_info VipInfo, ref t_rm_vip_acclist acclist, List<PosSqlClass> posSqlList)
        {
            // List-based counterpart of the method above. DisVipPoints and the record writes pass
            // posSqlList to the server data layer. Offline, Insert(model, posSqlList) returns 0,
            // so DisVipPoints makes this overload return false as soon as it meets a VIP payment.
            if (VipInfo == null || _listSaleflow == null || _listPayflow == null)
                return false;

            if (!DisVipPoints(VipInfo, posSqlList))
                return false;

            string consume_type = GetVipRefValue(VipInfo.card_type, "pos_consume_type");
            IsVipitem_point = GetVipRefValue(VipInfo.card_type, "pos_vipitem_point");
            // Unlike the transaction overload, the no-rule path still runs ComputerVipPiontUpdate,
            // which passes a record to Insert. This path then returns false whatever that write
            // did.
            if (VipInfo.ralvibex_flag == "0" || consume_type == string.Empty)
            {
                _operDes = "会员卡[" + VipInfo.card_no + "]未设置积分规则，不积分！";
                ComputerVipPiontUpdate(VipInfo, ref acclist, posSqlList);
                return false;
            }

            _birthday = SIString.TryDateTime(VipInfo.birthday, Convert.ToDateTime("1900-01-01"));
            _bth_flag = SIString.TryStr(VipInfo.bth_flag);
            _vipType = VipInfo.card_type;
            _father_card = VipInfo.father_card;
            InitSysParm(_vipType);
            _totalAmt = _listPayflow[0].sale_amount;
            if (consume_type == "1")
            {
                ComputerVipPiont1();
            }
            else if (consume_type == "2")
            {
                ComputerVipPiont2();
            }
            else if (consume_type == "3")
            {
                ComputerVipPiont3();
            }
            else if (consume_type == "4")
            {
                ComputerVipPiont4();
            }
            else if (consume_type == "5")
            {
                ComputerVipPiont5();
            }
            else if (consume_type == "6")
            {
                ComputerVipPiont6();
            }
            else if (consume_type == "7")
            {
                ComputerVipPiont7();
            }
            else if (consume_type == "8")
            {
                ComputerVipPiont8();
            }
            else if (consume_type == "9")
            {
                ComputerVipPiont9();
            }
            ComputerVipPiontTime();

            // Returns false when the final points are zero, even though the record was already
            // passed to Insert.
            return ComputerVipPiontUpdate(VipInfo, ref acclist, posSqlList);
        }

        /// <summary>
        /// 获取会员系统参数
        /// </summary>
        /// <param name="vipType">会员类别</param>
        /// <param name="varID">变量</param>
        /// <returns></returns>
        public string GetVipRefValue(string cardType, string varID)
        {
            // Settings always come from the local database, whether or not the server is
            // connected.
            return GConn.LocalDal.GetVipRefValue(cardType, varID);
        }
       /// <summary>
       /// 插入会员消费记录
       /// </summary>
       /// <param name="modelInterface">积分记录</param>
       /// <returns></returns>
        public int Insert(t_rm_vip_acclist modelInterface, IDbTransaction objTrans)
        {
            // With IsTranferSale set, the local data layer is used. Otherwise a SqlTransaction
            // sends the insert to the server data layer, and any other transaction type sends it
            // to the local one. The transaction passed must belong to the database where the
            // record should land.
            if (AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.Insert(modelInterface, objTrans);
            }
            else
            {
                //如果是服务器事务，用到服务器库
                if (objTrans is SqlTransaction)
                {
                    return GConn.ServerDal.Insert(modelInterface, objTrans);
                }

                return GConn.LocalDal.Insert(modelInterface, objTrans);
            }
        }

        public int Insert(t_rm_vip_acclist modelInterface, List<PosSqlClass> posSqlList)
        {
            // Writes only when connected. Offline it returns 0, which callers that check the count
            // treat as a failure.
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.Insert(modelInterface, posSqlList);
            }
            else
            {
                return 0;
            }
        }

        public int Update(string cardID, decimal saleAmt, decimal totalPoints, IDbTransaction objTrans)
        {
            // The IsTranferSale branch and the offline branch call the local Update without
            // objTrans, so their change is outside that transaction. Only the connected branch
            // passes it.
            if (AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.Update(cardID, saleAmt, totalPoints);
            }    
            else if(GConn.IsConnectServer)
            {
                return GConn.ServerDal.Update(cardID, saleAmt, totalPoints, objTrans);
            }
            else
            {
                return GConn.LocalDal.Update(cardID, saleAmt, totalPoints);
            }
        }

        public t_rm_vip_set GetVipSet(string vip_type, string jf_type, string item_clsno, decimal amt)
        {
            t_rm_vip_set model = null;
            // Passes |amt|, so a negative receipt amount looks up the same rows as the positive
            // one. An empty table gives null and otherwise the first row is mapped.
            DataTable dt = GConn.LocalDal.GetVipSet(vip_type, jf_type, item_clsno, Math.Abs(amt));
            if (dt.Rows.Count <= 0)
            {
                return model;
            }
            return DataRowToIEntitySet(dt.Rows[0]);
        }

        public t_rm_vip_set GetVipSet(string vip_type, string jf_type, string item_clsno)
        {
            t_rm_vip_set model = null;
            // Lookup without an amount. Rules 4 and 9 use it to find a row by code or code prefix
            // and take the first row returned.
            DataTable dt = GConn.LocalDal.GetVipSet(vip_type, jf_type, item_clsno);
            if (dt.Rows.Count <= 0)
            {
                return model;
            }
            return DataRowToIEntitySet(dt.Rows[0]);
        }

        public t_rm_vip_set DataRowToIEntitySet(DataRow row)
        {
            // Maps one row through the SIString converters. The row must contain all eight columns
            // named here, because a missing column name makes the DataRow indexer throw.
            return new t_rm_vip_set()
            {
                vip_type = SIString.TryStr(row["vip_type"]),
                jf_type = SIString.TryStr(row["jf_type"]),
                vip_item_cls = SIString.TryStr(row["vip_item_cls"]),
                low_amt = SIString.TryDec(row["low_amt"]),
                high_amt = SIString.TryDec(row["high_amt"]),
                vip_amt = SIString.TryDec(row["vip_amt"]),
                vip_num = SIString.TryInt(row["vip_num"]),
                memo= SIString.TryStr(row["memo"])
            };
        }

        public DataTable GetVipSet(string vipType, string js_type, decimal amt)
        {
            // Returns every matching row rather than just the first. Rules 5 and 7 walk all rows
            // as tiers, while rules 6 and 8 use only row 0.
            return GConn.LocalDal.GetVipSet(vipType, js_type, Math.Abs(amt));
        }

#region 积分设置
        private void InitSysParm(string is_vip_type)
        {
            // Loads the card type's settings into fields. It runs once per calculation, after
            // _vipType is set and before any rule.
            ls_vip_birthday = SIString.TryStr(GetVipRefValue(is_vip_type, "pos_vip_birthday"), "0");
            li_vip_birthday_num = SIString.TryDec(GetVipRefValue(is_vip_type, "pos_vip_birthday_num"));
            ls_vip_birthday_m = SIString.TryStr(GetVipRefValue(is_vip_type, "pos_vip_birthday_m"), "0");
            li_vip_birthday_n_m = SIString.TryDec(GetVipRefValue(is_vip_type, "pos_vip_birthday_n_m"));
            // Fixed class-level width used by rules 4 and 9 for their prefix lookups.
            li_clslen = 2;
            ls_pos_record_vip = GetVipRefValue(is_vip_type, "pos_record_vip");
            ls_consume_type = GetVipRefValue(is_vip_type, "pos_consume_type");
            ls_ralvibex_flag = GetVipRefValue(is_vip_type, "pos_vipitem_point");
            // The loaded value is overwritten at once. As a result, the ls_ralvibex_flag test in
            // rules 1 and 2 always passes, and only the line flag and IsVipitem_point decide
            // whether a line is skipped.
            ls_ralvibex_flag = "1";//修改商品積分為捨棄計算，給予商品都可以積分
            ls_tjjf_flag = GetVipRefValue(is_vip_type, "pos_vip_policy");
            ls_vipjf_flag = GetVipRefValue(is_vip_type, "pos_vipprice_point");
            ls_ralvibex_int = GetVipRefValue(is_vip_type, "pos_vip_ralvibex_int");
            ls_father_rate = GetVipRefValue(is_vip_type, "pos_father_jf");
            ls_child_rate = GetVipRefValue(is_vip_type, "pos_child_jf");
        }

        #region 1.固定额积分

        /// <summary>
        /// 固定额积分
        /// </summary>
        /// <returns></returns>
        private decimal ComputerVipPiont1()
        {
            decimal _totalDisJf = 0;
            decimal _ljPoints = 0, retDiscPoint = 0, retSingPoint;
            decimal _ljAmt = 0;

            // Amounts paid with payment types whose jf_flag is "0" are summed here and later
            // subtracted from the weighted point base.
            foreach (t_rm_payflow payflow in _listPayflow)
            {
                if (payflow.jf_flag == "0")
                {//该付款方式不参与积分
                    _totalDisJf += payflow.convert_amt;
                }
            }
           
            foreach (t_rm_saleflow saleflow in _listSaleflow)
            {
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                { //赠送 或挂单回收
                    continue;
                }

                if (ls_ralvibex_flag == "1" && saleflow.vip_ralvibex_flag == "0" && IsVipitem_point == "1")
                { //VIP商品不积分
                    continue;
                }

                // The same eligibility test appears in every rule. A line passes when its
                // spec_flag is "pv" or blank and it has no plan_no, or when ls_tjjf_flag is not
                // "0". Lines that fail simply fall through without adding anything.
                if (((SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(saleflow.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(saleflow.plan_no).Trim())) || ls_tjjf_flag != "0")
                {//特价商品非整单积分，单品不积分

                    if (SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                    {//会员价商品不积分
                        continue;
                    }

                    // _ljAmt is the plain eligible amount shown in the description, while
                    // _ljPoints is the weighted base the points come from.
                    _ljAmt += saleflow.sale_money;
                    // The per-item multiplier is stored on the line. When none is found the value
                    // is 0, and the line counts at face value.
                    saleflow.temp_vip_jf = GetVipJfValue(_vipType, saleflow);
                    if (saleflow.temp_vip_jf > 0)
                        _ljPoints += saleflow.sale_money * saleflow.temp_vip_jf;
                    else
                        _ljPoints += saleflow.sale_money;
                }

            }

            // If the non-point payments reach the weighted base in magnitude, the base becomes 0;
            // otherwise they are subtracted from it.
            if (Math.Abs(_totalDisJf) > 0)
            {
                if (Math.Abs(_totalDisJf) >= Math.Abs(_ljPoints))
                {
                    _ljPoints = 0;
                }
                else
                {
                    _ljPoints -= _totalDisJf;
                }
            }

            // pos_byonly_limit is the amount per step and pos_byonly_limitnum the points per step;
            // a step amount of zero or below gives no points. Example: a line of 60 with
            // multiplier 2 and a line of 40 with none give a base of 160. A 30 non-point payment
            // leaves 130, and at 10 per 1 point that is 13 points.
            retDiscPoint = SIString.TryDec(GetVipRefValue(_vipType, "pos_byonly_limit"));
            retSingPoint = SIString.TryDec(GetVipRefValue(_vipType, "pos_byonly_limitnum"), 1);
            if (retDiscPoint <= 0)
                 _totalPoints = 0;
            else
            {
                _totalPoints = _ljPoints / retDiscPoint * retSingPoint;
            }

            //解释说明此时积分额的计算过程
            _operDes = "固定额积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(_ljAmt)) + "],比例[" + SIString.TryStr(retDiscPoint) + "元积" + SIString.TryStr(Math.Round(retSingPoint, 2)) + "分]";
            // Each rule returns 1, and the dispatching methods ignore the value.
            return 1;
        }

        private decimal GetVipJfValue(string vipType, t_rm_saleflow saleflow)
        {
            // Connected, the server data layer resolves the multiplier from the whole line.
            // Offline, the local data layer is tried by item number ("i"), then by class code
            // ("c"), then by brand ("b"). Each later lookup runs only while the value so far is 0.
            decimal _vip_jf_value = 0;

            if (GConn.IsConnectServer)
            {
                _vip_jf_value = GConn.ServerDal.GetVipIfValue(_vipType, saleflow);
            }
            else
            {
                _vip_jf_value = GConn.LocalDal.GetVipIfValue(_vipType, saleflow.item_no, "i");

                if (_vip_jf_value == 0)
                {//按商品类别取
                    string clsno = saleflow.item_clsno;

                    // Class codes are tried from the longest down, dropping two characters each
                    // time while at least two remain. "010203" tries "010203", "0102" and "01",
                    // and a code of odd length such as "01020" tries only "01020" and "010". A
                    // null item_clsno throws at Length.
                    for (int i = clsno.Length; i >= 2; i -= 2)
                    {
                        _vip_jf_value = GConn.LocalDal.GetVipIfValue(_vipType, clsno, "c");
                        if (_vip_jf_value > 0)
                            break;
                        clsno = clsno.Substring(0, clsno.Length - 2);
                    }
                }

                if (_vip_jf_value == 0)
                {//按商品品牌取
                    _vip_jf_value = GConn.LocalDal.GetVipIfValue(_vipType, saleflow.item_brand, "b");
                }
            }
            return _vip_jf_value;
        }

        #endregion

        #region 2.按消费次数积分
        /// <summary>
        /// 按消费次数积分
        /// </summary>
        /// <returns></returns>
        private decimal ComputerVipPiont2()
        {
            decimal _totalDisJf = 0;
            decimal limitNum = 0;
            decimal _totalAmt = 0;
            decimal limitAmt = 0;

            // Uses the same non-point payment sum and eligibility filter as rule 1, but the
            // eligible amount is unweighted; this rule looks up no per-item multiplier.
            foreach (t_rm_payflow payflow in _listPayflow)
            {
                if (payflow.jf_flag == "0")
                {//该付款方式不参与积分
                    _totalDisJf += payflow.convert_amt;
                }
            }

            foreach (t_rm_saleflow saleflow in _listSaleflow)
            {
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                { //赠送 或挂单回收
                    continue;
                }

                if (ls_ralvibex_flag == "1" && saleflow.vip_ralvibex_flag == "0" && IsVipitem_point == "1")
                { //VIP商品不积分
                    continue;
                }

                if (((SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(saleflow.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(saleflow.plan_no).Trim())) || ls_tjjf_flag != "0")
                {//特价商品非整单积分，单品不积分

                    if (SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                    {//会员价商品不积分
                        continue;
                    }

                    _totalAmt += saleflow.sale_money;

                }
            }

            // Non-point payments at least equal to the eligible amount leave nothing to reward;
            // otherwise they are subtracted from it.
            if (Math.Abs(_totalDisJf) > 0)
            {
                if (Math.Abs(_totalDisJf) >= Math.Abs(_totalAmt))
                {
                    _totalPoints = 0;
                    _totalAmt = 0;
                }
                else
                {
                    _totalAmt -= _totalDisJf;
                }
            }

            // Example: an eligible 120 with pos_bytiem_score 100 and pos_bytiem_limit 1 gives 1
            // point, an eligible 80 gives 0, and an eligible -120 gives -1.
            limitAmt = SIString.TryDec(GetVipRefValue(_vipType, "pos_bytiem_score"));
            limitNum = SIString.TryDec(GetVipRefValue(_vipType, "pos_bytiem_limit"));
            // Rule 2 awards one fixed count per receipt once the eligible amount exceeds the
            // threshold in magnitude. A negative amount gives the negated count.
            if (Math.Abs(_totalAmt) > Math.Abs(limitAmt))
            {
                if (limitAmt <= 0)
                    _totalPoints = 0;
                else if (_totalAmt < 0)
                   _totalPoints = -limitNum;
                else
                    _totalPoints = limitNum;
            }
            else
            {
                _totalPoints = 0;
            }

            // The amount is rounded to 2 places for the description only.
            _operDes = "消费次数积分:消费额满[" + SIString.TryStr(Math.Round(_totalAmt, 2)) + "]元,比例[" + SIString.TryStr(limitNum) + "]";
            return 1;
        }
        #endregion

        #region 3.按单品的积分值积分

        /// <summary>
        /// 按单品的积分值积分
        /// </summary>
        /// <returns></returns>
        private decimal ComputerVipPiont3()
        {
            // Points come from each line's own vip_ralvibex_num times its quantity, times the
            // looked-up multiplier when that is positive. Payments are not subtracted in this
            // rule. A line flag of "0" excludes the line whatever IsVipitem_point holds, and lines
            // with vip_ralvibex_num of zero or below are skipped. Example: value 5, quantity 3 and
            // multiplier 2 give 30 points.
            decimal _ljAmt = 0;

            foreach (t_rm_saleflow saleflow in _listSaleflow)
            {
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                {//赠送
                    continue;
                }

                if (saleflow.vip_ralvibex_flag == "0")
                {//会员不积分
                    continue;
                }

                if (saleflow.vip_ralvibex_num <= 0)
                {
                    continue;
                }
                if (((SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(saleflow.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(saleflow.plan_no).Trim())) || ls_tjjf_flag != "0")
                {//特价商品非整单积分，单品不积分

                    if (SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                    {//会员价商品不积分
                        continue;
                    }

                    // _ljAmt feeds only the description text.
                    _ljAmt += saleflow.sale_money;
                    saleflow.temp_vip_jf = GetVipJfValue(_vipType, saleflow);
                    if (saleflow.temp_vip_jf > 0)
                        _totalPoints += saleflow.vip_ralvibex_num * saleflow.temp_vip_jf * saleflow.sale_qnty;
                    else
                        _totalPoints +=  saleflow.vip_ralvibex_num * saleflow.sale_qnty;
                }
            }

            _operDes = "按单品的积分值积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(_ljAmt, 2)) + "]";
            return 1;
        }
        #endregion

        #region 4.按类别积分

        /// <summary>
        /// 按类别积分
        /// </summary>
        /// <returns></returns>
        private decimal ComputerVipPiont4()
        {
            // _giftAmt totals every payment's convert_amt times coin_rate and is the denominator
            // for the deduction at the end of the rule.
            decimal _ljAmt = 0;
            decimal _giftAmt = 0;

            foreach (t_rm_payflow payflow in _listPayflow)
            {
                _giftAmt += payflow.convert_amt * payflow.coin_rate;
            }

            t_rm_vip_set model;
            decimal limit_amt, limit_num, vip_amt, vip_num;
            foreach (t_rm_saleflow saleflow in _listSaleflow)
            {
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                    continue;
                if (saleflow.vip_ralvibex_flag == "0" && IsVipitem_point == "1")
                    continue;
                if (((SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(saleflow.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(saleflow.plan_no).Trim())) || ls_tjjf_flag != "0")
                {
                    if (SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                        continue;

                    // Rule "4" row lookup tries the full class code, then its first two
                    // characters, then its first four, and stops at the first match. "010203"
                    // tries "010203", "01" and "0102" in that order.
                    string jfs_no = saleflow.item_clsno;

                    model = GetVipSet(_vipType, "4", jfs_no);
                    if (model == null && jfs_no.Length >= li_clslen)
                    {
                        model = GetVipSet(_vipType, "4", jfs_no.Substring(0, li_clslen));
                    }
                    if (model == null && jfs_no.Length >= li_clslen * 2)
                    {
                        model = GetVipSet(_vipType, "4", jfs_no.Substring(0, li_clslen * 2));
                    }

                    // The multiplier defaults to 1 here, so every eligible line counts at least at
                    // face value.
                    saleflow.temp_vip_jf = GetVipJfValue(_vipType, saleflow);
                    _ljAmt += saleflow.sale_money;
                    saleflow.temp_vip_jf = saleflow.temp_vip_jf > 0 ? saleflow.temp_vip_jf : 1;
                    if (model == null)
                    {
                        // Without a class row, pos_consume_score is the amount per step and
                        // pos_consume_scorenum the points per step, and a zero step amount gives
                        // the line nothing. Example: 50 at multiplier 1, with 10 per 2 points,
                        // adds 10.
                        limit_amt = SIString.TryDec(GetVipRefValue(_vipType, "pos_consume_score"));
                        limit_num = SIString.TryDec(GetVipRefValue(_vipType, "pos_consume_scorenum"), 1);
                        if (limit_amt != 0)
                            _totalPoints += saleflow.sale_money * saleflow.temp_vip_jf / limit_amt * limit_num;
                    }
                    else
                    {
                        // With a class row, its vip_amt and vip_num take the same roles as the two
                        // fallback settings.
                        vip_amt = model.vip_amt;
                        vip_num = SIString.TryDec(model.vip_num);
                        if (vip_amt != 0)
                            _totalPoints += saleflow.sale_money * saleflow.temp_vip_jf / vip_amt * vip_num;
                    }
                }
            }
            // Each payment with pay_way "GIF" or jf_flag "0" cuts the running total by its share
            // of _giftAmt, one payment after another, so the cuts compound. Example: 100 points,
            // payments totalling 200 and two such payments of 50 at coin_rate 1 give 75 after the
            // first cut and 56.25 after the second.
            foreach (t_rm_payflow payflow in _listPayflow)
            {
                if (payflow.pay_way == "GIF" || payflow.jf_flag == "0")
                {
                    decimal _nowAmt = payflow.pay_amount * payflow.coin_rate;
                    decimal _bl = _giftAmt == 0 ? 0 : _nowAmt / _giftAmt;

                    _totalPoints -= _totalPoints * _bl;
                }
            }

            _operDes = "按类别积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(_ljAmt, 2)) + "]";
            return 1;
        }
        #endregion

        #region 9.按品牌积分

        /// <summary>
        /// 按品牌积分
        /// </summary>
        /// <returns></returns>
        private decimal ComputerVipPiont9()
        {
            // Follows rule 4's flow with the brand code instead of the class code, rule number
            // "9", and the fallback settings pos_ppconsume_score and pos_ppconsume_jfnum. The
            // prefix tries use the brand's first two and then first four characters.
            decimal _ljAmt = 0;
            decimal _giftAmt = 0;

            foreach (t_rm_payflow payflow in _listPayflow)
            {
                _giftAmt += payflow.convert_amt * payflow.coin_rate;
            }

            t_rm_vip_set model;
            decimal amount, jf_num;
            foreach (t_rm_saleflow saleflow in _listSaleflow)
            {
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                    continue;
                if (saleflow.vip_ralvibex_flag == "0" && IsVipitem_point == "1")
                    continue;
                if (((SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(saleflow.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(saleflow.plan_no).Trim())) || ls_tjjf_flag != "0")
                {
                    if (SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                        continue;

                    string jfs_no = saleflow.item_brand;

                    model = GetVipSet(_vipType, "9", jfs_no);
                    // A null item_brand throws at Length when no row was found for the full code.
                    if (model == null && jfs_no.Length >= li_clslen)
                    {
                        model = GetVipSet(_vipType, "9", jfs_no.Substring(0, li_clslen));
                    }
                    if (model == null && jfs_no.Length >= li_clslen * 2)
                    {
                        model = GetVipSet(_vipType, "9", jfs_no.Substring(0, li_clslen * 2));
                    }

                    saleflow.temp_vip_jf = GetVipJfValue(_vipType, saleflow);
                    _ljAmt += saleflow.sale_money;
                    saleflow.temp_vip_jf = saleflow.temp_vip_jf > 0 ? saleflow.temp_vip_jf : 1;
                    if (model == null)
                    {
                        amount = SIString.TryDec(GetVipRefValue(_vipType, "pos_ppconsume_score"));
                        jf_num = SIString.TryDec(GetVipRefValue(_vipType, "pos_ppconsume_jfnum"));
                        if (amount != 0)
                            _totalPoints += saleflow.sale_money * saleflow.temp_vip_jf / amount * jf_num;
                    }
                    else
                    {
                        amount = model.vip_amt;
                        jf_num = SIString.TryDec(model.vip_num);
                        if (amount != 0)
                            _totalPoints += saleflow.sale_money * saleflow.temp_vip_jf / amount * jf_num;
                    }
                }
            }

            // Applies the same compounding cut for "GIF" and jf_flag "0" payments as in rule 4.
            foreach (t_rm_payflow payflow in _listPayflow)
            {
                if (payflow.pay_way == "GIF" || payflow.jf_flag == "0")
                {
                    decimal _nowAmt = payflow.pay_amount * payflow.coin_rate;
                    decimal _bl = _giftAmt == 0 ? 0 : _nowAmt / _giftAmt;

                    _totalPoints -= _totalPoints * _bl;
                }
            }

            _operDes = "按品牌积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(_ljAmt, 2)) + "]";
            return 1;
        }
        #endregion

        #region 5.单品分段积分
        /// <summary>
        /// 单品分段积分
        /// </summary>
        /// <returns></returns>
        private decimal ComputerVipPiont5()
        {
            decimal lj_amt = 0;

            List<t_rm_saleflow> itemSaleList = new List<t_rm_saleflow>();
            // flag turns false when any line has sell_way "B", even a line skipped below, and the
            // final total is then negated.
            bool flag = true;
            t_rm_saleflow temp;
            foreach (t_rm_saleflow saleflow in _listSaleflow)
            {

                if (saleflow.sell_way == "B")
                    flag = false;
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                    continue;

                if (saleflow.vip_ralvibex_flag == "0" && IsVipitem_point == "1")
                    continue;
                if (((SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(saleflow.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(saleflow.plan_no).Trim())) || ls_tjjf_flag != "0")
                {
                    if (SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                        continue;

                    saleflow.temp_vip_jf = GetVipJfValue(_vipType, saleflow);
                    saleflow.temp_vip_jf = saleflow.temp_vip_jf > 0 ? saleflow.temp_vip_jf : 1;

                    // Lines are merged by item_no so that tiers apply to each item's total amount.
                    // The merged entry keeps the multiplier of the first line seen for that item.
                    temp = itemSaleList.Find(a => a.item_no == saleflow.item_no);

                    if (temp == null)
                    {
                        temp = new t_rm_saleflow();
                        temp.item_no = saleflow.item_no;
                        temp.sale_money = saleflow.sale_money;
                        temp.temp_vip_jf = saleflow.temp_vip_jf;
                        itemSaleList.Add(temp);
                    }
                    else
                    {
                        temp.sale_money += saleflow.sale_money;
                    }
                }
            }

            foreach (t_rm_saleflow saleflow in itemSaleList)
            {
                decimal curPoint = 0;
                // Rule "5" rows are fetched for the item's absolute amount. Items with no rows
                // earn nothing and are left out of lj_amt.
                DataTable dt = GetVipSet(_vipType, "5", Math.Abs(saleflow.sale_money));
                if (dt != null && dt.Rows.Count > 0)
                {
                    decimal vipAmt, vipNum, lowAmt, highAmt;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        vipAmt = SIString.TryDec(dt.Rows[i]["vip_amt"]);
                        vipNum = SIString.TryDec(dt.Rows[i]["vip_num"]);
                        lowAmt = SIString.TryDec(dt.Rows[i]["low_amt"]);
                        highAmt = SIString.TryDec(dt.Rows[i]["high_amt"]);
                        if (vipAmt != 0)
                        {
                            // Row 0 counts from its low_amt up to the item amount, and every later
                            // row counts its full band from low_amt to high_amt. Each slice earns
                            // vip_num per vip_amt. Example: if rows (100–200, 10, 2) and (0–100,
                            // 10, 1) come back for an item of 150, the points are (150−100)/10×2 =
                            // 10 plus 100/10×1 = 10, so 20 before the multiplier.
                            if (i == 0)
                                curPoint += (Math.Abs(saleflow.sale_money) - lowAmt) / vipAmt * vipNum;
                            else
                                curPoint += (highAmt - lowAmt) / vipAmt * vipNum;
                        }
                    }

                    _totalPoints += curPoint * saleflow.temp_vip_jf;

                    lj_amt += saleflow.sale_money;
                }
            }
            // The negation applies to the whole total, not item by item.
            if (!flag)
                _totalPoints = -_totalPoints;
            
            _operDes = "单品分段积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(lj_amt, 2)) + "]";
            return 1;
        }
        #endregion

        #region 6.单品满额积分
        /// <summary>
        /// 单品满额积分
        /// </summary>
        /// <returns></returns>
        private decimal ComputerVipPiont6()
        {
            decimal lj_amt = 0;

            // Merges lines by item_no exactly as rule 5 does.
            List<t_rm_saleflow> itemSaleList = new List<t_rm_saleflow>();
            bool flag = true;
            t_rm_saleflow temp;
            foreach (t_rm_saleflow saleflow in _listSaleflow)
            {

                if (saleflow.sell_way == "B")
                    flag = false;
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                    continue;

                if (saleflow.vip_ralvibex_flag == "0" && IsVipitem_point == "1")
                    continue;
                if (((SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(saleflow.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(saleflow.plan_no).Trim())) || ls_tjjf_flag != "0")
                {
                    if (SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                        continue;

                    saleflow.temp_vip_jf = GetVipJfValue(_vipType, saleflow);
                    saleflow.temp_vip_jf = saleflow.temp_vip_jf > 0 ? saleflow.temp_vip_jf : 1;

                    temp = itemSaleList.Find(a => a.item_no == saleflow.item_no);

                    if (temp == null)
                    {
                        temp = new t_rm_saleflow();
                        temp.item_no = saleflow.item_no;
                        temp.sale_money = saleflow.sale_money;
                        temp.temp_vip_jf = saleflow.temp_vip_jf;
                        itemSaleList.Add(temp);
                    }
                    else
                    {
                        temp.sale_money += saleflow.sale_money;
                    }
                }
            }

            foreach (t_rm_saleflow saleflow in itemSaleList)
            {
                decimal curPoint = 0;
                // Only row 0 is used, and the item's whole absolute amount earns vip_num per
                // vip_amt. Example: 250 at 50 per 3 gives 15 before the multiplier.
                DataTable dt = GetVipSet(_vipType, "6", Math.Abs(saleflow.sale_money));
                if (dt != null && dt.Rows.Count > 0)
                {
                    decimal vipAmt, vipNum;
                    vipAmt = SIString.TryDec(dt.Rows[0]["vip_amt"]);
                    vipNum = SIString.TryDec(dt.Rows[0]["vip_num"]);
                    if (vipAmt != 0)
                    {
                        curPoint += Math.Abs(saleflow.sale_money) / vipAmt * vipNum;
                    }

                    _totalPoints += curPoint * saleflow.temp_vip_jf;

                    lj_amt += saleflow.sale_money;
                }
            }
            if (!flag)
                _totalPoints = -_totalPoints;

            _operDes = "单品满额积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(lj_amt, 2)) + "]";
            return 1;
        }
        #endregion

        #region 7.整单额积分
        /// <summary>
        /// 整单额积分
        /// </summary>
        /// <returns></returns>
        private decimal ComputerVipPiont7()
        {
            // _totalJfAmt first sums the non-point payments and is then reused as the net rewarded
            // amount.
            decimal _totalJfAmt = 0;
            decimal _ljAmt = 0;
            decimal _curAmt = 0;

            decimal _vip_amt, _vip_num, low_amt, high_amt;
            bool flag = true;
            foreach (t_rm_payflow payflow in _listPayflow)
            {
                if (payflow.jf_flag == "0")
                {//该付款方式不参与积分
                    _totalJfAmt += payflow.convert_amt;
                }
            }
            foreach (t_rm_saleflow saleflow in _listSaleflow)
            {
                if (saleflow.sell_way == "B")
                    flag = false;
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                    continue;

                if (saleflow.vip_ralvibex_flag == "0" && IsVipitem_point == "1")
                    continue;
                if (((SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(saleflow.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(saleflow.plan_no).Trim())) || ls_tjjf_flag != "0")
                {
                    if (SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                        continue;

                    _ljAmt += saleflow.sale_money;
                }
            }

            // Points are given only when the eligible amount exceeds the non-point payments in
            // magnitude. The net amount is the difference of the two magnitudes, so it is
            // positive, and the sign comes from flag. Otherwise _totalPoints is left as it was and
            // the description shows 0.
            if (Math.Abs(_ljAmt) > Math.Abs(_totalJfAmt))
            {
                _totalJfAmt = Math.Abs(_ljAmt) - Math.Abs(_totalJfAmt);
               
                DataTable dt = GetVipSet(_vipType, "7", Math.Abs(_totalJfAmt));
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Tiers are summed as in rule 5: row 0 counts from low_amt to the net amount,
                    // and later rows count their full bands.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        _vip_amt = SIString.TryDec(dt.Rows[i]["vip_amt"]);
                        _vip_num = SIString.TryDec(dt.Rows[i]["vip_num"]);
                        low_amt = SIString.TryDec(dt.Rows[i]["low_amt"]);
                        high_amt = SIString.TryDec(dt.Rows[i]["high_amt"]);
                        if (_vip_amt != 0)
                        {
                            if (i == 0)
                                _totalPoints += (_totalJfAmt - low_amt) / _vip_amt * _vip_num;
                            else
                                _totalPoints += (high_amt -low_amt) / _vip_amt * _vip_num;
                        
                        }
                    }
                    // _curAmt carries the signed amount for the description.
                    _curAmt = _totalJfAmt;
                    if (!flag)
                    {
                        _totalPoints = -_totalPoints;
                        _curAmt = -_curAmt;
                    }
                }
            }

            _operDes = "整单阶梯积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(_curAmt, 2)) + "]";
            return 1;
        }

        #endregion

        #region 8.整单满额积分
        /// <summary>
        /// 整单满额积分
        /// </summary>
        /// <returns></returns>
        private decimal ComputerVipPiont8()
        {
            decimal _totalJfAmt = 0;
            decimal _ljAmt = 0;
            decimal _curAmt = 0;
            decimal _vip_amt, _vip_num;
            foreach (t_rm_payflow payflow in _listPayflow)
            {
                if (payflow.jf_flag == "0")
                {//该付款方式不参与积分
                    _totalJfAmt += payflow.convert_amt;
                }
            }

            bool flag = true;

            foreach (t_rm_saleflow saleflow in _listSaleflow)
            {
                if (saleflow.sell_way == "B")
                    flag = false;
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                    continue;

                if (saleflow.vip_ralvibex_flag == "0" && IsVipitem_point == "1")
                    continue;
                if (((SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(saleflow.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(saleflow.plan_no).Trim())) || ls_tjjf_flag != "0")
                {
                    if (SIString.TryStr(saleflow.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                        continue;

                    _ljAmt += saleflow.sale_money;
                }
            }

            // Computes the net as in rule 7, then uses only row 0 of rule "8", where the whole net
            // earns vip_num per vip_amt. The result is assigned, not added. Example: a net of 300
            // at 100 per 5 gives 15.
            if (Math.Abs(_ljAmt) > Math.Abs(_totalJfAmt))
            {
                _ljAmt = Math.Abs(_ljAmt) - Math.Abs(_totalJfAmt);
                DataTable dt = GetVipSet(_vipType, "8", Math.Abs(_ljAmt));
                if (dt != null && dt.Rows.Count > 0)
                {
                    _vip_amt = SIString.TryDec(dt.Rows[0]["vip_amt"]);
                    _vip_num = SIString.TryDec(dt.Rows[0]["vip_num"]);
                    if (_vip_amt != 0)
                    {
                        _totalPoints = _ljAmt / _vip_amt * _vip_num;
                        _curAmt = _ljAmt;
                        if (!flag)
                        {
                            _totalPoints = -_totalPoints;
                            _curAmt = -_curAmt;
                        }
                    }
                }
            }

            // The description shows the net magnitude when the threshold is passed, and otherwise
            // the raw eligible sum.
            _operDes = "整单满额积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(_ljAmt, 2)) + "]";
            return 1;
        }
        #endregion

        #region 时间段积分计算
        /// <summary>
        /// 时点积分计算
        /// 1.每月特定日期積分
        /// 2.在每周指定的星期可積分
        /// 3.只單天某個時間段積分
        /// </summary>
        /// <returns></returns>
        private decimal ComputerVipPiontTime()
        {
            decimal _totalPt;
            // Truncates toward zero, so 3.7 becomes 3 and -3.7 becomes -3.
            if (ls_ralvibex_int == "1")
            {// 积分整数化
                if (_totalPoints < 0)
                    _totalPoints = -Math.Floor(Math.Abs(_totalPoints));
                else
                    _totalPoints = Math.Floor(Math.Abs(_totalPoints));
            }
            // _totalPt keeps the base before any date bonus. The birthday bonuses are computed
            // from this base, so they never stack on top of a date bonus.
            _totalPt = _totalPoints;
            decimal _istPoints = 0, _weekPoints = 0, _timePoints = 0;
            decimal _mthPoints = 0;
            decimal _birthDayPoint = 0;
            decimal _birthDayMonPoint = 0;

            // The three monthly settings are joined as "flag/day/multiplier". The bonus needs a
            // first character of "1" and a multiplier above 1. Example: "1/15/2" doubles the
            // points on the 15th of any month.
            string ls_mth_vip = SIString.TryStr(GetVipRefValue(_vipType, "pos_month_vipday"), "0") + "/" +
                SIString.TryStr(GetVipRefValue(_vipType, "month_vipday"), "0") + "/" + SIString.TryStr(GetVipRefValue(_vipType, "pos_mthvip_num"), "0");
            if (ls_mth_vip.IndexOf("/") > 0)
            {
                string[] str = ls_mth_vip.Split(new char[] { '/' });
                decimal ldc_val;
                ldc_val = SIString.TryDec(str[1]);
                decimal _mthVipNum = SIString.TryDec(str[2]);
                if (ls_mth_vip.Substring(0, 1).Equals("1") && _mthVipNum > 1)
                {
                    DateTime dt = DateTime.Today;
                    // Today's day of month is compared with the day parsed from the setting.
                    if (dt.Day == ldc_val)
                    {
                        _mthPoints = _totalPoints * _mthVipNum;
                    }
                    else
                    {
                        _mthPoints = 0;
                    }
                }
                else
                {
                    _mthPoints = 0;
                }
            }
            else
            {
                _mthPoints = 0;
            }

            // pos_vip_week is read as "flag|day|multiplier" and must have at least three parts
            // once it contains "|".
            string ls_week_vip = SIString.TryStr(GetVipRefValue(_vipType, "pos_vip_week"), "0");
            if (ls_week_vip.IndexOf("|") > 0)
            {
                string[] str = ls_week_vip.Split(new char[] { '|' });
                string ls_wk_flag = SIString.TryStr(str[0]);
                decimal ld_wkval = SIString.TryDec(str[1]);
                decimal _wkVipNum = SIString.TryDec(str[2]);
                if (ls_wk_flag == "1")
                {
                    // The configured day minus 1 is compared with DayOfWeek, where Sunday is 0, so
                    // day 1 means Sunday. Example: "1|3|2" doubles the points on Tuesdays.
                    if ((int)(ld_wkval - 1) == (int)DateTime.Today.DayOfWeek && _wkVipNum > 1)
                    {
                        _weekPoints = _totalPoints * _wkVipNum;
                    }
                    else
                    {
                        _weekPoints = 0;
                    }
                }
                else
                {
                    _weekPoints = 0;
                }
            }
            else
            {
                _weekPoints = 0;
            }

            // pos_vip_time is read as "flag|begin|end|multiplier" and needs four parts.
            string ls_time_vip = SIString.TryStr(GetVipRefValue(_vipType, "pos_vip_time"), "0");
            if (ls_time_vip.IndexOf("|") > 0)
            {
                string[] str = ls_time_vip.Split(new char[] { '|' });
                string ls_tm_flag = SIString.TryStr(str[0]);
                string ls_begin = SIString.TryStr(str[1]);
                string ls_end = SIString.TryStr(str[2]);
                decimal _hourPt = SIString.TryDec(str[3]);
                DateTime _dt= DateTime.Now;
                string ls_time = _dt.ToString("HH:mm:ss");
                // The current time as HH:mm:ss is compared as a string, so begin and end must use
                // the same zero-padded form, and both ends are inclusive. Example:
                // "1|18:00:00|20:00:00|3" triples the points from 18:00 to 20:00.
                if (ls_tm_flag == "1" && string.Compare(ls_time, ls_begin) >= 0 && string.Compare(ls_time, ls_end) <= 0 && _hourPt > 1)
                {
                    _timePoints = _totalPoints * _hourPt;
                }
                else
                {
                    _timePoints = 0;
                }
            }
            else
            {
                _timePoints = 0;
            }

            // Date bonuses do not add up. The largest in magnitude among month, week and time
            // replaces the total only if it is larger in magnitude. Example: 10 points with a 2×
            // week bonus and a 3× time bonus become 30.
            if (Math.Abs(_mthPoints) > Math.Abs(_weekPoints))
                _istPoints = _mthPoints;
            else
                _istPoints = _weekPoints;

            if (Math.Abs(_istPoints) < Math.Abs(_timePoints))
                _istPoints = _timePoints;

            if (Math.Abs(_istPoints) > Math.Abs(_totalPoints))
                _totalPoints = _istPoints;

            // Without a calendar flag or a birthday, the step ends here with only the date bonus
            // applied.
            if (string.IsNullOrEmpty(_bth_flag) || !_birthday.HasValue)
            {
                return 1;
            }

            int month1, day1;
            month1 = 0; day1 = 0;
            // "公历" and every value other than "农历" compare against today's Gregorian month and
            // day.
            if (_bth_flag == "公历" || string.IsNullOrEmpty(_bth_flag))
            {
                month1 = DateTime.Now.Month;
                day1 = DateTime.Now.Day;
            }
            else if (_bth_flag == "农历")
            {
                // For "农历", today is converted with the Chinese calendar class, and its month and
                // day are compared with the stored birthday's month and day.
                SIChineseCalendar cc = new SIChineseCalendar(DateTime.Now);
                month1 = cc.ChineseMonth;
                day1 = cc.ChineseDay;
            }
            else
            {
                month1 = DateTime.Now.Month;
                day1 = DateTime.Now.Day;
            }
            if (ls_vip_birthday == "1")
            {
                if (_birthday.Value.Month == month1) 
                {
                    if (_birthday.Value.Day == day1)
                    {
                        // Example: a base of 10 with li_vip_birthday_num 2 gives 20.
                        _birthDayPoint = _totalPt * li_vip_birthday_num;
                        // The description is extended even when a larger bonus wins below.
                        _operDes += "会员生日[" + li_vip_birthday_num.ToString() + "]倍";
                    }
                }
            }

            if (ls_vip_birthday_m == "1")
            {//按月积分
                if (_birthday.Value.Month == month1)
                {
                    _birthDayMonPoint = _totalPt * li_vip_birthday_n_m;
                    _operDes += "生日当月[" + li_vip_birthday_n_m.ToString() + "]倍";
                }
            }
            
            // Birthday results compete with the current total by magnitude, as the date bonuses
            // do. Example: with a base of 10, a 3× week bonus of 30 beats a 2× birthday bonus of
            // 20.
            if (Math.Abs(_birthDayPoint) > Math.Abs(_totalPoints))
                _totalPoints = _birthDayPoint;

            if (Math.Abs(_birthDayMonPoint) > Math.Abs(_totalPoints))
                _totalPoints = _birthDayMonPoint;

            return 1;
        }
        #endregion

        #region 退货时积分计算
        /// <summary>
        /// 退货时积分计算
        /// </summary>
        /// <returns></returns>
        private bool ComputerRetPiontUpdate(t_rm_vip_info _vipInfo, decimal chiPoints, decimal retFarPoints, IDbTransaction objTrans)
        {
            // A non-zero chiPoints writes the card's return record. Offline only, the card totals
            // are then updated with the value as given.
            if (Math.Abs(chiPoints) > 0)
            {
                t_rm_vip_acclist model = new t_rm_vip_acclist();
                model.card_id = _vipInfo.card_id;
                model.card_no = _vipInfo.card_no;
                model.card_type = _vipInfo.card_type;
                model.branch_no = _listSaleflow[0].branch_no;
                model.oper_type = "0";
                model.oper_id = _listSaleflow[0].oper_id;
                model.ope_date = DateTime.Now;
                model.flow_no = _listSaleflow[0].flow_no;
                model.consum_amt = _listPayflow[0].sale_amount;
                model.ralvibex_num = chiPoints;
                model.oper_des = "退积分";
                if (Insert(model, objTrans) <= 0)
                    return false;

                if (!GConn.IsConnectServer)
                {
                    if (Update(model.card_id, model.consum_amt, chiPoints, objTrans) <= 0)
                        return false;
                }
            }

			// The father-card return record carries a consum_amt of 0, and no card-total update
			// follows it.
			if (Math.Abs(retFarPoints) > 0)
			{
				t_rm_vip_acclist childModel = new t_rm_vip_acclist();
				childModel.card_id = _vipInfo.father_card;
				childModel.card_no = _vipInfo.father_card;
				childModel.card_type = _vipInfo.card_type;
                childModel.branch_no = _listSaleflow[0].branch_no;
				childModel.oper_type = "0";
				childModel.oper_id = _listSaleflow[0].oper_id;
				childModel.ope_date = DateTime.Now;
				childModel.flow_no = _listSaleflow[0].flow_no;
				childModel.consum_amt = 0;
				childModel.ralvibex_num = retFarPoints;
				childModel.oper_des = "退父卡积分";
				if (Insert(childModel, objTrans) <= 0)
					return false;
			}
            return true;
        }
        #endregion

        /// <summary>
        /// 计算积分记录及更新积分数
        /// </summary>
        /// <param name="_vipInfo">会员卡信息</param>
        /// <param name="acclist">积分记录</param>
        /// <param name="objTrans">事务</param>
        /// <returns></returns>
        private bool ComputerVipPiontUpdate(t_rm_vip_info _vipInfo, ref  t_rm_vip_acclist acclist, IDbTransaction objTrans)
        {
            // Builds the earned record from the first sale and payment lines and the final
            // _totalPoints. The record is written even when the points are 0.
            t_rm_vip_acclist model = new t_rm_vip_acclist();
            model.card_id = _vipInfo.card_id;
            model.card_no = _vipInfo.card_no;
            model.card_type = _vipInfo.card_type;
            model.branch_no = _listSaleflow[0].branch_no;
            model.oper_type = "0";
            model.oper_id = _listSaleflow[0].oper_id;
            model.ope_date = DateTime.Now;
            model.flow_no = _listSaleflow[0].flow_no;
            model.consum_amt = _listPayflow[0].sale_amount;
            model.ralvibex_num = _totalPoints;
            model.oper_des = _operDes;
            // acclist is set from model.Clone() before the insert, so it is filled even when the
            // insert fails and false is returned.
            acclist = model.Clone() as t_rm_vip_acclist;

            if (Insert(model, objTrans) <= 0)
                return false;

            //非连网模式时，更新主机上的会员最近积分数
            if (!GConn.IsConnectServer)
            {
                // Offline, the card's totals are changed directly; connected, only the record is
                // written.
                if (Update(model.card_id, model.consum_amt, _totalPoints, objTrans) <= 0)
                    return false;
            }

            //如果会员卡有父卡，更新父卡积分
            if (SIString.TryDec(ls_father_rate) > 0 && !string.IsNullOrEmpty(_father_card))
            {
                // The father share is the child's points divided by pos_child_jf and multiplied by
                // pos_father_jf; with a child rate of 2 and a father rate of 1, 10 points give 5.
                // This step overwrites _totalPoints and _operDes, so after the call they hold the
                // father-card values.
                _totalPoints = SIString.TryDec(ls_child_rate) == 0 ? _totalPoints : _totalPoints / SIString.TryDec(ls_child_rate) * SIString.TryDec(ls_father_rate);
                if (ls_ralvibex_int == "1")
                {// 积分整数化
                    if (_totalPoints < 0)
                        _totalPoints = -Math.Floor(Math.Abs(_totalPoints));
                    else
                        _totalPoints = Math.Floor(Math.Abs(_totalPoints));
                }
                _operDes = "子卡[" + _vipInfo.card_id + "]消费[" + SIString.TryStr(Math.Round(model.consum_amt, 2)) + "]获积分[" + SIString.TryStr(Math.Round(_totalPoints, 2)) + "]";

                t_rm_vip_acclist modelChild = new t_rm_vip_acclist();
                modelChild.card_id = _father_card;
                modelChild.card_no = _father_card;
                modelChild.card_type = _vipInfo.card_type;
                modelChild.branch_no = _listSaleflow[0].branch_no;
                modelChild.oper_type = "0";
                modelChild.oper_id = _listSaleflow[0].oper_id;
                modelChild.ope_date = DateTime.Now;
                modelChild.flow_no = _listSaleflow[0].flow_no;
                // The father record carries no consumption amount.
                modelChild.consum_amt = 0;
                modelChild.ralvibex_num = _totalPoints;
                modelChild.oper_des = _operDes;
                if (Insert(modelChild, objTrans) <= 0)
                    return false;
            }
            return true;
        }

        private bool ComputerVipPiontUpdate(t_rm_vip_info _vipInfo, ref t_rm_vip_acclist acclist, List<PosSqlClass> posSqlList)
        {
            // Builds the same record as the transaction overload, but Insert's result is ignored.
            // The method returns false when the points are zero, before any father-card record.
            t_rm_vip_acclist model = new t_rm_vip_acclist();
            model.card_id = _vipInfo.card_id;
            model.card_no = _vipInfo.card_no;
            model.card_type = _vipInfo.card_type;
            model.branch_no = _listSaleflow[0].branch_no;
            model.oper_type = "0";
            model.oper_id = _listSaleflow[0].oper_id;
            model.ope_date = DateTime.Now;
            model.flow_no = _listSaleflow[0].flow_no;
            model.consum_amt = _listPayflow[0].sale_amount;
            model.ralvibex_num = _totalPoints;
            model.oper_des = _operDes;
            acclist = model.Clone() as t_rm_vip_acclist;

            Insert(model, posSqlList);
            if (_totalPoints == 0)
                return false;

            //如果会员卡有父卡，更新父卡积分
            if (SIString.TryDec(ls_father_rate) > 0 && !string.IsNullOrEmpty(_father_card))
            {
                // Here the father share is only pos_father_jf times the points, without
                // pos_child_jf: a rate of 0.5 turns 10 points into 5. The father record carries
                // the child's consumption amount.
                _totalPoints = SIString.TryDec(ls_father_rate) * _totalPoints;
                if (ls_ralvibex_int == "1")
                {// 积分整数化
                    if (_totalPoints < 0)
                        _totalPoints = -Math.Floor(Math.Abs(_totalPoints));
                    else
                        _totalPoints = Math.Floor(Math.Abs(_totalPoints));
                }
                _operDes = "子卡[" + _vipInfo.card_id + "]消费[" + SIString.TryStr(Math.Round(model.consum_amt, 2)) + "]获积分[" + SIString.TryStr(_totalPoints) + "]";

                t_rm_vip_acclist modelChild = new t_rm_vip_acclist();
                modelChild.card_id = _father_card;
                modelChild.card_no = _father_card;
                modelChild.card_type = _vipInfo.card_type;
                modelChild.branch_no = _listSaleflow[0].branch_no;
                modelChild.oper_type = "0";
                modelChild.oper_id = _listSaleflow[0].oper_id;
                modelChild.ope_date = DateTime.Now;
                modelChild.flow_no = _listSaleflow[0].flow_no;
                modelChild.consum_amt = model.consum_amt;
                modelChild.ralvibex_num = _totalPoints;
                modelChild.oper_des = _operDes;
                // A father share that truncates to 0 is not written, and the method returns false.
                if (_totalPoints != 0)
                    Insert(modelChild, posSqlList);
                else
                    return false;
            }
            return true;
        }


        /// <summary>
        /// 减积分
        /// </summary>
        /// <param name="_vipInfo">会员卡信息</param>
        /// <param name="objTrans">事务</param>
        /// <returns></returns>
        private bool DisVipPoints(t_rm_vip_info _vipInfo, IDbTransaction objTrans)
        {
            // Each payment with pay_way "VIP" becomes a negative record of type "F", equal to
            // pay_amount times the card's ralvibex_amt; paying 20 at a ratio of 10 writes -200.
            // Other payments are ignored. With no VIP payment, nothing is written and the method
            // returns true.
            foreach (t_rm_payflow payflow in _listPayflow)
            {
                decimal points = 0;
                if (payflow.pay_way == "VIP")
                {
                    points = -payflow.pay_amount * _vipInfo.ralvibex_amt;
                    _DisPoints += points;
                    t_rm_vip_acclist model = new t_rm_vip_acclist();
                    model.card_id = _vipInfo.card_id;
                    model.card_no = _vipInfo.card_no;
                    model.card_type = _vipInfo.card_type;
                    model.branch_no = payflow.branch_no;
                    model.oper_type = "F"; //付款
                    model.oper_id = payflow.oper_id;
                    model.ope_date = DateTime.Now;
                    model.flow_no = payflow.flow_no;
                    model.consum_amt = payflow.sale_amount;
                    model.ralvibex_num = points;
                    model.oper_des = "积分付款,兑换比例:" + _vipInfo.ralvibex_amt.ToString();
                    if (Insert(model, objTrans) <= 0)
                        return false;

                    // Offline, the card totals are reduced at once; connected, only the record is
                    // written.
                    if (!GConn.IsConnectServer)
                    {
                        if (Update(model.card_id, model.consum_amt, points, objTrans) <= 0)
                            return false;
                    }
                }
            }
            return true;
        }

        private bool DisVipPoints(t_rm_vip_info _vipInfo, List<PosSqlClass> posSqlList)
        {
            // List form with no offline card update. Because Insert returns 0 offline, any VIP
            // payment makes this method return false there.
            foreach (t_rm_payflow payflow in _listPayflow)
            {
                decimal points = 0;
                if (payflow.pay_way == "VIP")
                {
                    points = -payflow.pay_amount * _vipInfo.ralvibex_amt;
                    _DisPoints += points;
                    t_rm_vip_acclist model = new t_rm_vip_acclist();
                    model.card_id = _vipInfo.card_id;
                    model.card_no = _vipInfo.card_no;
                    model.card_type = _vipInfo.card_type;
                    model.branch_no = payflow.branch_no;
                    model.oper_type = "F"; //付款
                    model.oper_id = payflow.oper_id;
                    model.ope_date = DateTime.Now;
                    model.flow_no = payflow.flow_no;
                    model.consum_amt = payflow.sale_amount;
                    model.ralvibex_num = points;
                    model.oper_des = "积分付款,兑换比例:" + _vipInfo.ralvibex_amt.ToString();
                    if (Insert(model, posSqlList) <= 0)
                        return false;
                }
            }
            return true;
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// 计算会员卡剩余积分
        /// </summary>
        /// <param name="cardid"></param>
        /// <returns></returns>
        public decimal ComputerVipRemainPoint(string cardid)
        {
            // The IsTranferSale and offline branches read from the local data layer, and the
            // connected branch reads from the server.
            if (AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.ComputerVipRemainPoint(cardid);
            }
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.ComputerVipRemainPoint(cardid);
            }
            else
            {
                return GConn.LocalDal.ComputerVipRemainPoint(cardid);
            }
        }

        /// <summary>
        /// 计算会员卡小票当前积分
        /// </summary>
        /// <param name="cardid"></param>
        /// <param name="invno"></param>
        /// <returns></returns>
        public decimal ComputerVipCurPoint(string branchno, string flowno, string cardid)
        {
            // Routes the same way as ComputerVipRemainPoint, keyed by branch, flow number and
            // card.
            if (AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.ComputerVipCurPoint(branchno, flowno, cardid);
            }
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.ComputerVipCurPoint(branchno, flowno, cardid);
            }
            else
            {
                return GConn.LocalDal.ComputerVipCurPoint(branchno, flowno, cardid);
            }
        }
        #endregion

        /// <summary>
        /// 获取会员积分结果
        /// </summary>
        /// <param name="VipInfo"></param>
        /// <returns></returns>
        public t_rm_vip_acclist GetVipAcclist(t_rm_vip_info VipInfo)
        {
            // Runs the same rule and bonus steps as ComputerVipPiont, but deducts nothing for VIP
            // payments and writes nothing. It needs the list constructor.
            t_rm_vip_acclist acclist = null;

            string consume_type = GetVipRefValue(VipInfo.card_type, "pos_consume_type");
            // A card with flag "0", or a card type with no rule, returns null.
            if (VipInfo.ralvibex_flag == "0" || consume_type == string.Empty)
            {
                return null;
            }

            _birthday = SIString.TryDateTime(VipInfo.birthday, Convert.ToDateTime("1900-01-01"));
            _bth_flag = SIString.TryStr(VipInfo.bth_flag);
            _vipType = VipInfo.card_type;
            _father_card = VipInfo.father_card;
            InitSysParm(_vipType);
          
            if (consume_type == "1")
            {
                ComputerVipPiont1();
            }
            else if (consume_type == "2")
            {
                ComputerVipPiont2();
            }
            else if (consume_type == "3")
            {
                ComputerVipPiont3();
            }
            else if (consume_type == "4")
            {
                ComputerVipPiont4();
            }
            else if (consume_type == "5")
            {
                ComputerVipPiont5();
            }
            else if (consume_type == "6")
            {
                ComputerVipPiont6();
            }
            else if (consume_type == "7")
            {
                ComputerVipPiont7();
            }
            else if (consume_type == "8")
            {
                ComputerVipPiont8();
            }
            else if (consume_type == "9")
            {
                ComputerVipPiont9();
            }
            ComputerVipPiontTime();

            // Zero points also return null. Unlike the written record, ope_date here comes from
            // the first sale line's oper_date.
            if (_totalPoints != 0)
            {
                acclist = new t_rm_vip_acclist();
                acclist.card_id = VipInfo.card_id;
                acclist.card_no = VipInfo.card_no;
                acclist.card_type = VipInfo.card_type;
                acclist.branch_no = _listSaleflow[0].branch_no;
                acclist.oper_type = "0";
                acclist.oper_id = _listSaleflow[0].oper_id;
                acclist.ope_date = _listSaleflow[0].oper_date;
                acclist.flow_no = _listSaleflow[0].flow_no;
                acclist.consum_amt = _listPayflow[0].sale_amount;
                acclist.ralvibex_num = _totalPoints;
                acclist.oper_des = _operDes;
            }
            return acclist;
        }
     }

}
