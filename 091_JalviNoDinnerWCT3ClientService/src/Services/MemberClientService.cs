using Dapper;
using Newtonsoft.Json;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalviNo.Dinner.WCT3.ClientService.Services
{
    /// <summary>
    /// 会员服务（门店数据库 SQL Server：会员查询、积分、储值记录走门店库的会员存储过程与函数）。
    /// 门店库未提供的会员功能（发券、plus会员、副卡、分佣等）答复失败。
    /// </summary>
    public class MemberClientService : BaseService, IMemberClientService
    {
        private const string as_hqflag = "Y";

        #region 会员查询

        /// <summary>
        /// 会员的当前余额、积分、券数与更新时间（门店库 pr_wct_get_memberinfo）；没有此会员时为 null
        /// </summary>
        /// <param name="cardno">门店库的会员查询不按卡号查</param>
        public MemberInfoMini GetMemberMini(string openId, string phoneCoded, string memberno, string cardno)
        {
            var member = GetMember(openId, phoneCoded, memberno);
            if (member == null)
                return null;
            return new MemberInfoMini
            {
                memberno = member.memberNo,
                update_time = member.update_time,
                amount = member.amount,
                money = member.money,
                point = member.point,
                realamount = member.realamount,
                vch_realamount = member.vch_realamount,
                ticketCount = member.ticketCount
            };
        }

        /// <summary>
        /// 按会员号得到会员信息
        /// </summary>
        public MemberInfo GetMember(string memberno)
        {
            return GetMember("", "", memberno);
        }

        /// <summary>
        /// 按 openid、手机号或会员号得到会员信息，余额与实收余额由加密值解出
        /// </summary>
        public MemberInfo GetMember(string openid, string phone, string memberno)
        {
            var param = new DynamicParameters();
            param.Add("openid", openid);
            param.Add("mobile", phone);
            param.Add("memberno", memberno);
            ClientLogger.Info($"pr_wct_get_memberinfo '{openid}','{phone}','{memberno}'");
            var record = Conn.Query<MemberInfo>("pr_wct_get_memberinfo", param, null, true, null, CommandType.StoredProcedure).FirstOrDefault();
            if (record != null)
            {
                record.amount = DESHelper.MemAmountDecrypt(record.money);
                record.realamount = DESHelper.MemAmountDecrypt(record.vch_realamount);
            }
            return record;
        }

        public APIResult GetMemberInfo(string openid, string phone, string memberno = "", string sxid = "")
        {
            try
            {
                return new APIResult { State = true, Data = GetMember(string.IsNullOrEmpty(openid) ? sxid : openid, phone, memberno) };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_memberinfo", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        public APIResult GetMemberInfoForBind(string phoneno)
        {
            return GetMemberInfo("", phoneno);
        }

        /// <summary>
        /// 登录和注册：有会员返回会员信息，没有则开卡（pr_wxsf_member_bind_write_mid_wct、pr_wxsf_member_bind_proc_mid_wct）后返回
        /// </summary>
        public APIResult LoginRegist(LoginViewModel loginViewModel)
        {
            try
            {
                var member = GetMember(loginViewModel.SXId, loginViewModel.PhoneNo, "");
                if (member == null)
                {
                    var flow_no = Guid.NewGuid();
                    var param = new DynamicParameters();
                    param.Add("flow_no", flow_no);
                    param.Add("shopid", ShopId);
                    param.Add("card_id", loginViewModel.PhoneNo);
                    param.Add("openid", loginViewModel.SXId);
                    param.Add("vip_name", loginViewModel.NickName);
                    param.Add("birthday", loginViewModel.Birthday);
                    param.Add("vip_sex", loginViewModel.Sex == "1" ? "男" : "女");
                    param.Add("oper_type", 1);
                    param.Add("mobile", loginViewModel.PhoneNo);
                    param.Add("ch_ver", 1);
                    Conn.Execute("pr_wxsf_member_bind_write_mid_wct", param, null, null, CommandType.StoredProcedure);
                    var param2 = new DynamicParameters();
                    param2.Add("flow_no", flow_no);
                    param2.Add("card_id", loginViewModel.PhoneNo);
                    param2.Add("oper_type", 1);
                    param2.Add("card_amount", DESHelper.MemAmountEncrypt(0));
                    Conn.Execute("pr_wxsf_member_bind_proc_mid_wct", param2, null, null, CommandType.StoredProcedure);
                    member = GetMember(loginViewModel.SXId, loginViewModel.PhoneNo, "");
                }
                return new APIResult { State = true, Data = member };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_member_bind_proc_mid_wct", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        public APIResult GetPrivilege(string memberno)
        {
            try
            {
                var record = Conn.Query<Privilege>("pr_wct_get_member_tequan", new { memberno, as_hqflag }, null, true, null, CommandType.StoredProcedure).FirstOrDefault();
                if (record != null)
                    record.dt_limit = Convert.ToDateTime(record.dt_limit).ToString("yyyy-MM-dd");
                return new APIResult { State = true, Data = record };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_member_tequan", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        public APIResult GetCompanyInfo()
        {
            try
            {
                return new APIResult { State = true, Data = Conn.Query<ClientHQConfigModel>("pr_wct_companyinfo_get", commandType: CommandType.StoredProcedure).FirstOrDefault() };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_companyinfo_get", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        #endregion

        #region 积分与储值记录

        public APIResult GetDepositlList(string memberno, int pageIndex, int pageSize)
        {
            return PagedList<DepositPay>("pr_wct_get_member_depositlist", memberno, pageIndex, pageSize);
        }

        public APIResult GetDepositlPayList(string memberno, int pageIndex, int pageSize)
        {
            return PagedList<DepositPay>("pr_wct_get_member_deposit_pay_list", memberno, pageIndex, pageSize);
        }

        public APIResult GetPointList(string memberno, int pageIndex, int pageSize)
        {
            return PagedList<Point>("pr_wct_get_member_pointlist", memberno, pageIndex, pageSize);
        }

        /// <summary>
        /// 会员近一个月的记录，按页
        /// </summary>
        private APIResult PagedList<T>(string proc, string memberno, int pageIndex, int pageSize)
        {
            try
            {
                var operdate = DateTime.Now.AddMonths(-1);
                ClientLogger.Info($"{proc} '{memberno}', '{as_hqflag}', '{operdate}',{pageIndex},{pageSize}");
                var record = Conn.Query<T>(proc, new { memberno, as_hqflag, operdate, pageIndex, pageSize }, null, true, null, CommandType.StoredProcedure).ToList();
                return new APIResult { State = true, Data = record };
            }
            catch (Exception ex)
            {
                ClientLogger.Error(proc, ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        public void AddMemberPointRecord(string branchno, string memberno, decimal num_point, string cardno, string payno)
        {
            try
            {
                ClientLogger.Info($"branchno:{branchno} 执行pr_wct_add_t_mhq_point '{memberno}', '{payno}', '{num_point}'");
                Conn.Execute("pr_wct_add_t_mhq_point", new { vch_memberno = memberno, ch_payno = payno, num_point, vch_cardno = cardno }, null, null, CommandType.StoredProcedure);
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_add_t_mhq_point", ex);
                throw;
            }
        }

        /// <summary>
        /// 会员积分结账：存储过程答 N 时回滚并返回其消息
        /// </summary>
        public APIResult CheckOutPoint(string payno, string memberno, decimal point, string branchno, decimal amount)
        {
            Conn.Close();
            Conn.Open();
            IDbTransaction trans = Conn.BeginTransaction();
            try
            {
                string retcode = "", message = "";
                using (var reader = Conn.ExecuteReader("pr_wct_m_checkout_point", new { payno, memberno, point, as_hqflag, as_type = "2", as_branchno = branchno, ldec_amt = amount }, trans, null, CommandType.StoredProcedure))
                {
                    while (reader.Read())
                    {
                        retcode = reader.GetString(0);
                        message = reader.GetString(1);
                    }
                }
                ClientLogger.Info($"pr_wct_m_checkout_point '{payno}','{memberno}',{point},'{as_hqflag}','2','{branchno}',{amount} 结果：retcode:{retcode}:message:{message}");
                if (retcode == "N")
                {
                    trans.Rollback();
                    return new APIResult { State = false, Msg = message };
                }
                trans.Commit();
                return new APIResult { State = true };
            }
            catch (Exception ex)
            {
                trans.Rollback();
                ClientLogger.Error("pr_wct_m_checkout_point", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// 第一轮积分（按账单，积分区域 1、2、4）
        /// </summary>
        public APIResult GetPointFirst(string tableno, string billno, string payno, string memberJson, decimal payamount)
        {
            decimal point = 0;
            try
            {
                var member = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                if (member.ch_area_flag == "1" || member.ch_area_flag == "2" || member.ch_area_flag == "4")
                {
                    point = Conn.ExecuteScalar<decimal>("select dbo.f_wct_clear_point_calc('0',@tableno,@billno,@payno,@memberCard,@typeno,@ch_area_flag,@ch_calc_type,@num_amount,@int_calc_time,@int_calc,@ch_spec_calc,@ch_int_calc)",
                        new { tableno, billno, payno, member.memberCard, member.typeno, member.ch_area_flag, member.ch_calc_type, member.num_amount, member.int_calc_time, member.int_calc, member.ch_spec_calc, member.ch_int_calc });
                }
                ClientLogger.Info("第一轮积分：" + point);
            }
            catch (Exception ex)
            {
                ClientLogger.Error("f_wct_clear_point_calc", ex);
                return new APIResult { State = false, Data = 0m, Msg = ex.Message };
            }
            return new APIResult { State = true, Data = point };
        }

        /// <summary>
        /// 第一轮积分（按菜品种类，积分区域 3、5）
        /// </summary>
        public APIResult GetPointFirstBySeries(string payno, string memberJson, string dishTyoeCalcJson)
        {
            decimal point = 0;
            try
            {
                var member = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                if (member.ch_area_flag == "3" || member.ch_area_flag == "5")
                {
                    foreach (var p in JsonConvert.DeserializeObject<List<DishTyoeCalc>>(dishTyoeCalcJson))
                    {
                        point += Conn.ExecuteScalar<decimal>("select dbo.f_wct_clear_point_calc_type(@payno,@ch_type,@num_amount,@num_calc,@ch_spec_calc,@ch_calc_type,@ch_area_flag,@ch_int_calc)",
                            new { payno, p.ch_type, p.num_amount, p.num_calc, member.ch_spec_calc, member.ch_calc_type, member.ch_area_flag, member.ch_int_calc });
                    }
                }
                ClientLogger.Info("第一轮积分：" + point);
            }
            catch (Exception ex)
            {
                ClientLogger.Error("f_wct_clear_point_calc_type", ex);
                return new APIResult { State = false, Data = 0m, Msg = ex.Message };
            }
            return new APIResult { State = true, Data = point };
        }

        /// <summary>
        /// 第二轮积分（会员倍数）
        /// </summary>
        public APIResult GetPointSecond(string memberno, decimal ldec_point_all)
        {
            try
            {
                if (ldec_point_all != 0)
                    ldec_point_all = Conn.ExecuteScalar<decimal>("select dbo.f_save_clear_point_calc_mul(@memberno,@point)", new { memberno, point = ldec_point_all });
            }
            catch (Exception ex)
            {
                ClientLogger.Error("f_save_clear_point_calc_mul", ex);
            }
            return new APIResult { State = true, Data = ldec_point_all };
        }

        public APIResult GetPointSeriesType(string typeno)
        {
            try
            {
                return new APIResult { State = true, Data = Conn.Query<DishTyoeCalc>("pr_wct_point_series_type", new { typeno, hqflag = as_hqflag }, null, true, null, CommandType.StoredProcedure).ToList() };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_point_series_type", ex);
                return new APIResult { State = true, Data = "[]" };
            }
        }

        /// <summary>
        /// 会员的储值赠送信息（门店库 pr_wxsf_member_deposit_present，按会员号查）
        /// </summary>
        public APIResult GetDepositPresent(string memberno, string branchNo, decimal floatRecharge_amount)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("memberno", memberno);
                return new APIResult { State = true, Data = Conn.Query<MemberDepositPresent>("pr_wxsf_member_deposit_present", param, null, true, null, CommandType.StoredProcedure).ToList() };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_member_deposit_present", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 储值赠送金额（f_get_deposit_present 答 "金额|..."，取第一段）
        /// </summary>
        public APIResult GetPresent(string memberno, decimal amount)
        {
            try
            {
                string res = Conn.ExecuteScalar<string>("SELECT dbo.f_get_deposit_present(@memberno,@amount,NULL)", new { memberno, amount });
                return new APIResult { State = true, Data = string.IsNullOrEmpty(res) ? (object)0 : res.Split('|')[0] };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("f_get_deposit_present", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        public APIResult LotterySignPoint(string memberno, decimal point, string as_type)
        {
            try
            {
                ClientLogger.Info($"exec pr_wct_m_point '{memberno}',{point},'{as_hqflag}','{as_type}'");
                Conn.Execute("pr_wct_m_point", new { memberno, point, as_hqflag, as_type }, null, null, CommandType.StoredProcedure);
                return new APIResult { State = true };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_m_point", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 会员等级的积分抵扣设置
        /// </summary>
        public APIResult GetPointChange(string memberno)
        {
            if (string.IsNullOrWhiteSpace(memberno))
                return new APIResult { State = true, Data = new List<t_m_type_point_change>(), Msg = "会员编号不能为空！" };
            try
            {
                var ch_typeno = Conn.ExecuteScalar("SELECT ISNULL(ch_typeno,'') AS ch_typeno FROM t_hq_m_member WHERE vch_memberno=@memberno", new { memberno = memberno.Trim() })?.ToString().Trim();
                if (string.IsNullOrEmpty(ch_typeno))
                    return new APIResult { State = true, Data = new List<t_m_type_point_change>(), Msg = "会员不存在！" };
                var list = Conn.Query<t_m_type_point_change>("SELECT ISNULL(num_point,0) AS num_point,ISNULL(num_amt,0) AS num_amt FROM wct_PointDeduction_setting WHERE ch_typeno=@ch_typeno", new { ch_typeno }).ToList();
                return new APIResult { State = true, Data = list };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("GetPointChange", ex);
                return new APIResult { State = false, Data = new List<t_m_type_point_change>(), Msg = "查询失败！" };
            }
        }

        /// <summary>
        /// 会员充值：写充值流水（pr_wxsf_member_charge_write_mid_wct），再按加密后的新余额入账（pr_wxsf_member_charge_proc_mid_wct）；答流水号
        /// </summary>
        public APIResult RechargeOrPay(string branchno, string sxid, string phoneno, decimal amount, decimal presentAmount, string wx_flow_no, string tableno, string MarketingPlanNo, int OtherPresentID, string pay_way, string oper_type, string memberno)
        {
            try
            {
                var member = GetMember(sxid, phoneno, memberno);
                if (member == null)
                    return new APIResult { State = false, Msg = "会员不存在" };
                string flow_no = DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(0, 10000).ToString().PadLeft(5, '0');
                ClientLogger.Info($"branchno:{branchno} 执行:pr_wxsf_member_charge_write_mid_wct '{flow_no}','{member.memberNo}',{amount + presentAmount},{amount},'{wx_flow_no}'");
                Conn.Execute("pr_wxsf_member_charge_write_mid_wct", new { flow_no, card_id = member.memberNo, oper_type = "0", oper_date = DateTime.Now, amt = amount + presentAmount, receipt_amt = amount, wx_flow_no, branch_no = branchno, is_proc = "0", ch_ver = "1" }, null, null, CommandType.StoredProcedure);
                var param = new DynamicParameters();
                param.Add("flow_no", flow_no);
                param.Add("card_id", member.memberNo);
                param.Add("oper_type", "0");
                param.Add("card_amount", DESHelper.MemAmountEncrypt(member.amount + amount + presentAmount));
                param.Add("card_receiptamount", DESHelper.MemAmountEncrypt(member.realamount + amount));
                param.Add("num_amount", member.amount);
                param.Add("pre_amount", member.num_amount);
                param.Add("num_receiptamount", member.realamount);
                param.Add("vch_salebranchno", "");
                param.Add("tableno", "");
                param.Add("FlowNo_UUID", "");
                Conn.Execute("pr_wxsf_member_charge_proc_mid_wct", param, null, null, CommandType.StoredProcedure);
                return new APIResult { State = true, Data = flow_no };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_member_charge_write_mid_wct||pr_wxsf_member_charge_proc_mid_wct", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        #endregion

        #region 门店库未提供的会员功能

        private static APIResult Unsupported(string member)
        {
            ClientLogger.Info($"{member}：门店会员服务不支持");
            return new APIResult { State = false, Msg = "门店会员服务不支持此功能" };
        }

        public APIResult PlusCheckOut(string payno, string memberno, decimal cost, decimal plusdisc, string branchno) => Unsupported(nameof(PlusCheckOut));
        public APIResult BuyPlusMember(string memberno, string sxid, string plus_id, string outtradeno, DateTime tradedate) => Unsupported(nameof(BuyPlusMember));
        public APIResult GetDepositPresentPreView(string depositno) => Unsupported(nameof(GetDepositPresentPreView));
        public APIResult SendTicket(string memberno, string vch_ticketname, DateTime begin, DateTime end, decimal num, decimal ticket_amt, decimal num_amt, DateTime begin_time, DateTime end_time, string origin, decimal num_buyprice, string ls_mess, string vch_branchno, string vch_week) => Unsupported(nameof(SendTicket));
        public APIResult SendTicketShare(string memberno, string vch_ticketname, DateTime begin, DateTime end, decimal num, decimal ticket_amt, decimal num_amt, DateTime begin_time, DateTime end_time, string origin, string ticket_type, string share_ticketno, string oldmemberno) => Unsupported(nameof(SendTicketShare));
        public APIResult SendTicketPresent(string memberno_old, string memberno_new, string tickettype, string ticketno, string int_id) => Unsupported(nameof(SendTicketPresent));
        public APIResult GetTikets(string memberno, decimal adecamt, string branchno) => Unsupported(nameof(GetTikets));
        public APIResult GetTicketInfo(string memberno, string ticketno) => Unsupported(nameof(GetTicketInfo));
        public APIResult GetTicketInfoPreView(string ch_depositno, string ch_deposittype, int int_flowid) => Unsupported(nameof(GetTicketInfoPreView));
        public APIResult GetDishTicketInfo(string memberno, string ticketno, int int_id) => Unsupported(nameof(GetDishTicketInfo));
        public APIResult GetDishTicketInfoPreview(string ch_depositno, string ch_deposittype, int int_flowid) => Unsupported(nameof(GetDishTicketInfoPreview));
        public APIResult GetAllTikets(string memberno, int pageIndex, int pageSize) => Unsupported(nameof(GetAllTikets));
        public APIResult GetAllUseOrLimitTikets(string memberno, int pageIndex, int pageSize) => Unsupported(nameof(GetAllUseOrLimitTikets));
        public APIResult GetAllTiketsPreView(string ch_depositno, string ch_deposittype) => Unsupported(nameof(GetAllTiketsPreView));
        public APIResult GetDishFavTikets(string memberno, string dishnos, string branchno) => Unsupported(nameof(GetDishFavTikets));
        public APIResult PointPay(string memberno, decimal point, string as_type, string payno, string as_memo_ag, string branchno) => Unsupported(nameof(PointPay));
        public APIResult MemberChangeBind(string sxid, string phoneno, string shopId, string memberno_new, string memberno_old, string optype, string birthday, string openid) => Unsupported(nameof(MemberChangeBind));
        public APIResult GetDishFavTicketDefine(int pagesize, int pageindex) => Unsupported(nameof(GetDishFavTicketDefine));
        public APIResult SendDishTicket(string memberno, string dishfavno, int num, string begin, string end, string begin_time, string end_time, decimal num_buyprice, string ls_mess, string vch_branchno, string vch_ticketname) => Unsupported(nameof(SendDishTicket));
        public APIResult PointDeal(string as_memberno, decimal ldec_point) => Unsupported(nameof(PointDeal));
        public APIResult GetTicketTypeSetting() => Unsupported(nameof(GetTicketTypeSetting));
        public APIResult GetMemberTypes() => Unsupported(nameof(GetMemberTypes));
        public APIResult GetPlusMemberTypes() => Unsupported(nameof(GetPlusMemberTypes));
        public APIResult Deposituse(string vch_memberno, string vch_depositno) => Unsupported(nameof(Deposituse));
        public APIResult EditMemberInfo(string memberNo, string name, string birthday, string sex, string address) => Unsupported(nameof(EditMemberInfo));
        public APIResult EditMemberInfo2(string memberNo, string name, string birthday, string sex, string address, string idNumber, string email, string flavor, int is_ws) => Unsupported(nameof(EditMemberInfo2));
        public APIResult QueueUpdateMember(string number, string sxidoropenid, string flowid) => Unsupported(nameof(QueueUpdateMember));
        public APIResult GetCommissionSituation(string memberno) => Unsupported(nameof(GetCommissionSituation));
        public APIResult GetCommissionEtc(string memberno) => Unsupported(nameof(GetCommissionEtc));
        public APIResult GetCommissionUnregistered(string memberno) => Unsupported(nameof(GetCommissionUnregistered));
        public APIResult CheckTypeUse(string memberno, string branchno) => Unsupported(nameof(CheckTypeUse));
        public APIResult CheckOutPrint(string billno, string payno, string tableno, string memberno, decimal num_point, string type, string kind) => Unsupported(nameof(CheckOutPrint));
        public APIResult MHQDeposit(string branchno, string memberno, string vch_cardno, decimal adec_deposit, decimal adec_realamount, string pay_mode, string out_trade_no) => Unsupported(nameof(MHQDeposit));
        public APIResult MDrinkQuery(string memberno, string phoneno) => Unsupported(nameof(MDrinkQuery));
        public void SetParameter(string parm, string value, string explain) => Unsupported(nameof(SetParameter));
        public APIResult GetCanBindSecCards(string mobile) => Unsupported(nameof(GetCanBindSecCards));
        public APIResult GetBindedSeccards(string mobile) => Unsupported(nameof(GetBindedSeccards));
        public APIResult GetSeccards(string openid) => Unsupported(nameof(GetSeccards));
        public APIResult UnBindSecCards(string memberno, string openid) => Unsupported(nameof(UnBindSecCards));
        public APIResult BindSecCards(string memberno, string openid) => Unsupported(nameof(BindSecCards));

        #endregion
    }
}
