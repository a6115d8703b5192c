/*
 * Calculates the loyalty points that one receipt earns or spends on a member card and records them
 * as t_rm_vip_acclist entries. A constructor stores the receipt's sale lines and payment lines.
 * ComputerVipPiont then books each "VIP" payment as a negative "F" entry and reads the card type's
 * pos_consume_type to pick one of nine earning rules. InitSysParm loads that type's settings, the
 * chosen rule runs, and ComputerVipPiontTime applies the date, week, time, birthday and member-day
 * multipliers. ComputerVipPiontUpdate writes the result and any father-card share. The steps share
 * state through _totalPoints, _operDes and the ls_ fields, so they must run in that order. Writes
 * go either through an IDbTransaction or into a PosSqlClass list, depending on the overload and on
 * GConn.IsConnectServer.
 */
using System;
using System.Data;
using System.Collections.Generic;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.DalHelper;
namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 会员积分--业务类
    /// </summary>
    public class VipRalvibexBll
    {
        #region 参数
        /// <summary>
        /// 销售信息集
        /// </summary>
        private List<t_rm_saleflow> _listSaleflow;
        /// <summary>
        /// 支付信息集
        /// </summary>
        private List<t_rm_payflow> _listPayflow;
        /// <summary>
        /// 计算积分 赋值
        /// </summary>
        private decimal _totalPoints;
        /// <summary>
        /// Running sum of the negative point amounts booked for "VIP" payments by DisVipPoints or
        /// by the transaction-based ComputerVipPiontForWcf. It is added to and never reset, and
        /// nothing else in this class reads it.
        /// </summary>
        private decimal _DisPoints;
        /// <summary>
        /// 合计金额
        /// </summary>
        private decimal _totalAmt;

        /// <summary>
        /// Card type of the member being processed. Every GetVipRefValue lookup made by the rules
        /// and the multiplier step uses it.
        /// </summary>
        private string _vipType;
        /// <summary>
        /// Member birthday from VipInfo, with 1900-01-01 passed as the fallback.
        /// ComputerVipPiontTime compares its month and day against today.
        /// </summary>
        private Nullable<DateTime> _birthday;
        /// <summary>
        /// Calendar selector for the birthday check: "农历" switches to SIChineseCalendar month and
        /// day, and any other value uses the Gregorian date.
        /// </summary>
        private string _bth_flag;
        /// <summary>
        /// Father card id. When it is non-empty and pos_father_jf is positive,
        /// ComputerVipPiontUpdate writes a second, converted entry for this card.
        /// </summary>
        private string _father_card;
        private bool _vipLessSale = true;
        /// <summary>
        /// Text for the entry's oper_des. Each rule sets it, ComputerVipPiontTime appends the
        /// multiplier note, and the father-card step replaces it.
        /// </summary>
        private string _operDes = string.Empty;
        #endregion
        #region 配置参数

        /// <summary>
        /// 生日[日]启用
        /// </summary>
        private string ls_vip_birthday = string.Empty;
        /// <summary>
        /// 生日[月]启用
        /// </summary>
        private string ls_vip_birthday_m;



        /// <summary>
        /// 记录会员卡
        /// </summary>
        private string ls_pos_record_vip;
        /// <summary>
        /// 消费积分类型
        /// </summary>
        private string ls_consume_type;
        /// <summary>
        /// 单品积分规则
        /// </summary>
        private string ls_ralvibex_flag;
        /// <summary>
        /// 生日[日]对应的积分倍数
        /// </summary>
        private decimal li_vip_birthday_num;
        /// <summary>
        /// 生日[月]对应的积分倍数
        /// </summary>
        private decimal li_vip_birthday_n_m;
        /// <summary>
        /// 根据系统参数，得到分类长度
        /// </summary>
        private int li_clslen;
        /// <summary>
        /// 特价顺打不积分
        /// </summary>
        private string ls_tjjf_flag;
        /// <summary>
        /// 会员价顺打不积分
        /// </summary>
        private string ls_vipjf_flag;
        /// <summary>
        /// 积分取整
        /// </summary>
        private string ls_ralvibex_int ;
        /// <summary>
        /// 父卡折积比列
        /// </summary>
        private string ls_father_rate ;
        /// <summary>
        /// 子卡折积比列
        /// </summary>
        private string ls_child_rate ;
        #endregion
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="listSaleflow">销售信息集</param>
        /// <param name="listPayflow">支付信息集</param>
        /// <param name="isLess"></param>
        public VipRalvibexBll(List<t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow, bool isLess)        
        {
            // Both lists are stored as references, not copied. Every compute method reads element
            // [0] of each list for branch, operator, flow number and consumed amount, so each list
            // needs at least one item.
            _listSaleflow = listSaleflow;
            _listPayflow = listPayflow;
            _vipLessSale = isLess;
        }

        /// <summary>
        /// This constructor leaves both lists null, so every compute overload returns false at its
        /// first check. Only the lookups and the remaining-point and current-point queries are
        /// useful on such an instance.
        /// </summary>
        public VipRalvibexBll(bool isLess)
        {            
            _vipLessSale=isLess;
        }

        #region 积分逻辑

        /// <summary>
        /// 计算会员积分
        /// </summary>
        /// <param name="VipInfo"></param>
        /// <param name="acclist"></param>
        /// <returns></returns>
        public bool ComputerVipPiont(t_rm_vip_info VipInfo, ref t_rm_vip_acclist acclist,IDbTransaction objTrans)
        {
            // A missing card or missing receipt data makes the whole calculation report failure
            // before anything is written.
            if (VipInfo == null || _listSaleflow == null || _listPayflow == null)
            {
                return false;
            }
            // Point payments are booked before earning is calculated. A failed insert or balance
            // update there stops the method, so no earning entry is written for that receipt.
            if (!DisVipPoints(VipInfo,objTrans))
            {
                return false;
            }
            // pos_consume_type selects the rule, "1" to "9". Any other non-empty value matches no
            // branch, so _totalPoints keeps its current value (zero on a new instance) and still
            // goes through the multipliers and the write.
            string ls_vipcard_type = GetVipRefValue(VipInfo.card_type, "pos_consume_type");
            // An ralvibex_flag of "0", or a card type with no earning rule, still gets a zero-point
            // entry, so every receipt leaves a trace for the card.
            if (VipInfo.ralvibex_flag == "0" || ls_vipcard_type == string.Empty)
            {
                _operDes = "会员卡[" + VipInfo.card_no + "]未设置积分规则，不积分！";
                t_rm_vip_acclist zeroPointEntry = new t_rm_vip_acclist();
                zeroPointEntry.card_id = VipInfo.card_id;
                zeroPointEntry.card_no = VipInfo.card_no;
                zeroPointEntry.card_type = VipInfo.card_type;
                // Reading _listSaleflow[0] and _listPayflow[0] throws ArgumentOutOfRangeException
                // when either list is empty.
                zeroPointEntry.branch_no = _listSaleflow[0].branch_no;
                zeroPointEntry.oper_type = "0";
                zeroPointEntry.oper_id = _listSaleflow[0].oper_id;
                zeroPointEntry.ope_date=DateTime.Now;
                zeroPointEntry.flow_no = _listSaleflow[0].flow_no;
                zeroPointEntry.consum_amt = _listPayflow[0].sale_amount;
                zeroPointEntry.ralvibex_num = 0.0M;
                zeroPointEntry.oper_des = _operDes;
                // This branch returns before InitSysParm runs, so the ls_ settings stay unloaded.
                // The outcome is true only if the data layer reports at least one inserted row.
                return (Insert(zeroPointEntry,objTrans)>0);
            }

            // These four fields must be set before InitSysParm and the rules run, because
            // ComputerVipPiontTime and ComputerVipPiontUpdate read them later.
            _birthday= SIString.TryDateTime(VipInfo.birthday, Convert.ToDateTime("1900-01-01"));
            _bth_flag = SIString.TryStr(VipInfo.bth_flag);
            _vipType = VipInfo.card_type ;
            _father_card=VipInfo.father_card;
            // InitSysParm has to come before the rule call, because every rule filters sale lines
            // on ls_tjjf_flag and ls_vipjf_flag, and rules 1 and 2 also on ls_ralvibex_flag.
            InitSysParm(_vipType);
            // _totalAmt takes the first payment line's sale_amount. None of the rules below reads
            // it, since each rule sums its own amounts from the lists.
            _totalAmt = _listPayflow[0].sale_amount;
            if (ls_vipcard_type == "1")
            {
                ComputerVipPiont1();//固定额积分--按金额计算积分

            }
            else if (ls_vipcard_type == "2")
            {
                ComputerVipPiont2();//消费次数积分--消费次数积分的发放主要针对应积分次数消费不满某金额来设置的积分规则

            }
            else if (ls_vipcard_type == "3")
            {
                ComputerVipPiont3();//单品积分
            }
            else if (ls_vipcard_type == "4")
            {
                ComputerVipPiont4();//类别积分
            }
            else if (ls_vipcard_type == "5")
            {
                ComputerVipPiont5();//单品积分阶梯式积分

            }
            else if (ls_vipcard_type == "6")
            {
                ComputerVipPiont6();//单品满额积分

            }
            else if (ls_vipcard_type == "7")
            {
                ComputerVipPiont7();//整单阶梯

            }
            else if (ls_vipcard_type == "8")
            {
                ComputerVipPiont8();//整单满额积分
            }
            else if (ls_vipcard_type == "9")
            {
                ComputerVipPiont9();//品牌积分

            }
            // Multipliers apply to whatever the rule left in _totalPoints. The write then records
            // that value and may split off a father-card share.
            ComputerVipPiontTime();
            return ComputerVipPiontUpdate(VipInfo, ref acclist, objTrans);
        }

        /// <summary>
        /// Same flow as the transaction-based ComputerVipPiont, except for how "VIP" payments are
        /// handled here. Their negative points are computed, but no "F" entry is inserted. The card
        /// balance changes through Update only when GConn.IsConnectServer is false.
        /// </summary>
        public bool ComputerVipPiontForWcf(t_rm_vip_info VipInfo, ref t_rm_vip_acclist acclist, IDbTransaction objTrans)
        {
            if (VipInfo == null || _listSaleflow == null || _listPayflow == null)
            {
                return false;
            }

            foreach (t_rm_payflow pay in _listPayflow)
            {
                decimal totalPoints = 0.0M;
                if (pay.pay_way == "VIP")
                {
                    // Points spent scale with the paid amount. For example, pay_amount 20 with
                    // ralvibex_amt 10 gives -200 points, and a negative pay_amount on a refund
                    // line gives a positive amount.
                    totalPoints = -pay.pay_amount * VipInfo.ralvibex_amt;
                    _DisPoints = _DisPoints + totalPoints;
                    t_rm_vip_acclist lvacc = new t_rm_vip_acclist();
                    lvacc.card_id = VipInfo.card_id;
                    lvacc.card_no = VipInfo.card_no;
                    lvacc.card_type = VipInfo.card_type;
                    lvacc.branch_no = pay.branch_no;
                    lvacc.oper_type = "F";
                    lvacc.oper_id = pay.oper_id;
                    lvacc.ope_date = DateTime.Now;
                    lvacc.flow_no = pay.flow_no;
                    lvacc.consum_amt = pay.sale_amount;
                    lvacc.ralvibex_num = totalPoints;
                    lvacc.oper_des = "积分付款,兑换比例:" + VipInfo.ralvibex_amt.ToString();
                    //服务端未连接时本地更新积分
                    if (GConn.IsConnectServer == false)
                    {
                        // When no server is connected, the first failed balance update aborts the
                        // method. Balances already changed for earlier "VIP" lines stay within
                        // objTrans.
                        if (Update(lvacc.card_id, lvacc.consum_amt, totalPoints, objTrans) <= 0)
                            return false;
                    }

                }
            }


            string ls_vipcard_type = GetVipRefValue(VipInfo.card_type, "pos_consume_type");
            // A card with ralvibex_flag "0", or with no consume type, gets a single zero-point "0"
            // entry and no earning calculation, as in the transaction-based overload above.
            if (VipInfo.ralvibex_flag == "0" || ls_vipcard_type == string.Empty)
            {
                _operDes = "会员卡[" + VipInfo.card_no + "]未设置积分规则，不积分！";
                t_rm_vip_acclist zeroPointEntry = new t_rm_vip_acclist();
                zeroPointEntry.card_id = VipInfo.card_id;
                zeroPointEntry.card_no = VipInfo.card_no;
                zeroPointEntry.card_type = VipInfo.card_type;
                zeroPointEntry.branch_no = _listSaleflow[0].branch_no;
                zeroPointEntry.oper_type = "0";
                zeroPointEntry.oper_id = _listSaleflow[0].oper_id;
                zeroPointEntry.ope_date = DateTime.Now;
                zeroPointEntry.flow_no = _listSaleflow[0].flow_no;
                zeroPointEntry.consum_amt = _listPayflow[0].sale_amount;
                zeroPointEntry.ralvibex_num = 0.0M;
                zeroPointEntry.oper_des = _operDes;
                return (Insert(zeroPointEntry, objTrans) > 0);
            }
            _birthday = SIString.TryDateTime(VipInfo.birthday, Convert.ToDateTime("1900-01-01"));
            _bth_flag = SIString.TryStr(VipInfo.bth_flag);
            _vipType = VipInfo.card_type;
            _father_card = VipInfo.father_card;
            // Settings must load here too before the rule runs. This path does not call
            // DisVipPoints, so only the earning side writes an acclist entry.
            InitSysParm(_vipType);
            
            _totalAmt = _listPayflow[0].sale_amount;
            if (ls_vipcard_type == "1")
            {
                ComputerVipPiont1();//固定额积分--按金额计算积分

            }
            else if (ls_vipcard_type == "2")
            {
                ComputerVipPiont2();//消费次数积分--消费次数积分的发放主要针对应积分次数消费不满某金额来设置的积分规则

            }
            else if (ls_vipcard_type == "3")
            {
                ComputerVipPiont3();//单品积分
            }
            else if (ls_vipcard_type == "4")
            {
                ComputerVipPiont4();//类别积分
            }
            else if (ls_vipcard_type == "5")
            {
                ComputerVipPiont5();//单品积分阶梯式积分

            }
            else if (ls_vipcard_type == "6")
            {
                ComputerVipPiont6();//单品满额积分

            }
            else if (ls_vipcard_type == "7")
            {
                ComputerVipPiont7();//整单阶梯

            }
            else if (ls_vipcard_type == "8")
            {
                ComputerVipPiont8();//整单满额积分
            }
            else if (ls_vipcard_type == "9")
            {
                ComputerVipPiont9();//品牌积分

            }
            ComputerVipPiontTime();
            return ComputerVipPiontUpdate(VipInfo, ref acclist, objTrans);
        }

        /// <summary>
        /// Wcf方式扣积分
        /// </summary>
        /// <param name="VipInfo"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public bool ComputerVipPiontForWcf(t_rm_vip_info VipInfo, List<PosSqlClass> posSqlList)
        {
            if (VipInfo == null || _listSaleflow == null || _listPayflow == null)
            {
                return false;
            }
            // DisVipPoints on the list path fails whenever a "VIP" payment exists and the server
            // is not connected, because Insert then returns 0.
            if (!DisVipPoints(VipInfo, posSqlList))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 计算会员积分
        /// </summary>
        /// <param name="VipInfo"></param>
        /// <param name="acclist"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public bool ComputerVipPiont(t_rm_vip_info VipInfo, ref t_rm_vip_acclist acclist, List<PosSqlClass> posSqlList)
        {
            // The list-based counterpart of the transaction path. Entries are appended to
            // posSqlList instead of written through a transaction, and the card balance is never
            // updated here.
            if (VipInfo == null || _listSaleflow == null || _listPayflow == null)
            {
                return false;
            }
            if (!DisVipPoints(VipInfo, posSqlList))
            {
                return false;
            }
            string ls_vipcard_type = GetVipRefValue(VipInfo.card_type, "pos_consume_type");
            // Here the no-rule case still queues a zero-point entry through
            // ComputerVipPiontUpdate, with _totalPoints as it stands, but the method reports false
            // so the caller sees that nothing was earned.
            if (VipInfo.ralvibex_flag == "0" || ls_vipcard_type == string.Empty)
            {
                _operDes = "会员卡[" + VipInfo.card_no + "]未设置积分规则，不积分！";
                // The return value of this call is discarded. The false below is returned whether
                // or not the entry was queued.
                ComputerVipPiontUpdate(VipInfo, ref acclist, posSqlList);
                return false;
            }
            _birthday = SIString.TryDateTime(VipInfo.birthday, Convert.ToDateTime("1900-01-01"));
            _bth_flag = SIString.TryStr(VipInfo.bth_flag);
            _vipType = VipInfo.card_type;
            _father_card = VipInfo.father_card;
            InitSysParm(_vipType);
            _totalAmt = _listPayflow[0].sale_amount;
            if (ls_vipcard_type == "1")
            {
                ComputerVipPiont1();//固定额积分--按金额计算积分

            }
            else if (ls_vipcard_type == "2")
            {
                ComputerVipPiont2();//消费次数积分--消费次数积分的发放主要针对应积分次数消费不满某金额来设置的积分规则

            }
            else if (ls_vipcard_type == "3")
            {
                ComputerVipPiont3();//单品积分
            }
            else if (ls_vipcard_type == "4")
            {
                ComputerVipPiont4();//类别积分
            }
            else if (ls_vipcard_type == "5")
            {
                ComputerVipPiont5();//单品积分阶梯式积分

            }
            else if (ls_vipcard_type == "6")
            {
                ComputerVipPiont6();//单品满额积分

            }
            else if (ls_vipcard_type == "7")
            {
                ComputerVipPiont7();//整单阶梯

            }
            else if (ls_vipcard_type == "8")
            {
                ComputerVipPiont8();//整单满额积分
            }
            else if (ls_vipcard_type == "9")
            {
                ComputerVipPiont9();//品牌积分

            }
            ComputerVipPiontTime();
            // The list-based ComputerVipPiontUpdate returns false when the final points are zero,
            // so a receipt that earns nothing reports false from this method.
            return ComputerVipPiontUpdate(VipInfo, ref acclist, posSqlList);
        }

        #endregion
        #region IVipAccountsBiz 成员

        /// <summary>
        /// Settings are always read from the local data layer, whatever the connection state. An
        /// empty result means the card type has no value for that setting.
        /// </summary>
        public string GetVipRefValue(string cardType, string varID)
        {
            return GConn.LocalDal.GetVipRefValue(cardType, varID);
        }

        /// <summary>
        /// 插入会员积分流水
        /// </summary>
        /// <param name="modelInterface"></param>
        /// <returns></returns>
        public int Insert(t_rm_vip_acclist modelInterface,IDbTransaction objTrans )
        {
            // The target store follows the runtime type of the transaction: a SqlTransaction goes
            // to the server data layer and any other transaction goes to the local one. The caller
            // must therefore pass a transaction that belongs to the intended database.
            if (objTrans is System.Data.SqlClient.SqlTransaction)
                return GConn.ServerDal.Insert(modelInterface,objTrans);
            else
            return GConn.LocalDal.Insert(modelInterface, objTrans); //本地数据库操作

        }
        /// <summary>
        /// Nothing is queued while disconnected, and 0 is returned. Callers that treat a result of
        /// 0 or less as failure therefore fail offline.
        /// </summary>
        public int Insert(t_rm_vip_acclist modelInterface, List<PosSqlClass> posSqlList)
        {
            //连接状态才插流水
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.Insert(modelInterface, posSqlList);
            }
            return 0;//本地数据库操作

        }

        /// <summary>
        /// 变更会员卡的消费金额和积分还有状态
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="saleAmt"></param>
        /// <param name="totalPoints"></param>
        /// <returns></returns>
        public int Update(string cardID, decimal saleAmt, decimal totalPoints, IDbTransaction objTrans)
        {
            if (GConn.IsConnectServer)
            {
                // Only the server call receives objTrans. The local call below runs without the
                // transaction.
                return GConn.ServerDal.Update(cardID, saleAmt, totalPoints, objTrans);
            }
            return GConn.LocalDal.Update(cardID, saleAmt, totalPoints); //本地数据库操作



        }

        /// <summary>
        /// Looks up one rule row for a card type, rule type and category or brand code. Only the
        /// first returned row is used, and null means no specific setting exists for that code.
        /// </summary>
        public t_rm_vip_set GetVipSet(string vip_type, string jf_type, string item_clsno)
        {
            t_rm_vip_set vipset = null;
            DataTable dt = GConn.LocalDal.GetVipSet(vip_type, jf_type, item_clsno);
            if (dt.Rows.Count > 0)
            {
                vipset = DataRowToIEntitySet(dt.Rows[0]);
            }
            return vipset;
        }

        /// <summary>
        /// Copies a settings row into t_rm_vip_set through the SIString.Try helpers. The row must
        /// contain all eight named columns, or the indexer throws.
        /// </summary>
        public t_rm_vip_set DataRowToIEntitySet(DataRow row)
        {
            t_rm_vip_set Instance = new t_rm_vip_set();
            Instance.vip_type = SIString.TryStr(row["vip_type"]);
            Instance.jf_type = SIString.TryStr(row["jf_type"]);
            Instance.vip_item_cls = SIString.TryStr(row["vip_item_cls"]);
            Instance.low_amt = SIString.TryDec(row["low_amt"]);
            Instance.high_amt = SIString.TryDec(row["high_amt"]);
            Instance.vip_amt = SIString.TryDec(row["vip_amt"]);
            Instance.vip_num = SIString.TryInt(row["vip_num"]);
            Instance.memo = SIString.TryStr(row["memo"]);
            return Instance;

        }




        /// <summary>
        /// Fetches the tier rows that the local data layer matches for an amount. The amount is
        /// passed as its absolute value, so a refund of -250 finds the same tiers as a sale of 250.
        /// </summary>
        public DataTable GetVipSet(string vipType, string js_type, decimal amt)
        {
            DataTable dt = GConn.LocalDal.GetVipSet(vipType, js_type, Math.Abs(amt));
            return dt;
        }


        #endregion

        #region 积分规则计算汇总方法

        /// <summary>
        /// Loads every per-card-type setting the rules and multipliers use. It must run after
        /// _vipType is set and before any rule method. Each call reads the settings afresh,
        /// overwriting the previous card type's values.
        /// </summary>
        private void InitSysParm(string is_vip_type)
        {

            // "0" is passed to TryStr as the fallback, so the birthday-day and birthday-month
            // switches count as off unless the setting is "1".
            ls_vip_birthday = SIString.TryStr(this.GetVipRefValue(is_vip_type, "pos_vip_birthday"), "0");
            li_vip_birthday_num = SIString.TryDec(this.GetVipRefValue(is_vip_type, "pos_vip_birthday_num"));

            ls_vip_birthday_m = SIString.TryStr(this.GetVipRefValue(is_vip_type, "pos_vip_birthday_m"), "0");
            li_vip_birthday_n_m = SIString.TryDec(this.GetVipRefValue(is_vip_type, "pos_vip_birthday_n_m"));
            // Category and brand codes are cut at fixed widths of 2 and 4 characters when the
            // rules fall back to a parent code. This value is not read from any setting.
            li_clslen = 2;
            ls_pos_record_vip = this.GetVipRefValue(is_vip_type, "pos_record_vip");
            ls_consume_type = this.GetVipRefValue(is_vip_type, "pos_consume_type");
            // pos_vipitem_point decides whether rules 1 and 2 honour a sale line's own
            // vip_ralvibex_flag. The other rules skip lines flagged "0" regardless of this
            // setting.
            ls_ralvibex_flag = this.GetVipRefValue(is_vip_type, "pos_vipitem_point");
            //卡类型单品积分规则未配置的时候默认按照零售价积分
            if (string.IsNullOrEmpty(ls_ralvibex_flag))
                ls_ralvibex_flag = "1";
            ls_tjjf_flag = this.GetVipRefValue(is_vip_type, "pos_vip_policy");
            ls_vipjf_flag = this.GetVipRefValue(is_vip_type, "pos_vipprice_point");
            ls_ralvibex_int = this.GetVipRefValue(is_vip_type, "pos_vip_ralvibex_int");
            // The father and child ratios stay strings here. ComputerVipPiontUpdate parses them
            // each time it converts a child's points for the father card.
            ls_father_rate = this.GetVipRefValue(is_vip_type, "pos_father_jf");
            ls_child_rate = this.GetVipRefValue(is_vip_type, "pos_child_jf");
        }
        /// <summary>
        /// 计算会员积分 方法1--固定额积分-按金额计算积分
        /// </summary>
        private decimal ComputerVipPiont1()
        {
            // Fixed-amount rule. money sums convert_amt over payments with jf_flag "0", and
            // disMoney sums qualifying sale lines. The payment sum is taken off the sale sum, and
            // the remainder earns points in proportion to pos_byonly_limit and
            // pos_byonly_limitnum.
            decimal money = 0.0M;//记录销售金额
            decimal disMoney = 0.0M;//记录销售金额
            decimal vip_by_limit = 0.0M;
            decimal vip_limit_num= 0.0M;
            foreach (t_rm_payflow pay in _listPayflow)
            {
                // Only payments with jf_flag "0" reduce the amount that earns points. All other
                // payment types leave disMoney as it is.
                if (pay.jf_flag == "0") money += pay.convert_amt;
            }
            foreach (t_rm_saleflow sale in _listSaleflow)
            {
                if (sale.sell_way != "C")
                {
                    // A line with vip_ralvibex_flag "0" is dropped only when the card type's item
                    // rule is "1". With any other setting such a line still counts.
                    if (ls_ralvibex_flag == "1" && sale.vip_ralvibex_flag == "0")
                        continue;
                    // With pos_vip_policy "0", a line is dropped unless its spec_flag is "pv" or
                    // blank and its plan_no is blank. So lines with any other spec_flag, or with a
                    // plan number, earn nothing.
                    if (!((SIString.TryStr(sale.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(sale.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(sale.plan_no).Trim())) && ls_tjjf_flag == "0")
                        continue;
                    // With pos_vipprice_point "0", lines whose spec_flag is "pv" are also dropped.
                    if (SIString.TryStr(sale.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                        continue;
                    disMoney += sale.sale_money;
                }
            }
            //attention 其他支付不需要抵积分
            //totalAmt为负积分为正 totalAmt为正积分为负
            //支付方式减免卡后投钞业务  金额比例计算  premmey
            if (Math.Abs(money) > 0)
            {
                // When the excluded payments cover the qualifying sales, nothing earns points.
                // Otherwise the subtraction is signed. For example, sales 100 with excluded
                // payments 30 leave 70.
                if (Math.Abs(money) >= Math.Abs(disMoney))
                    disMoney = 0;
                else
                    disMoney = disMoney - money;
            }
            vip_by_limit = SIString.TryDec(GetVipRefValue(_vipType, "pos_byonly_limit"));//消费额
            vip_limit_num = SIString.TryDec(GetVipRefValue(_vipType, "pos_byonly_limitnum"));//相应积分
            if (vip_by_limit <= 0)
            {
                _totalPoints = 0;

            }
            else
            {
                // The result is proportional and unrounded. For example, 70 at 10 per 5 points
                // gives 70 / 10 * 5 = 35, and 73 gives 36.5 unless ComputerVipPiontTime floors it.
                // A limit of zero or less yields zero points.
                _totalPoints = (disMoney / vip_by_limit) * vip_limit_num;
            }



            _operDes = "固定额积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(disMoney)) +
                 "],比例[" + SIString.TryStr(vip_by_limit) + "元积" + SIString.TryStr(Math.Round(vip_limit_num, 2)) + "分]";
            // Like every rule method, this assigns or adds to _totalPoints and _operDes as a side
            // effect. The returned 1 is not read by ComputerVipPiont.
            return 1;
        }

        /// <summary>
        /// 计算会员积分 方法2--消费次数积分--消费次数积分的发放主要针对应积分次数消费不满某金额来设置的积分规则
        /// </summary>
        private decimal ComputerVipPiont2()
        {
            // Visit rule: a flat number of points (pos_bytiem_score) is granted once per receipt
            // when the qualifying amount after excluded payments exceeds pos_bytiem_limit, with
            // the sign following the amount.
            decimal money = 0.0M;//记录销售金额
            decimal disMoney = 0.0M;//记录销售金额
            decimal vip_points = 0.0M;           
            decimal vip_by_num = 0.0M;

            foreach (t_rm_payflow pay in _listPayflow)
            {
                if (pay.jf_flag == "0") money += pay.convert_amt;
            }
            foreach (t_rm_saleflow sale in _listSaleflow)
            {
                if (sale.sell_way != "C")
                {
                    if (ls_ralvibex_flag == "1" && sale.vip_ralvibex_flag == "0")
                        continue;
                    if (!((SIString.TryStr(sale.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(sale.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(sale.plan_no).Trim())) && ls_tjjf_flag == "0")
                        continue;
                    if (SIString.TryStr(sale.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                        continue;
                    disMoney += sale.sale_money;
                }
            }
            //支付方式减免卡后投钞业务  金额比例计算  premmey
            //totalAmt为负积分为正 totalAmt为正积分为负
            if (Math.Abs(money) > 0)
            {
                if (Math.Abs(money) >= Math.Abs(disMoney))
                {
                    // This zero is overwritten below in every case. What matters is that disMoney
                    // becomes 0, which can never exceed the limit.
                    _totalPoints = 0; //连续消费
                    disMoney = 0;
                }
                else
                {
                    disMoney = disMoney - money;
                }
            }

            vip_points = SIString.TryDec(GetVipRefValue(_vipType, "pos_bytiem_score"));
            vip_by_num = SIString.TryDec(GetVipRefValue(_vipType, "pos_bytiem_limit"));
            // The comparison uses absolute values, so refunds are measured like sales. For
            // example, with limit 50 and score 5, 80 gives 5, -80 gives -5, and exactly 50 gives
            // 0.
            if (Math.Abs(disMoney) > Math.Abs(vip_by_num))
            {
                if (vip_points <= 0)
                {
                    _totalPoints = 0;
                }
                else
                {
                    //扣积分
                    if (disMoney < 0)
                        _totalPoints = -vip_points;
                    else
                        _totalPoints = vip_points;
                }
            }
            else
            {
                _totalPoints = 0;
            }
            _operDes = "消费次数积分:消费额满["+SIString.TryStr( Math.Round(disMoney, 2))+"]元,比例["+SIString.TryStr( vip_points)+"]";
            return 1;
        }


        /// <summary>
        /// 计算会员积分 方法3--单品积分
        /// </summary>
        private decimal ComputerVipPiont3()
        {
            // Per-item rule: each qualifying line adds its own vip_ralvibex_num times quantity.
            // For example, 2 points on a line of quantity 3 adds 6. Payments play no part.
            decimal money = 0.0M;//记录销售金额
            foreach (t_rm_saleflow sale in _listSaleflow)
            {
                // Lines need vip_ralvibex_num above zero as well as a flag other than "0". Unlike
                // rules 1 and 2, this does not depend on ls_ralvibex_flag.
                if (sale.sell_way != "C" && sale.vip_ralvibex_flag != "0" && sale.vip_ralvibex_num > 0)
                {
                    if (!((SIString.TryStr(sale.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(sale.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(sale.plan_no).Trim())) && ls_tjjf_flag == "0")
                        continue;
                    if (SIString.TryStr(sale.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0")
                        continue;
                    money +=  sale.sale_money;
                    // This adds to _totalPoints instead of assigning it, so the result starts from
                    // the field's current value, which is zero on a new instance.
                    _totalPoints += sale.vip_ralvibex_num * sale.sale_qnty;
                }
            }

            _operDes = "按单品的积分值积分:实际参与积分消费额["+SIString.TryStr(Math.Round(money,2))+"]";
            return 1;
        }

        /// <summary>
        /// 计算会员积分 方法4--类别积分
        /// </summary>
        private decimal ComputerVipPiont4()
        {
            // Category rule: each qualifying line earns points at its category's rate, or at the
            // card type's default rate when no category setting matches. The total is then reduced
            // in proportion to "GIF" payments and payments with jf_flag "0".
            decimal _payment = 0.0M;//现付额 记录支付付款
            decimal money = 0.0M;//记录销售金额
            //计算出卡付、积分抵现金额
            foreach (t_rm_payflow pay in _listPayflow)
            {
                // The sum of all payments converted with coin_rate is the denominator for the
                // later proportional reduction. A zero sum disables that reduction.
                _payment =_payment + pay.convert_amt * pay.coin_rate;
            }
            string item_clsno;
            decimal vip_amt, vip_num, pay_amt, pay_bl;
            t_rm_vip_set vipset = null;
            decimal vip_by_limit = SIString.TryDec(GetVipRefValue(_vipType, "pos_consume_score"));
            decimal vip_limit_num = SIString.TryDec(GetVipRefValue(_vipType, "pos_consume_scorenum"));
            foreach (t_rm_saleflow sale in _listSaleflow)
            {
                if (sale.sell_way == "C"
                    || sale.vip_ralvibex_flag == "0"
                    || (!((SIString.TryStr(sale.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(sale.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(sale.plan_no).Trim())) && ls_tjjf_flag == "0")
                    || (SIString.TryStr(sale.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0"))
                    continue;
                item_clsno = sale.item_clsno;
                // The lookup tries the full category code, then its first li_clslen characters,
                // then its first 2 * li_clslen. For example, "010203" tries "010203", then "01",
                // then "0102". A null item_clsno would throw on Length.
                vipset = GetVipSet(_vipType, "4", item_clsno);
                if (vipset == null && item_clsno.Length >= li_clslen)
                    vipset = GetVipSet(_vipType, "4", item_clsno.Substring(0, li_clslen));
                if (vipset == null && item_clsno.Length >= li_clslen * 2)
                    vipset = GetVipSet(_vipType, "4", item_clsno.Substring(0, li_clslen * 2));

                // money counts every qualifying line, whether or not a rate was found. It only
                // feeds the description.
                money += sale.sale_money;
                if (vipset == null)
                {
                    if (vip_by_limit != 0)
                        _totalPoints += (sale.sale_money / vip_by_limit) * vip_limit_num;

                }
                else
                {
                    vip_amt = vipset.vip_amt;
                    vip_num = SIString.TryDec(vipset.vip_num);
                    if (vip_amt != 0)
                        _totalPoints += (sale.sale_money / vip_amt) * vip_num;
                }
            }
            foreach (t_rm_payflow pay in _listPayflow)
            {
                if (pay.pay_way == "GIF" || pay.jf_flag == "0")
                {
                    pay_amt = pay.pay_amount * pay.coin_rate;
                    pay_bl = _payment == 0 ? 0 : (pay_amt / _payment);
                    // Each excluded payment removes its share of the current total, so several
                    // payments compound. For example, with a total payment of 100 and 50 points,
                    // one 20 "GIF" payment leaves 40 points, and a second 20 leaves 32.
                    _totalPoints -= _totalPoints * pay_bl;
                }
            }
            _operDes = "按类别积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(money,2)) + "]";
            return 1;
        }


        /// <summary>
        /// 计算会员积分 方法 9 - 品牌积分
        /// </summary>
        private decimal ComputerVipPiont9()
        {
            // Brand rule: the same steps as the category rule, but it keys on item_brand with rule
            // type "9" and uses pos_ppconsume_score and pos_ppconsume_jfnum as the fallback rate.
            decimal _payment = 0.0M;//现付额 记录支付付款
            decimal money = 0.0M;//记录销售金额
            //计算出卡付、积分抵现金额
            foreach (t_rm_payflow pay in _listPayflow)
            {
                _payment = _payment + pay.convert_amt * pay.coin_rate;
            }
            string item_clsno;
            decimal vip_amt, vip_num, pay_amt, pay_bl;
            t_rm_vip_set vipset = null;
            decimal vip_by_limit = SIString.TryDec(GetVipRefValue(_vipType, "pos_ppconsume_score"));
            decimal vip_limit_num = SIString.TryDec(GetVipRefValue(_vipType, "pos_ppconsume_jfnum"));
            foreach (t_rm_saleflow sale in _listSaleflow)
            {
                if (sale.sell_way == "C"
                    || sale.vip_ralvibex_flag == "0"
                    || (!((SIString.TryStr(sale.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(sale.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(sale.plan_no).Trim())) && ls_tjjf_flag == "0")
                    || (SIString.TryStr(sale.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0"))
                    continue;
                item_clsno = sale.item_brand;
                // Brand codes are shortened with the same 2 and 4 character prefixes as category
                // codes before the fallback rate is used.
                vipset = GetVipSet(_vipType, "9", item_clsno);
                if (vipset == null && item_clsno.Length >= li_clslen)
                    vipset = GetVipSet(_vipType, "9", item_clsno.Substring(0, li_clslen));
                if (vipset == null && item_clsno.Length >= li_clslen * 2)
                    vipset = GetVipSet(_vipType, "9", item_clsno.Substring(0, li_clslen * 2));

                money += sale.sale_money;
                if (vipset == null)
                {
                    if (vip_by_limit != 0)
                        _totalPoints += (sale.sale_money / vip_by_limit) * vip_limit_num;

                }
                else
                {
                    vip_amt = vipset.vip_amt;
                    vip_num = SIString.TryDec(vipset.vip_num);
                    if (vip_amt != 0)
                        _totalPoints += (sale.sale_money / vip_amt) * vip_num;
                }
            }
            foreach (t_rm_payflow pay in _listPayflow)
            {
                if (pay.pay_way == "GIF" || pay.jf_flag == "0")
                {
                    pay_amt = pay.pay_amount * pay.coin_rate;
                    pay_bl = _payment == 0 ? 0 : (pay_amt / _payment);
                    // Payments with pay_way "GIF" or jf_flag "0" reduce the brand points
                    // proportionally, exactly as in the category rule.
                    _totalPoints -= _totalPoints * pay_bl;
                }
            }


            _operDes = "按品牌积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(money, 2)) + "]";
            return 1;
        }
        /// <summary>
        /// 计算会员积分 方法5--单品积分阶梯式积分
        /// </summary>
        private decimal ComputerVipPiont5()
        {

            // Tiered per-item rule: qualifying lines are merged per item_no, and each item's total
            // is priced across the tier rows that GetVipSet returns for that amount. All points
            // become negative when any line has sell_way "B".
            decimal totalAmt = 0.0M;
            decimal vip_by_limit, vip_limit_num, vip_low_num, vip_high_num;
            //按单品汇总数量 
            List<t_rm_saleflow> _saleList = new List<t_rm_saleflow>();
            bool isCS = true;
            t_rm_saleflow _calSaleflow;
            foreach (t_rm_saleflow sale in _listSaleflow)
            {
                // isCS is cleared before the filter runs, so a "B" line flips the sign even when
                // the line itself is skipped.
                if (sale.sell_way == "B")
                    isCS = false;
                if (sale.sell_way == "C"
                    || sale.vip_ralvibex_flag == "0"
                    || (!((SIString.TryStr(sale.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(sale.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(sale.plan_no).Trim())) && ls_tjjf_flag == "0")
                    || (SIString.TryStr(sale.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0"))
                    continue;
                // Lines for the same item_no collapse into one accumulator, so tiers apply to the
                // item's receipt total, not to each line.
                _calSaleflow = _saleList.Find(a => a.item_no == sale.item_no);
                if (_calSaleflow == null)
                {
                    _calSaleflow = new t_rm_saleflow();
                    _calSaleflow.item_no = sale.item_no;
                    _calSaleflow.sale_money = sale.sale_money;
                    _saleList.Add(_calSaleflow);
                }
                else
                {
                    _calSaleflow.sale_money += sale.sale_money;
                }
            }
            foreach (t_rm_saleflow sale in _saleList)
            {  
                // The tier rows and their order come from the data layer. The loop treats row 0 as
                // the tier containing the amount and the later rows as the full tiers below it.
                DataTable dt = GetVipSet(_vipType, "5", Math.Abs(sale.sale_money));
                if (dt != null && dt.Rows.Count > 0)
                {
                    //依次累计所有阶梯的积分
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        vip_by_limit = SIString.TryDec(dt.Rows[i]["vip_amt"]);//消费额
                        vip_limit_num = SIString.TryDec(dt.Rows[i]["vip_num"]);//相应积分
                        vip_low_num = SIString.TryDec(dt.Rows[i]["low_amt"]);//消费额下限
                        vip_high_num = SIString.TryDec(dt.Rows[i]["high_amt"]);//消费额上限
                        if (vip_by_limit != 0)
                        {
                            if (i == 0)//第一个阶梯 用实付金额和下限来计算
                                _totalPoints += ((Math.Abs(sale.sale_money) - vip_low_num) / vip_by_limit) * vip_limit_num;
                            else//后续阶梯 用上限和下限来计算
                                _totalPoints += ((vip_high_num - vip_low_num) / vip_by_limit) * vip_limit_num;
                        }
                    }
                    // An item whose amount matches no tier adds neither points nor amount.
                    totalAmt += sale.sale_money;
                }
            }
            //扣积分
            if (isCS == false)
                _totalPoints = -_totalPoints;
            _operDes = "单品分段积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(totalAmt, 2)) + "]";
            return 1;
        }

        /// <summary>
        /// 计算会员单品满额积分
        /// </summary>
        private decimal ComputerVipPiont6()
        {
            // Threshold per-item rule: like the tiered rule, lines are merged per item_no, but
            // only the first returned row prices the whole absolute item total. For example, 150
            // at 50 per 2 gives 6.
            decimal totalAmt = 0.0M;
            decimal vip_by_limit, vip_limit_num;
            List<t_rm_saleflow> _saleList = new List<t_rm_saleflow>();//单品汇总保存列表
            bool isCS = true;
            t_rm_saleflow _calSaleflow;
            foreach (t_rm_saleflow sale in _listSaleflow)
            {
                if (sale.sell_way == "B")
                    isCS = false;
                if (sale.sell_way == "C"
                    || sale.vip_ralvibex_flag == "0"
                    || (!((SIString.TryStr(sale.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(sale.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(sale.plan_no).Trim())) && ls_tjjf_flag == "0")
                    || (SIString.TryStr(sale.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0"))
                    continue;
                _calSaleflow = _saleList.Find(a => a.item_no == sale.item_no);
                if (_calSaleflow == null)
                {
                    _calSaleflow = new t_rm_saleflow();
                    _calSaleflow.item_no = sale.item_no;
                    _calSaleflow.sale_money = sale.sale_money;
                    _saleList.Add(_calSaleflow);
                }
                else
                {
                    _calSaleflow.sale_money +=  sale.sale_money;
                }
            }
            foreach (t_rm_saleflow sale in _saleList)
            {
                DataTable dt = GetVipSet(_vipType, "6", Math.Abs(sale.sale_money));
                if (dt != null && dt.Rows.Count > 0)
                {
                    vip_by_limit = SIString.TryDec(dt.Rows[0]["vip_amt"]);//消费额
                    vip_limit_num = SIString.TryDec(dt.Rows[0]["vip_num"]);//相应积分
                    if (vip_by_limit != 0)
                    {
                        _totalPoints += (Math.Abs(sale.sale_money) / vip_by_limit) * vip_limit_num;
                        // Only items priced by a nonzero base amount count toward the amount shown
                        // in the description.
                        totalAmt += sale.sale_money;
                    }
                }
            }
            //扣积分
            if (isCS == false)
                _totalPoints = -_totalPoints;
            _operDes = "单品满额积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(totalAmt, 2)) + "]";
            return 1;
        }

        /// <summary>
        /// 计算会员积分 方法7--整单阶梯
        /// </summary>
        private decimal ComputerVipPiont7()
        {
            // Tiered whole-receipt rule: the qualifying sale total, less payments with jf_flag
            // "0", is priced across tier rows in the same way as the per-item tiered rule.
            decimal money = 0.0M;//记录销售金额
            decimal disMoney = 0.0M;//记录销售金额
            decimal _result_amt = 0.0M;//结果返回金额
            decimal vip_by_limit, vip_limit_num, vip_low_num, vip_high_num;
            bool isCS = true;//记录 是否加积分
            foreach (t_rm_payflow pay in _listPayflow)
            {
                if (pay.jf_flag == "0") money += pay.convert_amt;
            }
            foreach (t_rm_saleflow sale in _listSaleflow)
            {
                if (sale.sell_way == "B")
                    isCS = false;
                if (sale.sell_way == "C"
                    || sale.vip_ralvibex_flag == "0"
                    || (!((SIString.TryStr(sale.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(sale.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(sale.plan_no).Trim())) && ls_tjjf_flag == "0")
                    || (SIString.TryStr(sale.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0"))
                    continue;
                disMoney += sale.sale_money;
            }
            //支付方式减免卡后投钞业务  金额比例计算  premmey
            DataTable dt ;
            // Both sides use absolute values, so the remaining amount is always positive. For
            // example, -120 in sales with 20 excluded gives 100. When payments match or exceed the
            // sales, nothing is earned.
            if (Math.Abs(disMoney) > Math.Abs(money))
            {
                disMoney = Math.Abs(disMoney) - Math.Abs(money);//两者同负为负,同正为正
               

                // Tiers are looked up under rule type "7" for the remaining amount. Row 0 is
                // priced from its lower bound up to the amount, and each later row over its full
                // range.
                dt = GetVipSet(_vipType, "7", Math.Abs(disMoney));
                if (dt != null && dt.Rows.Count > 0)
                {
                    //依次累计所有阶梯的积分
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        vip_by_limit = SIString.TryDec(dt.Rows[i]["vip_amt"]);//消费额
                        vip_limit_num = SIString.TryDec(dt.Rows[i]["vip_num"]);//相应积分
                        vip_low_num = SIString.TryDec(dt.Rows[i]["low_amt"]);//消费额下限
                        vip_high_num = SIString.TryDec(dt.Rows[i]["high_amt"]);//消费额上限
                        if (vip_by_limit != 0)
                        {
                            if (i == 0)//第一个阶梯 用实付金额和下限来计算
                                _totalPoints += ((disMoney - vip_low_num) / vip_by_limit) * vip_limit_num;
                            else//后续阶梯 用上限和下限来计算
                                _totalPoints += ((vip_high_num - vip_low_num) / vip_by_limit) * vip_limit_num;
                        }
                    }
                    _result_amt = disMoney;
                    //扣积分
                    if (isCS == false)
                    {
                        // A receipt containing any "B" line turns the points and the amount shown
                        // into negatives.
                        _totalPoints = -_totalPoints;
                        _result_amt = -_result_amt;
                    }
                }
            }

            _operDes = "整单阶梯积分:实际参与积分消费额["+SIString.TryStr( Math.Round(_result_amt,2))+"]";
            return 1;
        }
        /// <summary>
        /// 计算整单满额积分
        /// </summary>
        private decimal ComputerVipPiont8()
        {
            // Threshold whole-receipt rule: one rate from the first row that matches the remaining
            // amount prices the whole remainder. Unlike the other rules, it assigns _totalPoints
            // rather than adding to it.
            decimal money = 0.0M;//记录销售金额
            decimal disMoney = 0.0M; //记录销售金额
            decimal _reslut_amt = 0.0M; //结果返回金额
            decimal vip_by_limit, vip_limit_num;
            foreach (t_rm_payflow pay in _listPayflow)
            {
                if (pay.jf_flag == "0") money += pay.convert_amt;
            }
            bool isCS = true;//记录 是否加积分
            foreach (t_rm_saleflow sale in _listSaleflow)
            {
                if (sale.sell_way == "B")
                    isCS = false;
                if (sale.sell_way == "C"
                    || sale.vip_ralvibex_flag == "0"
                    || (!((SIString.TryStr(sale.spec_flag).ToLower() == "pv" || string.IsNullOrEmpty(SIString.TryStr(sale.spec_flag).Trim())) && string.IsNullOrEmpty(SIString.TryStr(sale.plan_no).Trim())) && ls_tjjf_flag == "0")
                    || (SIString.TryStr(sale.spec_flag).ToLower() == "pv" && ls_vipjf_flag == "0"))
                    continue;
                disMoney += sale.sale_money;
            }
            //支付方式减免卡后投钞业务  金额比例计算  premmey
            if (Math.Abs(disMoney) > Math.Abs(money))
            {
                // Example: sales 300 with 50 in excluded payments leaves 250. A row with vip_amt
                // 50 and vip_num 3 then gives 15 points, or -15 if the receipt holds a "B" line.
                disMoney = Math.Abs(disMoney) - Math.Abs(money);//两者同负为负,同正为正
                DataTable dt = GetVipSet(_vipType, "8", Math.Abs(disMoney));
                if (dt != null && dt.Rows.Count > 0)
                {
                    vip_by_limit = SIString.TryDec(dt.Rows[0]["vip_amt"]);//消费额
                    vip_limit_num = SIString.TryDec(dt.Rows[0]["vip_num"]);//相应积分
                    if (vip_by_limit != 0)
                    {
                        _totalPoints = (disMoney / vip_by_limit) * vip_limit_num;

                        _reslut_amt = disMoney;
                        //扣积分
                        if (isCS == false)
                        {
                            _totalPoints = -_totalPoints;
                            _reslut_amt =- _reslut_amt;
                        }
                    }
                }
            }
            // The description shows disMoney. After the subtraction above it is the remaining
            // positive amount; otherwise it is the raw qualifying sales total.
            _operDes = "整单满额积分:实际参与积分消费额[" + SIString.TryStr(Math.Round(disMoney, 2)) + "]";
            return 1;
        }
        /// <summary>
        /// 计算会员积分--时间段后生日
        /// </summary>
        private decimal ComputerVipPiontTime()
        {
            // Applies the rounding setting, then picks the largest multiplier result by absolute
            // value. The candidates are a fixed day of month, a weekday, a time window, the
            // birthday, the birthday month and the system-wide member day. The total only changes
            // when a candidate beats the current total in magnitude.
            decimal bestPoints;
            decimal mod_num = 0.0M;//余数
            decimal date_item, date_num,times_item,xw_times;//倍数            
            if (ls_ralvibex_int == "1")
            {
                // Rounding truncates toward zero: 3.7 becomes 3 and -3.7 becomes -3. Multipliers
                // applied later can still produce fractions; for example, 1.5 times 3 is 4.5.
                _totalPoints = _totalPoints < 0 ? -Math.Floor(Math.Abs(_totalPoints)) : Math.Floor(Math.Abs(_totalPoints));
            }

            //积分倍数计算          
            decimal totalPoints = _totalPoints;
            date_item = 0.0M;
            date_num = 0.0M;

            // pos_vip_multiple is split on "/". Part 0 must start with "1", part 1 is the day of
            // month, and part 2 is the multiple, which must exceed 1. For example, "1/15/2"
            // doubles 30 points to 60 on the 15th.
            string matemultiple = SIString.TryStr(GetVipRefValue(_vipType, "pos_vip_multiple"), "0"); //参数格式  1/摸日/积分倍数/锁定积分
            if (matemultiple.IndexOf("/") > 0)
            {
                string[] settingParts = matemultiple.Split('/');
                mod_num = SIString.TryDec(settingParts[1]);
                date_num = SIString.TryDec(settingParts[2]);
                if (matemultiple.Substring(0, 1).Equals("1") && date_num > 1) //摸日计算
                {
                    // Convert.ToInt32 on the parsed day rounds a fractional value. A string
                    // without at least three "/" parts throws at the indexing above.
                    if (DateTime.Today.Day == Convert.ToInt32(mod_num))
                    {
                        date_item = totalPoints * date_num;
                    }
                    else
                    {
                        date_item = 0.0M;
                    }
                }
                else //取整倍数不为1
                {
                    date_item = 0.0M;
                }
            }
            else
            {
                date_item = 0.0M;
            }
            matemultiple = SIString.TryStr(GetVipRefValue(_vipType, "pos_vip_week"), "0");

            // pos_vip_week is "flag|day|multiple". The day is matched as day minus 1 against
            // DayOfWeek, where Sunday is 0, so 1 means Sunday and 7 means Saturday.
            if (matemultiple.IndexOf("|") > 0)
            {
                string[] settingParts = matemultiple.Split('|');
                string ls_flag = SIString.TryStr(settingParts[0]);
                decimal dls_week = SIString.TryDec(settingParts[1]);
                decimal ls_xw = SIString.TryDec(settingParts[2]);
                if (ls_flag == "1" && (int)(dls_week) - 1 == (int)DateTime.Today.DayOfWeek && ls_xw > 1) //摸日计算
                {
                    times_item = totalPoints * ls_xw;
                }
                else
                {
                    times_item = 0.0M;
                }
            }
            else
            {
                times_item = 0.0M;
            }
            //hh:mm:ss暂时只写一个
            matemultiple = SIString.TryStr(GetVipRefValue(_vipType, "pos_vip_time"), "0");

            // pos_vip_time is "flag|start|end|multiple", with times as HH:mm:ss strings. Both ends
            // of the window are inclusive, and the window cannot wrap past midnight because the
            // comparison is on text.
            if (matemultiple.IndexOf("|") > 0)
            {
                string[] settingParts = matemultiple.Split('|');
                string ls_flag = SIString.TryStr(settingParts[0]);
                string ls_begtime = SIString.TryStr(settingParts[1]);
                string ls_endtime = SIString.TryStr(settingParts[2]);
                decimal ls_xw = SIString.TryDec(settingParts[3]);

                string nowtime = DateTime.Now.ToString("HH:mm:ss");
                // Zero-padded 24-hour strings compare in time order. For example, "10:30:00" lies
                // between "09:00:00" and "11:00:00".
                if (ls_flag == "1" && string.Compare(nowtime, ls_begtime) >= 0 && string.Compare(nowtime, ls_endtime) <= 0 && ls_xw > 1) //时间倍数
                {
                    xw_times = totalPoints * ls_xw;
                }
                else
                {
                    xw_times = 0.0M;
                }
            }
            else
            {
                xw_times = 0.0M;
            }
            // Among the day, weekday and time results, the one with the largest absolute value
            // wins. It replaces the total only if it exceeds the current total in magnitude, so a
            // multiple never lowers the points.
            if (Math.Abs(date_item) > Math.Abs(times_item))
                bestPoints = date_item;
            else
                bestPoints = times_item;//取绝对值最大的

            if (Math.Abs(bestPoints) < Math.Abs(xw_times))
                bestPoints = xw_times;

            if (Math.Abs(bestPoints) > Math.Abs(_totalPoints))
                _totalPoints = bestPoints;
 
            
            //生日、月生日
            bool lb_birthday = !(string.IsNullOrEmpty(_bth_flag) || _birthday==null);
            int local_month,local_day;
            if (_bth_flag == "公历" || string.IsNullOrEmpty(_bth_flag))
            {
                local_month = DateTime.Now.Month;
                local_day = DateTime.Now.Day;

            }
            else if (_bth_flag == "农历")
            {
                // For the lunar flag, today's month and day come from SIChineseCalendar, and the
                // stored birthday month and day are compared against them.
                SIChineseCalendar chieseCalendar = new SIChineseCalendar(DateTime.Now);
                local_month = chieseCalendar.ChineseMonth;
                local_day = chieseCalendar.ChineseDay;

            }
            else
            {
                local_month = DateTime.Now.Month;
                local_day = DateTime.Now.Day;
            }

            decimal j2_num=0.0M;
            if (lb_birthday && ls_vip_birthday == "1")//是否为固定额会员
            {
                //生日倍数计算
                if (_birthday.Value.Month == local_month && _birthday.Value.Day == local_day)
                {
                    // Example: 20 base points with a birthday multiple of 3 gives 60. It competes
                    // with the multiplier total already chosen, not with the base.
                    j2_num = totalPoints * li_vip_birthday_num; //乘倍数
                }
            }
            decimal j3_num=0.0M;
            if (lb_birthday && ls_vip_birthday_m == "1")//生日月
            {
                if (_birthday.Value.Month == local_month)
                    j3_num = totalPoints * li_vip_birthday_n_m; //乘倍数                   
            }

            string description=string.Empty;
            if (Math.Abs(j2_num) > Math.Abs(_totalPoints))
            {
                _totalPoints = j2_num;
                description = ",会员生日[" + li_vip_birthday_num.ToString() + "]倍";
            }
            // The birthday-month result is checked last of the two and replaces the description
            // when it is larger, so only one birthday note ever appears.
            if (Math.Abs(j3_num) > Math.Abs(_totalPoints))
            {
                _totalPoints = j3_num;
                description = "生日当月[" + li_vip_birthday_n_m.ToString() + "]倍";
            }
            SystemParmBll _parmBiz=new SystemParmBll();
            // Member-day settings come from system parameters for "000", not from the card type.
            // Missing keys fall back to an empty VIP_DATE or a multiple of 1.
            Dictionary<string, string> parms = _parmBiz.GetSysParameters("000");
            string is_vip_type = parms.ContainsKey("VIP_TYPE") ? parms["VIP_TYPE"] : string.Empty;
            string is_vip_date = parms.ContainsKey("VIP_DATE") ? parms["VIP_DATE"] : string.Empty;
            // A VIP_RALVIBEX_TIMES value that is missing, or equal to 1, turns the member-day
            // multiplier off entirely.
            decimal idc_vip_times = parms.ContainsKey("VIP_RALVIBEX_TIMES") ? SIString.TryDec(parms["VIP_RALVIBEX_TIMES"],1) : 1.0M;
            if (idc_vip_times != 1)
            {
                // A 31-character VIP_DATE marks days of the month by position. A 7-character one
                // marks weekdays Monday through Sunday, with Sunday mapped to position 7. For
                // example, "0000011" selects Saturday and Sunday. Any other length never matches.
                bool lb_month_day = (is_vip_date.Length == 31 && (is_vip_date.Substring(DateTime.Now.Day - 1, 1) == "1"));
                bool lb_week_day = (is_vip_date.Length == 7 && (is_vip_date.Substring((DateTime.Now.DayOfWeek == 0 ? 7 : Convert.ToInt32(DateTime.Now.DayOfWeek)) - 1, 1) == "1"));
                if (lb_month_day || lb_week_day)
                {
                    // The member-day multiple also competes on absolute value. When it wins, its
                    // note replaces any birthday note.
                    if (Math.Abs(totalPoints*idc_vip_times)>Math.Abs(_totalPoints))
                    {
                        _totalPoints = totalPoints * idc_vip_times;
                        description = string.Format(",会员日[{0}]倍",idc_vip_times);
                    }
                }
            }
            
            // Only the winning multiplier's note is appended to the rule's description, and
            // nothing is appended when no multiplier beat the base.
            _operDes = _operDes + description;
            
            return 1;
        }


        /// <summary>
        /// 计算会员积分更改会员卡、写入积分流水之前的更新
        /// </summary>
        /// <param name="_vipInfo"></param>
        /// <param name="acclist"></param>
        /// <returns></returns>
        private bool ComputerVipPiontUpdate(t_rm_vip_info _vipInfo, ref t_rm_vip_acclist acclist, IDbTransaction objTrans)
        {
            //writer积分流水表
            t_rm_vip_acclist vipRalvibex = new t_rm_vip_acclist();
            // The earning entry copies card identity from the member and copies branch, operator
            // and flow number from the first sale line. Its consumed amount is the first payment's
            // sale_amount, and its point value is the final _totalPoints.
            vipRalvibex.card_id = _vipInfo.card_id;
            vipRalvibex.card_no = _vipInfo.card_no;
            vipRalvibex.card_type = _vipInfo.card_type;
            vipRalvibex.branch_no = _listSaleflow[0].branch_no;
            vipRalvibex.oper_type = "0";
            vipRalvibex.oper_id = _listSaleflow[0].oper_id;
            vipRalvibex.ope_date = DateTime.Now;
            vipRalvibex.flow_no = _listSaleflow[0].flow_no;
            vipRalvibex.consum_amt = _listPayflow[0].sale_amount;
            vipRalvibex.ralvibex_num = _totalPoints;
            vipRalvibex.oper_des = _operDes;
            //积分状态控制
            acclist = vipRalvibex.Clone() as t_rm_vip_acclist;
            // The entry always goes through Insert, which picks the server or local store from the
            // transaction type. The card balance below changes only while disconnected.
            if (Insert(vipRalvibex, objTrans) <= 0)
                return false;

            //本地数据库要操作
            if (GConn.IsConnectServer == false)
            {
                if (Update(vipRalvibex.card_id, vipRalvibex.consum_amt, _totalPoints, objTrans) <= 0)
                    return false;
            }
            //父子卡换算积分

            if (SIString.TryDec(ls_father_rate) > 0 && !string.IsNullOrEmpty(_father_card))
            {
                // Father points are the child's points divided by pos_child_jf and multiplied by
                // pos_father_jf. For example, 30 points with child 2 and father 1 gives 15. A
                // child ratio of zero passes the points through unchanged.
                _totalPoints = SIString.TryDec(ls_child_rate) == 0 ? _totalPoints : (_totalPoints / SIString.TryDec(ls_child_rate)) * SIString.TryDec(ls_father_rate);
                // The father's share is rounded again with the same toward-zero rule, because the
                // ratio can create fractions.
                if (ls_ralvibex_int == "1")
                {
                    _totalPoints = _totalPoints < 0 ? -Math.Floor(Math.Abs(_totalPoints)) : Math.Floor(Math.Abs(_totalPoints));
                }
                _operDes = "子卡[" + _vipInfo.card_id + "]消费[" + SIString.TryStr(Math.Round(vipRalvibex.consum_amt,2)) + "]获积分[" + SIString.TryStr(_totalPoints) + "]";
                //更改父卡积分
                t_rm_vip_acclist lvacc = new t_rm_vip_acclist();
                // The father entry uses the father card id as both card id and card number. Its
                // consumed amount is zero here, so the sale amount is counted only once, on the
                // child's entry.
                lvacc.card_id = _father_card;
                lvacc.card_no = _father_card;
                lvacc.card_type = _vipInfo.card_type;
                lvacc.branch_no = _listSaleflow[0].branch_no;
                lvacc.oper_type = "0";
                lvacc.oper_id = _listSaleflow[0].oper_id;
                lvacc.ope_date = DateTime.Now;
                lvacc.flow_no = _listSaleflow[0].flow_no;
                lvacc.consum_amt = 0;
                lvacc.ralvibex_num = _totalPoints;
                lvacc.oper_des = _operDes;
                // Only an entry is inserted for the father card. Its balance is not updated in
                // this method, even while disconnected.
                if (Insert(lvacc, objTrans) <= 0)
                    return false;

            }
            return true;
        }

        /// <summary>
        /// 计算会员积分更改会员卡、写入积分流水之前的更新
        /// </summary>
        /// <param name="_vipInfo"></param>
        /// <param name="acclist"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        private bool ComputerVipPiontUpdate(t_rm_vip_info _vipInfo, ref t_rm_vip_acclist acclist, List<PosSqlClass> posSqlList)
        {
            //writer积分流水表
            t_rm_vip_acclist vipRalvibex = new t_rm_vip_acclist();
            // The queued entry is built the same way as in the transaction overload. The
            // difference is that nothing here updates a card balance.
            vipRalvibex.card_id = _vipInfo.card_id;
            vipRalvibex.card_no = _vipInfo.card_no;
            vipRalvibex.card_type = _vipInfo.card_type;
            vipRalvibex.branch_no = _listSaleflow[0].branch_no;
            vipRalvibex.oper_type = "0";
            vipRalvibex.oper_id = _listSaleflow[0].oper_id;
            vipRalvibex.ope_date = DateTime.Now;
            vipRalvibex.flow_no = _listSaleflow[0].flow_no;
            vipRalvibex.consum_amt = _listPayflow[0].sale_amount;
            vipRalvibex.ralvibex_num = _totalPoints;
            vipRalvibex.oper_des = _operDes;
            //积分状态控
            acclist = vipRalvibex.Clone() as t_rm_vip_acclist;
            // Queuing happens only when connected. The result is ignored, so an offline call still
            // goes on to the checks below.
            Insert(vipRalvibex, posSqlList);
            // Zero points end the method with false after the child entry has been queued, and no
            // father entry is made.
            if (_totalPoints == 0)
            {
                return false;
            }
            //父子卡换算积分

            if (SIString.TryDec(ls_father_rate) > 0 && !string.IsNullOrEmpty(_father_card))
            {
                // The same child-to-father conversion and toward-zero rounding apply as in the
                // transaction overload.
                _totalPoints = SIString.TryDec(ls_child_rate) == 0 ? _totalPoints : (_totalPoints / SIString.TryDec(ls_child_rate)) * SIString.TryDec(ls_father_rate);
                if (ls_ralvibex_int == "1")
                {
                    _totalPoints = _totalPoints < 0 ? -Math.Floor(Math.Abs(_totalPoints)) : Math.Floor(Math.Abs(_totalPoints));
                }
                _operDes = "子卡[" + _vipInfo.card_id + "]消费[" + SIString.TryStr(Math.Round(vipRalvibex.consum_amt, 2)) + "]获积分[" + SIString.TryStr(_totalPoints) + "]";
                //更改父卡积分
                t_rm_vip_acclist lvacc = new t_rm_vip_acclist();
                lvacc.card_id = _father_card;
                lvacc.card_no = _father_card;
                lvacc.card_type = _vipInfo.card_type;
                lvacc.branch_no = _listSaleflow[0].branch_no;
                lvacc.oper_type = "0";
                lvacc.oper_id = _listSaleflow[0].oper_id;
                lvacc.ope_date = DateTime.Now;
                lvacc.flow_no = _listSaleflow[0].flow_no;
                // Unlike the transaction overload, the father entry here carries the child's
                // consumed amount.
                lvacc.consum_amt = vipRalvibex.consum_amt;
                lvacc.ralvibex_num = _totalPoints;
                lvacc.oper_des = _operDes;
                // Conversion and rounding can reduce a small child total to zero. For example, 1
                // point with child 3 and father 1 floors to 0, and that case returns false with no
                // father entry.
                if (_totalPoints != 0)
                {
                    Insert(lvacc, posSqlList);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 是否抵积分,有积分抵扣
        /// </summary>
        private bool DisVipPoints(t_rm_vip_info _vipInfo,IDbTransaction objTrans)
        {
            // Each "VIP" payment line becomes its own negative "F" entry. Other payment ways are
            // ignored, and a receipt without any "VIP" line returns true with nothing written.
            foreach (t_rm_payflow pay in _listPayflow)
            {
                decimal totalPoints = 0.0M;
                if (pay.pay_way == "VIP")
                {
                    // Spent points are the paid amount times the card's ralvibex_amt, negated. For
                    // example, 15 paid at 100 points per unit gives -1500.
                    totalPoints = -pay.pay_amount * _vipInfo.ralvibex_amt;
                    _DisPoints = _DisPoints + totalPoints;
                    t_rm_vip_acclist lvacc = new t_rm_vip_acclist();
                    lvacc.card_id = _vipInfo.card_id;
                    lvacc.card_no = _vipInfo.card_no;
                    lvacc.card_type = _vipInfo.card_type;
                    lvacc.branch_no = pay.branch_no;
                    lvacc.oper_type = "F";
                    lvacc.oper_id = pay.oper_id;
                    lvacc.ope_date = DateTime.Now;
                    lvacc.flow_no = pay.flow_no;
                    lvacc.consum_amt = pay.sale_amount;
                    lvacc.ralvibex_num = totalPoints;
                    lvacc.oper_des = "积分付款,兑换比例:" + _vipInfo.ralvibex_amt.ToString();
                    if (Insert(lvacc, objTrans) <= 0)
                        return false;
                    //服务端未连接时本地更新积分
                    if (GConn.IsConnectServer == false)
                    {
                        // While disconnected, the card balance is reduced right after each entry
                        // is written. A failure stops the loop, and earlier lines stay within the
                        // caller's transaction.
                        if (Update(lvacc.card_id, lvacc.consum_amt, totalPoints, objTrans) <= 0)
                        return false;         
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 是否抵积分,有积分抵扣
        /// </summary>
        private bool DisVipPoints(t_rm_vip_info _vipInfo,List<PosSqlClass> posSqlList)
        {
            // The list-based version queues one "F" entry per "VIP" payment and never touches the
            // card balance.
            foreach (t_rm_payflow pay in _listPayflow)
            {
                decimal totalPoints = 0.0M;
                if (pay.pay_way == "VIP")
                {
                    totalPoints = -pay.pay_amount * _vipInfo.ralvibex_amt;
                    _DisPoints = _DisPoints + totalPoints;
                    t_rm_vip_acclist lvacc = new t_rm_vip_acclist();
                    lvacc.card_id = _vipInfo.card_id;
                    lvacc.card_no = _vipInfo.card_no;
                    lvacc.card_type = _vipInfo.card_type;
                    lvacc.branch_no = pay.branch_no;
                    lvacc.oper_type = "F";
                    lvacc.oper_id = pay.oper_id;
                    lvacc.ope_date = DateTime.Now;
                    lvacc.flow_no = pay.flow_no;
                    lvacc.consum_amt = pay.sale_amount;
                    lvacc.ralvibex_num = totalPoints;
                    lvacc.oper_des = "积分付款,兑换比例:" + _vipInfo.ralvibex_amt.ToString();
                    // Insert returns 0 while disconnected, so any "VIP" payment makes this method,
                    // and therefore both list-based compute methods, return false offline.
                    if (Insert(lvacc, posSqlList) <= 0)
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 计算会员积分剩余
        /// （单卡积分汇总查询）
        /// </summary>
        /// <param name="cardid">卡号ID</param>
        /// <returns></returns>
        public decimal ComputerVipRemainPoint(string cardid)
        {
            // The server is queried only when connected and WCF is disabled. In every other state
            // the local store answers, so offline results reflect only locally written entries.
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.ComputerVipRemainPoint(cardid);
            }
            return GConn.LocalDal.ComputerVipRemainPoint(cardid); //本地数据库操作
        }

        /// <summary>
        /// 计算当前小票积分
        /// （单卡积分汇总查询）
        /// </summary>
        /// <param name="cardid">卡号ID</param>
        /// <returns></returns>
        public decimal ComputerVipCurPoint(string branchno, string flowno, string cardid)
        {
            // The points for one receipt are looked up by branch, flow number and card. The store
            // is chosen the same way as for the remaining-point query.
            if (GConn.IsConnectServer && !AppInfo.EnableWCF)
            {
                return GConn.ServerDal.ComputerVipCurPoint(branchno, flowno, cardid);
            }
            return GConn.LocalDal.ComputerVipCurPoint(branchno, flowno, cardid); //本地数据库操作
        }
        #endregion        
    }
}
